/*
 * Runs each filter rule against one sample store and checks which items it keeps. For every case a
 * first dialog is applied with some earlier criterion, and a second dialog of the same kind is
 * then set up and applied. After that the named check method on the main window is invoked on each
 * item of one folder. PST checks read the folder's contents through the opened storage. Profile
 * checks read the same folder's items through a Redemption session. The subjects of the items that
 * pass are compared, in order, with the expected list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Redemption;
using Xunit;

namespace BelsaNor.Tests
{
    /// <summary>The contact, calendar and task filters: each dialog applied, with the criterion
    /// of an earlier Apply unticked, then its check run over the folder of a data file.</summary>
    [Collection("Windows")]
    public class ItemFilterTests
    {
        /// <summary>
        /// Builds one store with Contacts, Calendar and Tasks folders and returns its path. Each
        /// item differs in just the field that some case filters on, so every rule keeps a known
        /// subset.
        /// </summary>
        static string Sample()
        {
            return Store.Write(Store.Dir(), "Mine.xml", "Mine",
                Store.Folder("Contacts", "IPF.Contact",
                    "<item class=\"IPM.Contact\" Subject=\"Bob Stone\" DisplayName=\"Bob Stone\" Email1Address=\"bob@example.com\" CreationTime=\"2024-01-01T10:00:00\"/>" +
                    "<item class=\"IPM.Contact\" Subject=\"Gil Hart\" DisplayName=\"Gil Hart\" Email1Address=\"gil@example.com\" CreationTime=\"2024-01-01T10:00:00\"/>" +
                    "<item class=\"IPM.Contact\" Subject=\"Ida Moss\" DisplayName=\"Ida Moss\" BusinessAddress=\"1 Mill Lane\" Email2Address=\"ida@work.example\" CreationTime=\"2024-01-01T10:00:00\"/>") +
                Store.Folder("Calendar", "IPF.Appointment",
                    "<item class=\"IPM.Appointment\" Subject=\"Review\" Organizer=\"Ann\" SenderEmailAddress=\"ann@example.com\" Start=\"2024-03-05T14:00:00\" End=\"2024-03-05T15:00:00\" IsRecurring=\"true\" CreationTime=\"2024-03-01T10:00:00\"><recipient type=\"To\" name=\"Bob\" address=\"bob@example.com\"/></item>" +
                    "<item class=\"IPM.Appointment\" Subject=\"Lunch\" Organizer=\"Cara\" SenderEmailAddress=\"cara@example.com\" Start=\"2024-06-05T12:00:00\" End=\"2024-06-05T13:00:00\" CreationTime=\"2024-03-01T10:00:00\"/>") +
                Store.Folder("Tasks", "IPF.Task",
                    "<item class=\"IPM.Task\" Subject=\"Send report\" Owner=\"Ann\" StartDate=\"2024-03-06T00:00:00\" DueDate=\"2024-03-08T00:00:00\" CreationTime=\"2024-03-01T10:00:00\"/>" +
                    "<item class=\"IPM.Task\" Subject=\"File taxes\" Owner=\"Bob\" StartDate=\"2024-04-01T00:00:00\" DueDate=\"2024-04-10T00:00:00\" CreationTime=\"2024-03-01T10:00:00\"/>"));
        }

        /// <summary>
        /// Ticks the named box and, only when text is given, fills the named text box; a case that
        /// passes text must also pass its field.
        /// </summary>
        static void Tick(Form d, string box, string text = null, string field = null)
        {
            Ui.Get<CheckBox>(d, box).Checked = true;
            if (text != null)
                Ui.Get<TextBox>(d, field).Text = text;
        }

        /// <summary>
        /// The array order must match the theory's parameters: folder, dialog, setup, check,
        /// expected.
        /// </summary>
        static object[] Case(string folder, Func<Form> dialog, Action<Form> setup, string check, params string[] expected)
        {
            return new object[] { folder, dialog, setup, check, expected };
        }

        public static IEnumerable<object[]> Rules()
        {
            // Factories rather than instances, so each test makes a fresh first and second dialog.
            Func<Form> contact = () => new FilterContactItem(), calendar = () => new FilterCalendarItem(), task = () => new FilterTaskItem();
            // "gil" occurs only in Gil Hart, so the other two contacts drop out.
            yield return Case("Contacts", contact, d => Tick(d, "checkBoxFrom", "gil", "textBoxFrom"), "FunToCheckFilterContactItemPST", "Gil Hart");
            // Profile contacts: any of the three postal, or of the three e-mail, addresses matches.
            yield return Case("Contacts", contact, d => Tick(d, "checkBoxCity", "mill", "textBoxCity"), "FunToCheckFilterContactItemOutlook", "Ida Moss");
            // Ida's address is held in Email2Address, not Email1Address, so this case passes only
            // if the second e-mail address is searched.
            yield return Case("Contacts", contact, d => Tick(d, "checkBoxEmail", "ida@work", "textBoxEmail"), "FunToCheckFilterContactItemOutlook", "Ida Moss");
            // Only Lunch has Cara as organizer and sender.
            yield return Case("Calendar", calendar, d => Tick(d, "checkBoxFrom", "cara", "textBoxFrom"), "FunToCheckFilterCalendarItemPST", "Lunch");
            // Review is the only appointment with IsRecurring set.
            yield return Case("Calendar", calendar, d => { Tick(d, "checkBoxRecurrence"); Ui.Get<RadioButton>(d, "radioButtonRecurring").Checked = true; }, "FunToCheckFilterCalendarItemPST", "Review");
            // Review is the only appointment carrying a recipient element.
            yield return Case("Calendar", calendar, d => { Tick(d, "checkBoxRecipient"); Ui.Get<RadioButton>(d, "radioButtonHasRecipient").Checked = true; }, "FunToCheckFilterCalendarItemPST", "Review");
            // The start date's From bound is 1 May 2024: Review starts on 5 March and is dropped,
            // while Lunch starts on 5 June and is kept.
            yield return Case("Calendar", calendar, d => { Tick(d, "checkBoxStartDate"); Tick(d, "checkBoxSFDATE"); Ui.Get<DateTimePicker>(d, "dateTimePickerSFDATE").Value = new DateTime(2024, 5, 1); }, "FunToCheckFilterCalendarItemPST", "Lunch");
            // Only the task "Send report" contains "report" in its subject.
            yield return Case("Tasks", task, d => Tick(d, "checkBoxSubject", "report", "textBoxSubject"), "FunToCheckFilterTaskItemPST", "Send report");
            // The start date's To bound is 20 March 2024: Send report starts on 6 March and is
            // kept, while File taxes starts on 1 April and is dropped.
            yield return Case("Tasks", task, d => { Tick(d, "checkBoxStartDate"); Tick(d, "checkBoxSTDATE"); Ui.Get<DateTimePicker>(d, "dateTimePickerSTDATE").Value = new DateTime(2024, 3, 20); }, "FunToCheckFilterTaskItemPST", "Send report");
            // The earlier Apply's From (name, organizer, owner), or its start date's To bound, unticked now.
            Action<Form> from = d => Tick(d, "checkBoxFrom", "zzz", "textBoxFrom"), noFrom = d => Ui.Get<CheckBox>(d, "checkBoxFrom").Checked = false;
            // Bounds of 1 to 20 March would keep only Review among appointments and only Send
            // report among tasks.
            Action<Form> range = d => { Tick(d, "checkBoxStartDate"); Tick(d, "checkBoxSFDATE"); Tick(d, "checkBoxSTDATE"); Ui.Get<DateTimePicker>(d, "dateTimePickerSFDATE").Value = new DateTime(2024, 3, 1); Ui.Get<DateTimePicker>(d, "dateTimePickerSTDATE").Value = new DateTime(2024, 3, 20); };
            // With To unticked, only From (1 March) is left, so items starting on 5 March, 6
            // March, 5 June and 1 April all pass. This is why the last two cases expect both
            // items.
            Action<Form> noTo = d => Ui.Get<CheckBox>(d, "checkBoxSTDATE").Checked = false;
            yield return After(from, Case("Contacts", contact, d => { noFrom(d); Tick(d, "checkBoxSubject", "bob", "textBoxSubject"); }, "FunToCheckFilterContactItemPST", "Bob Stone"));
            yield return After(from, Case("Calendar", calendar, d => { noFrom(d); Tick(d, "checkBoxSubject", "lunch", "textBoxSubject"); }, "FunToCheckFilterCalendarItemPST", "Lunch"));
            yield return After(from, Case("Tasks", task, d => { noFrom(d); Tick(d, "checkBoxSubject", "report", "textBoxSubject"); }, "FunToCheckFilterTaskItemPST", "Send report"));
            yield return After(range, Case("Calendar", calendar, noTo, "FunToCheckFilterCalendarItemPST", "Review", "Lunch"));
            yield return After(range, Case("Tasks", task, noTo, "FunToCheckFilterTaskItemPST", "Send report", "File taxes"));
        }

        /// <summary>
        /// Appends the earlier setup as a sixth argument, which binds to the theory's optional
        /// earlier parameter; cases built without After leave it null.
        /// </summary>
        static object[] After(Action<Form> earlier, object[] c)
        {
            return c.Concat(new object[] { earlier }).ToArray();
        }

        [Theory]
        [MemberData(nameof(Rules))]
        public void EachRuleKeepsOnlyItsMatches(string folder, Func<Form> dialog, Action<Form> setup, string check, string[] expected, Action<Form> earlier = null)
        {
            // The first dialog's Apply sets the earlier criterion that the second dialog then has
            // to clear.
            Form first = dialog();
            (earlier ?? (x => Tick(x, "checkBoxSubject", "zzz", "textBoxSubject")))(first);
            // The first Apply, so that the second dialog follows an earlier one.
            Ui.Click(first, "buttonFilter_Click");
            // A second instance of the same dialog kind, set up and applied in its own right.
            Form d = dialog();
            // Unticked here so that only what setup ticks decides the result; a remaining "zzz"
            // subject would match nothing.
            Ui.Get<CheckBox>(d, "checkBoxSubject").Checked = false;
            setup(d);
            Ui.Click(d, "buttonFilter_Click");
            MainFormCustom f = Ui.Main();
            string file = Sample();
            using (PersonalStorage ps = PersonalStorage.FromFile(file, false))
            {
                // Sets the window's private m_PS field to the opened storage before any check
                // method is invoked.
                typeof(MainFormCustom).GetField("m_PS", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, ps);
                // Finds the folder by display name; First throws if the store has no folder of
                // that name.
                FolderInfo fi = ps.RootFolder.GetSubFolders().First(x => x.DisplayName == folder);
                // GetMethod without flags finds only a public method, so each check name must be
                // public on the window.
                MethodInfo m = typeof(MainFormCustom).GetMethod(check);
                // A profile check gets the same folder's items through a logon to the profile.
                Environment.SetEnvironmentVariable("OUTLOOK_PROFILE", System.IO.Path.GetDirectoryName(file));
                RDOSession s = new RDOSession();
                s.Logon();
                // The same folder, opened in the profile through the entry ID of the PST folder.
                RDOItems items = s.GetFolderFromID(fi.EntryIdString).Items;
                // Profile checks take Redemption items, indexed from 1 to Count; PST checks take
                // the folder's MessageInfo entries.
                IEnumerable<object> all = check.EndsWith("Outlook") ? Enumerable.Range(1, items.Count).Select(i => (object)items[i]) : fi.GetContents();
                // Assert.Equal on sequences also compares order, so the kept subjects must come
                // out in folder order.
                Assert.Equal(expected, all.Where(x => (bool)m.Invoke(f, new object[] { x })).Select(x => x is MessageInfo i ? i.Subject : ((RDOMail)x).Subject));
            }
            f.Dispose();
        }
    }
}
