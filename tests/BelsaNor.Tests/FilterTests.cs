/*
 * Checks the mail filter dialog. Applied through the main window, it narrows the grid, and Reset
 * restores it. Applied alone, it sets the rules that FunToCheckFilterMailItemPST then checks each
 * message against. Its settings outlive the dialog, since a later MainFormCustom applies them
 * without being given it. Ui.Answer handles the modal dialog that a click opens, and Ui.Wait polls
 * until the grid has refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace BelsaNor.Tests
{
    [Collection("Windows")]
    public class FilterTests
    {
        static string Sample()
        {
            // The first Plan is from ann, carries plan.pdf and is unread; the second Plan goes
            // from bob to cara with no attachment; Notes, from ann to dan, is given an explicit
            // earlier date.
            return Store.Write(Store.Dir(), "Mine.pst", "Mine", Store.Folder("Inbox", "IPF.Note",
                Store.Mail("Plan", "ann", "bob", "see the plan", "plan.pdf", "Unread=\"true\"") +
                Store.Mail("Plan", "bob", "cara", "old plan") +
                Store.Mail("Notes", "ann", "dan", "notes", null, "", "2023-05-01T10:00:00")));
        }

        /// <summary>The mail filter dialog, set up and applied.</summary>
        static void Apply(Action<FilterMailItem> setup)
        {
            FilterMailItem d = new FilterMailItem();
            // setup ticks boxes and fills fields before the Filter button is pressed.
            setup(d);
            Ui.Click(d, "buttonFilter_Click");
        }

        static void Tick(FilterMailItem d, string box, string text = null, string field = null)
        {
            Ui.Get<CheckBox>(d, box).Checked = true;
            // Boxes such as Unread or Attachment take no text; their choice is made by a radio
            // button instead.
            if (text != null)
                Ui.Get<TextBox>(d, field).Text = text;
        }

        [Fact]
        public void TheFilterShowsTheMatchingMailsAndResetShowsAllAgain()
        {
            string file = Sample();
            MainFormCustom f = Ui.Open(file, "Inbox");
            Label count = Ui.Get<Label>(f, "labelCountShow");
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            Assert.True(f.buttonSettingView.Enabled);

            // Ui.Answer runs the click that opens the dialog, then fills that dialog to filter
            // From by ann.
            Ui.Answer(() => Ui.Click(f, "buttonSettingView_Click"), d => { Tick((FilterMailItem)d, "checkBoxFrom", "ann", "textBoxFrom"); Ui.Click(d, "buttonFilter_Click"); });
            // The refresh is awaited; ann's two mails remain, in file order.
            Ui.Wait(() => count.Text == "2 to 2 items of 2" && grid.Rows.Count == 2);
            Assert.Equal(new[] { "Plan", "Notes" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value));
            // m_BoolFilter is expected false once the filtered view is shown.
            Assert.False(MainFormCustom.m_BoolFilter);

            // Reset in the same dialog brings back all three mails.
            Ui.Answer(() => Ui.Click(f, "buttonSettingView_Click"), d => Ui.Click(d, "buttonReset_Click"));
            Ui.Wait(() => count.Text == "1 to 3 items of 3" && grid.Rows.Count == 3);
            Assert.Equal(3, grid.Rows.Count);
            f.Dispose();
        }

        public static IEnumerable<object[]> MailRules()
        {
            yield return new object[] { "from", (Action<FilterMailItem>)(d => Tick(d, "checkBoxFrom", "ann", "textBoxFrom")), new[] { "Plan", "Notes" } };
            yield return new object[] { "to", (Action<FilterMailItem>)(d => Tick(d, "checkBoxTo", "cara", "textBoxTo")), new[] { "Plan" } };
            // Text matches ignore case: "plan" finds both Plan subjects, while from ann keeps Plan
            // and Notes and to cara only the second Plan.
            yield return new object[] { "subject", (Action<FilterMailItem>)(d => Tick(d, "checkBoxSubject", "plan", "textBoxSubject")), new[] { "Plan", "Plan" } };
            yield return new object[] { "body", (Action<FilterMailItem>)(d => Tick(d, "checkBoxBody", "notes", "textBoxBody")), new[] { "Notes" } };
            yield return new object[] { "unread", (Action<FilterMailItem>)(d => { Tick(d, "checkBoxUnread"); Ui.Get<RadioButton>(d, "radioButtonUnread").Checked = true; }), new[] { "Plan" } };
            // Only the first Plan has an attachment, so has-attachment keeps it and no-attachment
            // keeps the other two.
            yield return new object[] { "has attachment", (Action<FilterMailItem>)(d => { Tick(d, "checkBoxAttachment"); Ui.Get<RadioButton>(d, "radioButtonHasAttachment").Checked = true; }), new[] { "Plan" } };
            yield return new object[] { "no attachment", (Action<FilterMailItem>)(d => { Tick(d, "checkBoxAttachment"); Ui.Get<RadioButton>(d, "radioButtonNoAttachment").Checked = true; }), new[] { "Plan", "Notes" } };
            // Only Notes carries a date earlier than the picker's limit.
            yield return new object[] { "created before", (Action<FilterMailItem>)(d => { Tick(d, "checkBoxDate"); Tick(d, "checkBoxDTo"); Ui.Get<DateTimePicker>(d, "dateTimePickerTo").Value = new DateTime(2024, 1, 1); }), new[] { "Notes" } };
        }

        [Theory]
        [MemberData(nameof(MailRules))]
        public void EachMailRuleKeepsOnlyItsMatches(string rule, Action<FilterMailItem> setup, string[] expected)
        {
            // An empty dialog is applied before the rule, so rules ticked by an earlier case do
            // not carry over into this one.
            Apply(d => { });
            Apply(setup);
            MainFormCustom f = Ui.Main();
            using (PersonalStorage ps = PersonalStorage.FromFile(Sample(), false))
            {
                // FunToCheckFilterMailItemPST runs on a form whose private m_PS is set by
                // reflection to the opened storage.
                typeof(MainFormCustom).GetField("m_PS", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, ps);
                FolderInfo inbox = ps.RootFolder.GetSubFolders()[0];
                // The Inbox's accepted messages must match in file order, and the rule name
                // becomes the failure message.
                Assert.True(expected.SequenceEqual(inbox.GetContents().Where(m => f.FunToCheckFilterMailItemPST(m)).Select(m => m.Subject)), rule);
            }
            f.Dispose();
        }
    }
}
