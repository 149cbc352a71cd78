using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BelsaNor.Tests
{
    /// <summary>Reads a form's private controls, as the designer names them, and presses its
    /// buttons; the progress window and message boxes that follow are run to their end.</summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Any).GetValue(form);
        }

        /// <summary>The main window with every control's handle made, so that the workers'
        /// Invoke calls reach it; it is not shown, so nothing paints while a worker reads the
        /// window's images.</summary>
        public static MainFormCustom Main()
        {
            MainFormCustom f = new MainFormCustom();
            Handles(f);
            return f;
        }

        /// <summary>Opens a data-file folder in the main window, as a click on its node does.</summary>
        public static MainFormCustom Open(string file, string folder)
        {
            MainFormCustom f = Main();
            TreeNode node = Store.Node(file, folder);
            Get<TriStateTreeView>(f, "treeView1").Nodes.Add(node.Parent);
            MainFormCustom.m_TreeEventArgs = new TreeViewEventArgs(node);
            Assert.Equal("", Answer(() => f.ShowFolderItems()));
            return f;
        }

        static void Handles(Control c)
        {
            IntPtr h = c.Handle;
            foreach (Control child in c.Controls)
                Handles(child);
        }

        /// <summary>Calls the form's handler as a click would.</summary>
        public static string Click(Form form, string handler)
        {
            return Answer(() => form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { form, EventArgs.Empty }));
        }

        /// <summary>Runs the action; a progress window is closed once it reads "Done", every
        /// message box is closed, its text returned, and another dialog goes to the callback.</summary>
        public static string Answer(Action action, Action<Form> dialog = null)
        {
            string text = "";
            List<Form> seen = Application.OpenForms.Cast<Form>().ToList();
            DateTime end = DateTime.Now.AddSeconds(60);
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        text += string.Concat(f.GetType().GetFields(Any).Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f)));
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f is MigrationLevel && (Get<Button>(f, "button1").Text == "Done" || DateTime.Now > end))
                        f.Close();
                    else if (dialog != null && f.Modal && !seen.Contains(f))
                    {
                        seen.Add(f);
                        dialog(f);
                    }
            };
            t.Start();
            action();
            t.Stop();
            return text;
        }

        /// <summary>Pumps the window's messages until the condition holds (work that a worker
        /// thread hands back through Invoke).</summary>
        public static void Wait(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Shows the progress window as the option windows do, to its end.</summary>
        public static void RunProgress()
        {
            Answer(() => new MigrationLevel().ShowDialog());
        }
    }
}

namespace BelsaNor.Tests
{
    /// <summary>All tests share one collection; at its end every window still open is disposed
    /// and finalised here, so no window is finalised while the test host shuts down.</summary>
    [CollectionDefinition("Windows")]
    public class WindowsCollection : ICollectionFixture<WindowsCleanup> { }

    public class WindowsCleanup : IDisposable
    {
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
