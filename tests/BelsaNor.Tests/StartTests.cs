/*
 * Starts the application through its launcher and reads the main window's header once the window
 * is idle. The Idle handler removes itself, records the label and closes the window. Afterwards
 * the trial flags and the log path are checked.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BelsaNor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelsaNor.Tests
{
    [Collection("Windows")]
    public class StartTests
    {
        [Fact]
        public void StartRunsTheMainWindowAsTheTrialVersion()
        {
            string header = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is MainFormCustom)
                    {
                        // Unsubscribed first, so the handler runs its work only once.
                        Application.Idle -= idle;
                        header = Ui.Get<Label>(f, "label8").Text;
                        f.Close();
                        return;
                    }
                }
            };
            Application.Idle += idle;

            // The asserts below rely on this constructor returning only after the window that the
            // Idle handler closes.
            new CForLaunchUp();

            Assert.Equal("(Trial Version)", header);
            Assert.True(CForLaunchUp.m_bFreeVersion);
            Assert.False(CForLaunchUp.m_bExpiredVersion);
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BelsaNor", "Log.txt"), MainFormCustom.m_logFilePath);
        }
    }
}
