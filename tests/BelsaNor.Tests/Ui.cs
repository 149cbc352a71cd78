using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BelsaNor.Tests
{
    /// <summary>Reads a form's private controls and fields, as the designer names them, and runs
    /// modal windows to their end.</summary>
    static class Ui
    {
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>The main window, shown, so that its controls have handles.</summary>
        public static MainFormCustom Main()
        {
            MainFormCustom f = new MainFormCustom();
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>Runs the action; every message box that it shows is closed and its text
        /// returned.</summary>
        public static string Answer(Action action)
        {
            string text = "";
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        text += string.Concat(f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f)));
                        f.Close();
                    }
            };
            t.Start();
            action();
            t.Stop();
            return text;
        }

        /// <summary>Shows the progress window modally, as the option windows do, and closes it when
        /// its button reads "Done".</summary>
        public static void RunProgress()
        {
            MigrationLevel ml = new MigrationLevel();
            DateTime end = DateTime.Now.AddSeconds(60);
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                if (Get<Button>(ml, "button1").Text == "Done" || DateTime.Now > end)
                {
                    t.Stop();
                    ml.Close();
                }
            };
            t.Start();
            ml.ShowDialog();
        }
    }
}
