/*
 * Collects e-mail addresses into per-category lists, writes them out as a spreadsheet or a
 * contact-style CSV, and on form load starts at most one extraction job on a pool thread.
 * add_address_to_list fills the shared lists, and the two save methods read them back, so they see
 * only addresses added before they run. Both save methods choose categories from the m_Bool flags
 * in one fixed order. sort_email_addresses reorders EAContact and keeps emailAddressesCounter in
 * step with it. Each method catches its own exceptions, logs them through WriteLog and, when
 * objTop is set, shows them in a message box on objTop's thread.
 */
namespace BelsaNor
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Aspose.Cells;

    using System.Threading.Tasks;
    using System.Linq;
    using Aspose.Email;
    using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
    using Aspose.Email.Mapi;
    using Aspose.Words;
    using System.IO;
    using System.Globalization;



    public partial class MigrationLevel : Form
    {
        /// <summary>
        /// Adds emailAddress to the list chosen by type unless that exact string is already there.
        /// Each case scans its list from start to end, sets flagExist on a match, and appends only
        /// when no match was found. Each list therefore holds distinct strings in first-seen order.
        /// Nothing is returned, so callers cannot tell whether the address was new.
        /// </summary>
        public void add_address_to_list(string emailAddress, string type)
        {
            try
            {
                if (emailAddress.Contains("@") == true && emailAddress.Contains(".") == true)
                {
                    // Declared once and reset at the top of each case; only one case runs per
                    // call.
                    bool flagExist = false;
                    // type must match a case label exactly, including letter case and spaces.
                    // "contacts" or "Message body" fall to default, and the address is not stored.
                    switch (type)
                    {
                        case "Contacts":
                            flagExist = false;

                            for (int i = 0; i < EAContact.Count; i++)
                            {
                                if (EAContact[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            // Appending only when absent keeps the list free of exact duplicates,
                            // so both save methods write each address at most once per category.
                            if (flagExist == false)
                            {
                                EAContact.Add(emailAddress);
                            }
                            break;
                        // The remaining cases repeat the same scan-then-append on their own lists.
                        // The lists are independent, so one address can appear in several of them,
                        // for example in both From and To.
                        case "Calendar":
                            flagExist = false;

                            for (int i = 0; i < EACalendar.Count; i++)
                            {
                                if (EACalendar[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EACalendar.Add(emailAddress);
                            }
                            break;
                        case "Tasks":
                            flagExist = false;

                            for (int i = 0; i < EATask.Count; i++)
                            {
                                if (EATask[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EATask.Add(emailAddress);
                            }
                            break;
                        case "To":
                            flagExist = false;

                            for (int i = 0; i < EATo.Count; i++)
                            {
                                if (EATo[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EATo.Add(emailAddress);
                            }
                            break;
                        case "From":
                            flagExist = false;

                            for (int i = 0; i < EAFrom.Count; i++)
                            {
                                if (EAFrom[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EAFrom.Add(emailAddress);
                            }
                            break;
                        case "CC":
                            flagExist = false;

                            for (int i = 0; i < EACC.Count; i++)
                            {
                                if (EACC[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EACC.Add(emailAddress);
                            }
                            break;
                        case "BCC":
                            flagExist = false;

                            for (int i = 0; i < EABCC.Count; i++)
                            {
                                if (EABCC[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EABCC.Add(emailAddress);
                            }
                            break;
                        // Filed under "Message Header", the name the readers and writers use.
                        case "Message Header":
                            flagExist = false;

                            for (int i = 0; i < EAMH.Count; i++)
                            {
                                if (EAMH[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EAMH.Add(emailAddress);
                            }
                            break;
                        case "Message Body":
                            flagExist = false;

                            for (int i = 0; i < EAMB.Count; i++)
                            {
                                if (EAMB[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EAMB.Add(emailAddress);
                            }
                            break;
                        case "Journal":
                            flagExist = false;

                            for (int i = 0; i < EAJournal.Count; i++)
                            {
                                if (EAJournal[i] == emailAddress)
                                {
                                    flagExist = true;
                                }
                            }

                            if (flagExist == false)
                            {
                                EAJournal.Add(emailAddress);
                            }
                            break;
                        // Any other type is ignored, with no log entry and no message.
                        default:break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs a timestamp, the message and the stack trace. The message box is raised
                // through objTop.Invoke so it runs on the thread that owns objTop. Invoke waits
                // for the modal box to close, so the calling thread pauses until the user clicks
                // OK. When objTop is null, the log is the only trace of the failure.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                    objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
            }
        }

        /// <summary>
        /// Writes one column per selected category into a fresh workbook and saves it as
        /// Email_Addresses.csv or Email_Addresses.xlsx in the folder given by strfull. Because the
        /// file name is fixed, a later call with the same folder and format targets the same file.
        /// The lists are only read, never cleared, so a second call writes the same addresses plus
        /// any added in between.
        /// </summary>
        public void save_email_addresses(string strfull)
        {
            try
            {
                // The folder path is rebuilt from its segments, trimming spaces around each one.
                // A leading empty segment resets the path to "\\". For example, "\\\\srv\\out"
                // becomes "\\" + "\\" + "srv", then "\\\\srv\\out". An empty segment further on,
                // as after a drive root "C:\\", is kept.
                var folderNames = strfull.Split('\\');

                var folderPath = "";

                foreach (var folderName in folderNames)
                {
                    if (folderName == "" && (folderPath == "" || folderPath == "\\"))
                    {
                        folderPath = "\\";
                    }
                    else
                    {
                        if (folderPath == "")
                        {
                            folderPath = folderName.Trim();
                        }
                        else
                        {
                            folderPath = folderPath + "\\" + folderName.Trim();
                        }
                    }
                }

                var file_path = "";
                // Only the exact string "xlsx" gets the .xlsx name; every other value of
                // m_SaveFormat gets the .csv name.
                if (m_SaveFormat == "csv")
                {
                    file_path = folderPath + "\\Email_Addresses.csv";
                }
                else if (m_SaveFormat == "xlsx")
                {
                    file_path = folderPath + "\\Email_Addresses.xlsx";
                }
                else
                {
                    file_path = folderPath + "\\Email_Addresses.csv";
                }
                // The order of these checks fixes the column order in the sheet. With m_BoolFrom,
                // m_BoolCC and m_BoolContact set, the list is From, CC, Contacts, which land in
                // columns A, B and C. A category whose flag is off gets no column at all, not an
                // empty one.
                List<string> ItemsChoose = new List<string>();
                if (m_BoolFrom)
                {
                    ItemsChoose.Add("From");
                }
                if (m_BoolTo)
                {
                    ItemsChoose.Add("To");
                }
                if (m_BoolCC)
                {
                    ItemsChoose.Add("CC");
                }
                if (m_BoolBCC)
                {
                    ItemsChoose.Add("BCC");
                }
                if (m_BoolContact)
                {
                    ItemsChoose.Add("Contacts");
                }
                if (m_BoolCalendar)
                {
                    ItemsChoose.Add("Calendar");
                }
                if (m_BoolTask)
                {
                    ItemsChoose.Add("Tasks");
                }
                if (m_BoolJournal)
                {
                    ItemsChoose.Add("Journal");
                }
                if (m_BoolBody)
                {
                    ItemsChoose.Add("Message Body");
                }

                char col = 'A';

                // A new workbook is built on every call, and only its first worksheet is filled.
                Workbook w = new Workbook();

                Worksheet worksheet = w.Worksheets[0];

                int row = 1;
                foreach (var item in ItemsChoose)
                {
                    switch (item)
                    {
                        case "Contacts":
                            // Each category restarts at row 2 under its own header in row 1, so
                            // the columns fill independently. With three From addresses and one CC
                            // address, A1 is "From" and A2 to A4 hold the From addresses. B1 is
                            // "CC" and B2 holds its one address, leaving B3 and B4 empty.
                            row = 2;
                            // col.ToString() + 1 is string concatenation, giving a cell name such
                            // as "A1". The row number in the loop below is joined the same way.
                            worksheet.Cells[col.ToString() + 1].PutValue("Contacts");
                            foreach (var emailAddress in EAContact)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;

                        case "Calendar":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("Calendar");
                            foreach (var emailAddress in EACalendar)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;

                        case "Tasks":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("Tasks");
                            foreach (var emailAddress in EATask)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;
                        case "Journal":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("Journal");
                            foreach (var emailAddress in EAJournal)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;
                        case "To":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("To");
                            foreach (var emailAddress in EATo)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;
                        case "From":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("From");
                            foreach (var emailAddress in EAFrom)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;
                        case "CC":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("CC");
                            foreach (var emailAddress in EACC)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;
                        case "BCC":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("BCC");
                            foreach (var emailAddress in EABCC)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;
                        case "Message Header":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("Messsage Header");
                            foreach (var emailAddress in EAMH)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;
                        case "Message Body":
                            row = 2;
                            worksheet.Cells[col.ToString() + 1].PutValue("Message Body");
                            foreach (var emailAddress in EAMB)
                            {
                                worksheet.Cells[col.ToString() + row.ToString()].PutValue(emailAddress);
                                row++;
                            }

                            break;
                        default:
                            break;
                    }
                    // col advances once per chosen item, after its case has run, so the next
                    // category gets the next letter.
                    col++;
                }
                // In CSV output the columns become comma-separated fields row by row. A column
                // shorter than the rest leaves empty fields in the lower rows. The xlsx branch
                // keeps the same layout in a workbook file.
                if (m_SaveFormat == "csv")
                {
                    w.Save(file_path, Aspose.Cells.SaveFormat.Csv);
                }
                else if (m_SaveFormat == "xlsx")
                {
                    w.Save(file_path, Aspose.Cells.SaveFormat.Xlsx);
                }
            }
            catch (Exception ex)
            {
                // No file is written; the failure is logged and shown.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                    objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
            }
        }

		/// <summary>
		/// Writes every selected category's addresses as rows of a CSV whose first row holds 92
		/// contact field names, so each address becomes one contact record. Unlike
		/// save_email_addresses, categories do not get their own columns; all addresses share the
		/// same columns and follow one another down the sheet. The output is always CSV, whatever
		/// m_SaveFormat holds. The file name carries a timestamp, so repeated exports get different
		/// names unless they fall in the same second.
		/// </summary>
		public void save_email_addressescsv(string strfull)
		{
			try
			{
				// This is the same folder rebuild as in save_email_addresses: segments are split
				// on backslashes, trimmed and rejoined.
				var folderNames = strfull.Split('\\');

				var folderPath = "";

				foreach (var folderName in folderNames)
				{
					if (folderName == "" && (folderPath == "" || folderPath == "\\"))
					{
						folderPath = "\\";
					}
					else
					{
						if (folderPath == "")
						{
							folderPath = folderName.Trim();
						}
						else
						{
							folderPath = folderPath + "\\" + folderName.Trim();
						}
					}
				}

				// The time is read once, so the name reflects when the export started, not when
				// Save finishes.
				var dateTime = DateTime.Now;

				// "HH" is the 24-hour clock, so runs 12 hours apart get different names.
				string currentDate = dateTime.ToString("dd-MM-yyyy_HH-mm-ss");


                // The name has the shape Email_Addresses_dd-MM-yyyy_HH-mm-ss.csv, so two calls
                // within the same second target the same path.
                var file_path = folderPath + "\\Email_Addresses_" + currentDate + ".csv";

				// These are the same flag checks, in the same order, as in save_email_addresses.
				// Here the order decides which category's addresses come first in the rows, not
				// which column they use.
				List<string> ItemsChoose = new List<string>();
				if (m_BoolFrom)
				{
					ItemsChoose.Add("From");
				}
				if (m_BoolTo)
				{
					ItemsChoose.Add("To");
				}
				if (m_BoolCC)
				{
					ItemsChoose.Add("CC");
				}
				if (m_BoolBCC)
				{
					ItemsChoose.Add("BCC");
				}
				if (m_BoolContact)
				{
					ItemsChoose.Add("Contacts");
				}
				if (m_BoolCalendar)
				{
					ItemsChoose.Add("Calendar");
				}
				if (m_BoolTask)
				{
					ItemsChoose.Add("Tasks");
				}
				if (m_BoolJournal)
				{
					ItemsChoose.Add("Journal");
				}
				if (m_BoolBody)
				{
					ItemsChoose.Add("Message Body");
				}

                // Header names are listed in exact column order, and a name's position in this
                // list is its column. The first six entries put "E-mail Address" at index 5, which
                // is column F, the column the data rows below fill with the address.
                List<string> listCell = new List<string>();

				listCell.Add("Title");
				listCell.Add("First Name");
				listCell.Add("Middle Name");
				listCell.Add("Last Name");
				listCell.Add("Suffix");
				listCell.Add("E-mail Address");
				listCell.Add("Company");
				listCell.Add("Department");
				listCell.Add("Job Title");
				listCell.Add("Business Street");
				listCell.Add("Business Street 2");
				listCell.Add("Business Street 3");
				listCell.Add("Business City");
				listCell.Add("Business State");
				listCell.Add("Business Postal Code");
				listCell.Add("Business Country/Region");
				listCell.Add("Home Street");
				listCell.Add("Home Street 2");
				listCell.Add("Home Street 3");
				listCell.Add("Home City");
				listCell.Add("Home State");
				listCell.Add("Home Postal Code");
				listCell.Add("Home Country/Region");
				listCell.Add("Other Street");
				listCell.Add("Other Street 2");
				listCell.Add("Other Street 3");
				listCell.Add("Other City");
				listCell.Add("Other State");
				listCell.Add("Other Postal Code");
				listCell.Add("Other Country/Region");
				listCell.Add("Assistant's Phone");
				listCell.Add("Business Fax");
				listCell.Add("Business Phone");
				listCell.Add("Business Phone 2");
				listCell.Add("Callback");
				listCell.Add("Car Phone");
				listCell.Add("Company Main Phone");
				listCell.Add("Home Fax");
				listCell.Add("Home Phone");
				listCell.Add("Home Phone 2");
				listCell.Add("ISDN");
				listCell.Add("Mobile Phone");
				listCell.Add("Other Fax");
				listCell.Add("Other Phone");
				listCell.Add("Pager");
				listCell.Add("Primary Phone");
				listCell.Add("Radio Phone");
				listCell.Add("TTY/TDD Phone");
				listCell.Add("Telex");
                listCell.Add("Account");
                listCell.Add("Anniversary");
                listCell.Add("Assistant's Name");
                listCell.Add("Billing Information");
                listCell.Add("Birthday");
                listCell.Add("Business Address PO Box");
                listCell.Add("Categories");
                listCell.Add("Children");
                listCell.Add("Directory Server");
                listCell.Add("E-mail Type");
                listCell.Add("E-mail Display Name");
                listCell.Add("E-mail 2 Address");
                listCell.Add("E-mail 2 Type");
                listCell.Add("E-mail 2 Display Name");
                listCell.Add("E-mail 3 Address");
                listCell.Add("E-mail 3 Type");
                listCell.Add("E-mail 3 Display Name");
                listCell.Add("Gender");
                listCell.Add("Government ID Number");
                listCell.Add("Hobby");
                listCell.Add("Home Address PO Box");
                listCell.Add("Initials");
                listCell.Add("Internet Free Busy");
                listCell.Add("Keywords");
                listCell.Add("Language");
                listCell.Add("Location");
                listCell.Add("Manager's Name");
                listCell.Add("Mileage");
                listCell.Add("Notes");
                listCell.Add("Office Location");
                listCell.Add("Organizational ID Number");
                listCell.Add("Other Address PO Box");
                listCell.Add("Priority");
                listCell.Add("Private");
                listCell.Add("Profession");
                listCell.Add("Referred By");
                listCell.Add("Sensitivity");
                listCell.Add("Spouse");
                listCell.Add("User 1");
                listCell.Add("User 2");
                listCell.Add("User 3");
                listCell.Add("User 4");
                listCell.Add("Web Page");

                char col = 'A';

				Workbook w = new Workbook();

				Worksheet worksheet = w.Worksheets[0];

                // index counts header positions from 0 and decides the letter prefix: 0 to 25 have
                // none, 26 to 51 take "A", 52 to 77 take "B", and 78 onward take "C".
                int index = 0;

				// With 92 names the last index is 91, so the headers run from A1 to CN1. Index 26,
				// "Other City", goes to AA1 because col was reset to 'A' after index 25 and the
				// prefix "A" applies. The scheme holds up to 104 names; past that, col would step
				// beyond 'Z'.
				foreach (var item in listCell)
                {
                    // The four index ranges do not overlap, so exactly one of these writes runs
                    // for each name.
                    if (index < 26)
                    {
						worksheet.Cells[col.ToString() + 1].PutValue(item);
					}
                    if (index > 25 && index < 52)
                    {
						worksheet.Cells["A" + col.ToString() + 1].PutValue(item);
					}
					if (index > 51 && index < 78)
					{
						worksheet.Cells["B" + col.ToString() + 1].PutValue(item);
					}
					if (index > 77)
					{
						worksheet.Cells["C" + col.ToString() + 1].PutValue(item);
					}
                    // col moves on after each name. It is reset to 'A' each time index reaches the
                    // start of a new 26-name block, so each prefix pairs with the letters A to Z
                    // again.
                    col++;
                    index++;
				    if (index == 26)
                    {
						col = 'A';
					}
					if (index == 52)
					{
						col = 'A';
					}
					if (index == 78)
					{
						col = 'A';
					}
				}

                // index now serves as the data row number. Row 1 holds the headers, so records
                // start at row 2, and the counter is never reset between categories.
                index = 2;

				// With From holding two addresses and To holding one, From's addresses fill rows 2
				// and 3 and To's address fills row 4. An address found in both lists is written
				// twice, since each list is deduplicated only within itself.
				foreach (var item in ItemsChoose)
				{
					switch (item)
					{
						case "Contacts":                            
							foreach (var emailAddress in EAContact)
							{
								// Each record uses fixed columns that line up with the header
								// names. F is E-mail Address and BH is E-mail Display Name, both
								// set to the address, and BG, E-mail Type, is "SMTP". For example,
								// BH is prefix "B" plus letter H, so index 52 + 7 = 59, which is
								// "E-mail Display Name" in listCell.
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
                                // AY (index 50, Anniversary) and BB (index 53, Birthday) both get
                                // the literal "0-0-00".
                                worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
                                worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
                                worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
                                worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
                                // BO is Gender and gets "Unspecified". CD (Priority) and CH
                                // (Sensitivity) get "Normal", and CE (Private) gets "FALSE". Every
                                // column not named here stays empty in the record.
                                worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
                                worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
                                worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
                                worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
                                // Advancing index here, after all nine cells are written, keeps
                                // every cell of one record on the same row.
                                index++;
							}

							break;

						case "Calendar":
                            
							// The other categories write the same nine cells per address, each
							// from its own list.
							foreach (var emailAddress in EACalendar)
							{
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;

						case "Tasks":
                            
							foreach (var emailAddress in EATask)
                            {
                                worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;
						case "Journal":
							
							foreach (var emailAddress in EAJournal)
							{
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;
						case "To":
                            
							foreach (var emailAddress in EATo)
							{
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;
						case "From":
                           
							foreach (var emailAddress in EAFrom)
							{
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;
						case "CC":             
							foreach (var emailAddress in EACC)
							{
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;
						case "BCC":
	                            
							foreach (var emailAddress in EABCC)
							{
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;
						case "Message Header":
	                            
							foreach (var emailAddress in EAMH)
							{
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;
						case "Message Body":
	                            
							foreach (var emailAddress in EAMB)
							{
								worksheet.Cells["F" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["AY" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BB" + index.ToString()].PutValue("0-0-00");
								worksheet.Cells["BG" + index.ToString()].PutValue("SMTP");
								worksheet.Cells["BH" + index.ToString()].PutValue(emailAddress);
								worksheet.Cells["BO" + index.ToString()].PutValue("Unspecified");
								worksheet.Cells["CD" + index.ToString()].PutValue("Normal");
								worksheet.Cells["CE" + index.ToString()].PutValue("FALSE");
								worksheet.Cells["CH" + index.ToString()].PutValue("Normal");
								index++;
							}

							break;
						default:
							break;
					}
					col++;
				}
                // Only the first worksheet holds data, and it is saved as comma-separated text at
                // the timestamped path. If every chosen list is empty, the file holds just the
                // header row.
                w.Save(file_path, Aspose.Cells.SaveFormat.Csv);
            }
			catch (Exception ex)
			{
				// No file is written; the failure is logged and shown.
				WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
				if (objTop != null)
					objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
			}
		}

        /// <summary>
        /// Sorts EAContact into ascending order in place and swaps emailAddressesCounter entries at
        /// the same positions, so each count stays paired with its address by index.
        /// emailAddressesCounter therefore needs an entry at every index EAContact has. Only
        /// EAContact is sorted; the other lists keep first-seen order.
        /// </summary>
        public void sort_email_addresses()
        {
            try
            {
                // For each i, every earlier entry j is compared with entry i, and the two are
                // swapped when entry j sorts after it. This leaves positions 0 to i in order.
                // Tracing ["c", "a", "b"]: i = 1 swaps to give ["a", "c", "b"]; i = 2 leaves j = 0
                // alone and swaps at j = 1, giving ["a", "b", "c"]. The work grows with the square
                // of the list length.
                for (int i = 1; i < EAContact.Count; i++)
                {
                    for (int j = 0; j < i; j++)
                    {
                        // string.Compare with two arguments uses the current culture's rules, so
                        // the order can differ from a plain ordinal sort, for example in how
                        // letter case is ranked.
                        if (string.Compare(EAContact[j], EAContact[i]) > 0)
                        {
                            var temp1 = EAContact[j];
                            EAContact[j] = EAContact[i];
                            EAContact[i] = temp1;

                            // The counter swap mirrors the address swap, so an address keeps its
                            // own count after it moves.
                            var temp2 = emailAddressesCounter[j];
                            emailAddressesCounter[j] = emailAddressesCounter[i];
                            emailAddressesCounter[i] = temp2;
                        }

                    }
                }
                // An empty or one-item list skips the loop and returns unchanged.
                return;
            }
            catch (Exception ex)
            {
                // Failures are logged and shown the same way as in the other methods. A failure
                // partway through leaves both lists in whatever order they had reached.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                    objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
            }
        }
        /// <summary>
        /// The form's mode comes from MainFormCustom.m_Chosen. Each job runs on the thread pool so
        /// the form stays responsive, which is why the work code reaches the UI through
        /// objTop.Invoke. Any other value starts no job.
        /// </summary>
        private void MigrationLevel_Load(object sender, EventArgs e)
        {
            // The comparisons are exact and case-sensitive, and the four values map to four
            // different jobs.
            if (MainFormCustom.m_Chosen == "Email")
            {
                // The task returned by Task.Run is not kept, so the handler returns at once and
                // the form appears while the job runs.
                Task.Run(() =>
                {
                    ExtractEmails();
                });
            }
            else if (MainFormCustom.m_Chosen == "Attachment")
            {
                Task.Run(() =>
                {
                    ExtractFolderAttachments();
                });
            }
            else if (MainFormCustom.m_Chosen == "Email_Selected")
            {
                Task.Run(() =>
                {
                    ExtractEmailSelected();
                });
            }
            else if (MainFormCustom.m_Chosen == "Attachment_Selected")
            {
                Task.Run(() =>
                {
                    ExtractAttachmentSelected();
                });
            }
        }
    }
}
