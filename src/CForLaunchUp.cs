using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
            // Relative paths, such as the dependency folders removed on close, name the program's
            // folder.
            Directory.SetCurrentDirectory(Application.StartupPath);
            MainFormCustom.m_logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BelsaNor", "Log.txt");
            // The dialogs close themselves with Dispose, which under Mono leaves the windows that
            // ShowDialog disabled still disabled: the newest open dialog, or with none every
            // window, is enabled again.
            Application.Idle += (s, e) =>
            {
                Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
                Form dialog = forms.LastOrDefault(f => f.Modal);
                foreach (Form f in forms)
                    if (dialog == null || f == dialog)
                        f.Enabled = true;
            };
            Application.Run(new MainFormCustom());
        }
    }
}
