using System.IO;
using System.Text;

namespace Microsoft.Common
{
    /// <summary>
    /// Text file helpers (UTF-8).
    /// </summary>
    public static class IO
    {
        /// <summary>
        /// Writes or appends the text as UTF-8; with _createDir the folder is made first.
        /// </summary>
        public static void WriteStrToFileForUTF8(string _file, string _text, bool _append, bool _createDir)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(_file));
            if (_createDir && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (StreamWriter writer = new StreamWriter(_file, _append, new UTF8Encoding(false)))
            {
                writer.Write(_text);
            }
        }

        /// <summary>
        /// The file's text, or null when the file does not exist.
        /// </summary>
        public static string ReadStrFromFile(string _file)
        {
            if (!File.Exists(_file))
                return null;
            return File.ReadAllText(_file, Encoding.UTF8);
        }
    }
}
