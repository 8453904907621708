/*
 * Starts the WinForms app, initializing Settings before the window is built, since the screens
 * read and write Settings.Instance.
 */
using DoNexDecrypt.Decryptor;
using DoNexDecrypt.GUI;
using System;
using System.Windows.Forms;

namespace DoNexDecrypt
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Settings.Initialize();
            Application.Run(new Main());
        }
    }
}
