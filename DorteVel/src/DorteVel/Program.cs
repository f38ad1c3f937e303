/*
 * Starts the application by enabling visual styles and running the main form with a data folder
 * path. Any exception that escapes the message loop is written to the console, and then Main
 * returns.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DorteVel
{
    static class Program
    {
        /// <summary>
        /// GetDirectoryName drops the last segment of CommonAppDataPath, which is the version
        /// folder, so the path ends at the product folder.
        /// </summary>
        static string appDataPath = Path.GetDirectoryName(Application.CommonAppDataPath);
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1(appDataPath));
            }
            catch (Exception exc)
            {
                Console.WriteLine("Application Exception - .net exception : " + exc.ToString());
            }
            catch
            {
                Console.WriteLine("Application Exception - native exception");
            }
        }
    }
}
