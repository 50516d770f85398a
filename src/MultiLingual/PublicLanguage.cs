using System.Collections.Generic;
using System.Reflection;

namespace MultiLingual
{
    /// <summary>
    /// The program's message texts, set from the language file by GetXMLValue (key = field name).
    /// </summary>
    public static class PublicLanguage
    {
        // Names of the guide flags in the settings file (Default.WriteNodeValue), not texts.
        public static string Guide_NewLable = "Create", Guide_AddElement = "AddElement", Guide_Form = "Guide";

        // Shown when the language file cannot be read, so they have a text before any file is read.
        public static string _CantLoad = "The language file cannot be loaded.", _Error = "Error";

        public static string _Account, _AddElement, _AddElementContant, _ApplicationError, _Barcode, _ConfirmPassword,
            _CreateTheTaskFirst, _EFPCANTP, _ElementAttribute, _ElementAttributeContant, _ElementOperation,
            _ElementOperationContant, _ErrorVerificationCode, _Exportsuccessful, _FileCobertura, _IdentifyingCode, _Image,
            _InitializationComplete, _IsSave, _Line, _MoreHelp, _MoreHelpContant, _Newlabel, _NewlabelContant, _NotFault,
            _OEPOC, _Password, _PasswordsDiffer, _Petca, _PictureEncryption, _Plsbb, _Preview, _PreviewFailed, _Print,
            _PrintContant, _Prompt, _QRCode, _RIS, _ReadIsFault, _Rectangle, _RegisteFail, _Restart, _SaveFailed,
            _SaveSuccessful, _SendVerificationCode, _Table, _UploadFailed, _UploadSucceeded, _UserRegister, _WinText,
            __, __Load__Failed, __Save__Failed, _inch, _label;

        public static void GetXMLValue(string language)
        {
            Dictionary<string, string> texts = Localization.Read(language);
            if (texts == null) return;
            foreach (FieldInfo field in typeof(PublicLanguage).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string text;
                if (field.Name.StartsWith("_") && texts.TryGetValue(field.Name, out text)) field.SetValue(null, text);
            }
        }
    }
}
