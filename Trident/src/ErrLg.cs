using System;
using System.IO;
using System.Windows.Forms;

namespace Trident
{
    /// <summary>
    /// Error log: appends timestamped lines to ErrLg.log in the program's data folder (the folder
    /// Program.cs passes to Form1). Safe to call from any thread.
    /// </summary>
    public static class ErrLg
    {
        private static readonly object sync = new object();

        /// <summary>
        /// Appends one line "yyyy-MM-dd HH:mm:ss.fff text". Never throws; a line that cannot be
        /// written is dropped.
        /// </summary>
        public static void Write(string text)
        {
            try
            {
                lock (sync)
                {
                    string dir = Path.GetDirectoryName(Application.CommonAppDataPath);
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, "ErrLg.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
