using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BelsaNor
{
    /// <summary>
    /// Start of the session: this copy holds no registration, so it always runs as the free
    /// (trial) version. The constructor runs the main window until it closes.
    /// </summary>
    class CForLaunchUp
    {
        public static bool m_bFreeVersion = true;
        public static bool m_bExpiredVersion = false;
        public static List<string> m_UsedFiles = new List<string>();

        public CForLaunchUp()
        {
            // Previews are written to the working folder and shown from the program's folder.
            Directory.SetCurrentDirectory(Application.StartupPath);
            MainFormCustom.m_logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BelsaNor", "Log.txt");
            Application.Run(new MainFormCustom());
        }
    }
}
