/*
 * Holds the save modes and the event arguments and delegates for saving, loading, opening and
 * exporting documents. SerializationEventArgs fixes its formatter, stream and file name at
 * construction. Error is its one settable property, so a handler can report a failure back to
 * whoever raised the event.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace NorviTra
{
    /// <summary>
    /// New/Exist are the names MainForm.cs uses for SaveNew/SaveCurrent.
    /// </summary>
    public enum SaveType
    {
        SaveNew,
        SaveCurrent,
        SaveAs,
        /// <summary>
        /// New and Exist share the values of SaveNew and SaveCurrent, so they compare equal and
        /// cannot be told apart at run time.
        /// </summary>
        New = SaveNew,
        Exist = SaveCurrent
    }

    public class SerializationEventArgs : EventArgs
    {
        public SerializationEventArgs(IFormatter formatter, Stream stream, string fileName)
        {
            Formatter = formatter;
            SerializationStream = stream;
            FileName = fileName;
        }

        public IFormatter Formatter { get; private set; }
        public Stream SerializationStream { get; private set; }
        public string FileName { get; private set; }
        public bool Error { get; set; }
    }

    public class OpenFileEventArgs : EventArgs
    {
        public OpenFileEventArgs(string fileName, bool success)
        {
            FileName = fileName;
            Success = success;
        }

        public string FileName { get; private set; }
        public bool Success { get; private set; }
    }

    public delegate void SaveEventHandler(object sender, SerializationEventArgs e);
    public delegate void LoadEventHandler(object sender, SerializationEventArgs e);
    public delegate void OpenFileEventHandler(object sender, OpenFileEventArgs e);
    public delegate void ExportEventHandler(object sender, EventArgs e);
}
