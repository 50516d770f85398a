namespace Yaowi.Common.Enums
{
    public enum LanguageKeyEnum
    {
        正在载入系统配置
    }
}

namespace Yaowi.Common.Languages
{
    using Yaowi.Common.Enums;

    public static class GlobalVariable
    {
        private static readonly LanguageResource systemLanguage = new LanguageResource();

        public static LanguageResource SystemLanguage
        {
            get { return systemLanguage; }
        }
    }

    /// <summary>
    /// Texts keyed by LanguageKeyEnum names, read from the language file of the saved default language.
    /// </summary>
    public class LanguageResource
    {
        public string RmLanguageKey(LanguageKeyEnum key)
        {
            return global::MultiLingual.Localization.GetText(global::MultiLingual.Default._DefaultLanguage, key.ToString());
        }
    }
}
