using System.Windows.Forms;


namespace BelsaNor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using System.IO;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.ComponentModel;
    using Aspose.Email.Mapi;
    using Aspose.Email.Storage.Pst;
    using Aspose.Email;


    public partial class MainFormCustom : System.Windows.Forms.Form
    {
        //Dynamic Function
        public void toAddPSTMSG(MessageInfo msg)
        {
            int iRow;
            try
            {
                iRow = 0;
                switch (msg.MessageClass)
                {
                    case "IPM.Contact":
                    case "IPM.CONTACT":
                        {
                            MapiMessage m = m_PS.ExtractMessage(msg);
                            // The cast throws if the item is not a contact. The exception lands in
                            // the catch below, so no row is added.
                            MapiContact mc = (MapiContact)m.ToMapiMessageItem();

                            // The row layout is: type icon, attachment icon (null when there are
                            // none), then three text columns whose meaning depends on the item
                            // type. Image 5 marks attachments in every branch.
                            object[] elements = new object[5];
                            if (m.Attachments != null && m.Attachments.Count > 0) { elements[1] = imageList1.Images[5]; } else { elements[1] = null; }
                            elements[0] = imageList1.Images[1];
                            if (mc.NameInfo != null) { elements[2] = mc.NameInfo.DisplayName; } else { elements[2] = ""; }
                            if (mc.ProfessionalInfo != null) { elements[3] = mc.ProfessionalInfo.Title; elements[4] = mc.ProfessionalInfo.CompanyName; } else { elements[3] = ""; elements[4] = ""; }

                            // Invoke runs the delegate on the grid's UI thread and waits for it,
                            // so iRow is already set when the next Invoke reads it. Both calls
                            // capture the same local.
                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => iRow = dataGridView1.Rows.Add(elements)));
                            // The row's Tag holds the entry ID string, which is the only link from
                            // a grid row back to its item in the store.
                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => dataGridView1.Rows[iRow].Tag = msg.EntryIdString));
                        }
                        break;
                    case "IPM.Appointment":
                    case "IPM.APPOINTMENT":
                        {
                            MapiMessage m = m_PS.ExtractMessage(msg);
                            MapiCalendar mc = (MapiCalendar)m.ToMapiMessageItem();

                            object[] elements = new object[5];
                            if (m.Attachments != null && m.Attachments.Count > 0) { elements[1] = imageList1.Images[5]; } else { elements[1] = null; }
                            elements[0] = imageList1.Images[2];
                            if (mc.Organizer != null) { elements[2] = mc.Organizer.DisplayName; } else { elements[2] = ""; }

                            elements[3] = mc.Subject;
                            elements[4] = m.DeliveryTime.ToString();

                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => iRow = dataGridView1.Rows.Add(elements)));
                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => dataGridView1.Rows[iRow].Tag = msg.EntryIdString));
                        }
                        break;
                    case "IPM.Task":
                    case "IPM.TASK":
                    // Case-sensitive matching means both spellings are listed. This guard also
                    // catches any class that merely contains either spelling, such as
                    // "IPM.Task.X". Contact, appointment and journal classes must match exactly;
                    // anything else falls to default and is shown as mail.
                    case string taskClass when taskClass.Contains("IPM.TASK") || taskClass.Contains("IPM.Task"):
                        {
                            MapiMessage m = m_PS.ExtractMessage(msg);
                            MapiTask mc = (MapiTask)m.ToMapiMessageItem();

                            object[] elements = new object[5];
                            if (m.Attachments != null && m.Attachments.Count > 0) { elements[1] = imageList1.Images[5]; } else { elements[1] = null; }
                            elements[0] = imageList1.Images[3];

                            elements[2] = mc.Subject;
                            elements[3] = mc.StartDate.ToLongDateString();
                            elements[4] = m.DeliveryTime.ToString();
                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => iRow = dataGridView1.Rows.Add(elements)));
                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => dataGridView1.Rows[iRow].Tag = msg.EntryIdString));

                        }
                        break;
                    case "IPM.Journal":
                        {
                            MapiMessage m = m_PS.ExtractMessage(msg);
                            MapiJournal mc = (MapiJournal)m.ToMapiMessageItem();

                            object[] elements = new object[5];
                            if (m.Attachments != null && m.Attachments.Count > 0) { elements[1] = imageList1.Images[5]; } else { elements[1] = null; }
                            elements[0] = imageList1.Images[4];

                            elements[2] = mc.Subject;
                            elements[3] = mc.Description;
                            elements[4] = m.DeliveryTime.ToString();

                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => iRow = dataGridView1.Rows.Add(elements)));

                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => dataGridView1.Rows[iRow].Tag = msg.EntryIdString));
                        }
                        break;
                    case "IPM.StickyNote":
                    case "IPM.STICKYNOTE":
                    // Only the mixed-case spelling is accepted by containment; "IPM.STICKYNOTE"
                    // matches only as the exact string.
                    case string noteClass when noteClass.Contains("IPM.StickyNote"):
                        {
                            MapiMessage mc = m_PS.ExtractMessage(msg);

                            object[] elements = new object[5];
                            if (mc.Attachments != null && mc.Attachments.Count > 0) { elements[1] = imageList1.Images[5]; } else { elements[1] = null; }
                            elements[0] = imageList1.Images[0];

                            elements[2] = mc.Subject;
                            elements[3] = mc.DeliveryTime.ToString();
                            // Only the first category is shown; a null list shows "None".
                            if (mc.Categories != null)
                                elements[4] = mc.Categories[0];
                            else
                                elements[4] = "None";

                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => iRow = dataGridView1.Rows.Add(elements)));

                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => dataGridView1.Rows[iRow].Tag = msg.EntryIdString));
                        }
                        break;
                    case "IPM.Note.OutlookHomepage":
                        {
                            MapiMessage mc = m_PS.ExtractMessage(msg);

                            object[] elements = new object[5];
                            if (mc.Attachments != null && mc.Attachments.Count > 0) { elements[1] = imageList1.Images[5]; } else { elements[1] = null; }
                            elements[0] = imageList1.Images[0];

                            elements[2] = mc.SenderName;
                            elements[3] = msg.Subject;
                            elements[4] = mc.DeliveryTime.ToString();
                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => iRow = dataGridView1.Rows.Add(elements)));


                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => dataGridView1.Rows[iRow].Tag = msg.EntryIdString));
                        }
                        break;
                    default:
                        {
                            MapiMessage pMessage = m_PS.ExtractMessage(msg);

                            object[] elements = new object[5];
                            if (pMessage.Attachments != null && pMessage.Attachments.Count > 0) { elements[1] = imageList1.Images[5]; } else { elements[1] = null; }
                            elements[0] = imageList1.Images[0];

                            elements[2] = pMessage.SenderName;
                            elements[3] = msg.Subject;
                            elements[4] = pMessage.DeliveryTime.ToString();
                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => iRow = dataGridView1.Rows.Add(elements)));


                            dataGridView1.Invoke((System.Windows.Forms.MethodInvoker)(() => dataGridView1.Rows[iRow].Tag = msg.EntryIdString));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The match is on the exact message text, so a localized or reworded message takes
                // the else branch. Only this case is logged without interrupting the user, and the
                // row is simply not added.
                if (ex.Message == "Unable to read beyond the end of the stream.")
                {
                    string strsubject="";
                    string strentityid = "";

                    // Null ID or subject is logged as an empty field.
                    if (msg.EntryIdString != null) { strentityid = msg.EntryIdString; }
                    if (msg.Subject != null) { strsubject = msg.Subject; }

                    WriteLog("Unable to access item with ID: " + strentityid + " and Subject as: " + strsubject);
                    
                }
                else
                {
                    // Log entries have the form: timestamp, "___", message, a newline, the stack
                    // trace, then a separator line.
                    WriteLog(System.DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                    TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                
            }

        }
        //Preview Functions
        public void previewEmail(dynamic msg)
        {
            try
            {
                MapiMessage me = (MapiMessage)msg.ToMapiMessageItem();
                // Every preview method targets the same Preview.html beside the executable, so
                // only one preview exists at a time.
                string htmlfilepath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Preview.html");
                // The preview is written only if Preview.html does not already exist. The caller
                // has to remove the previous preview first, or the old one is left in place.
                if (!File.Exists(htmlfilepath))
                {
                    TextWriter txtWriteHtml = new StreamWriter(htmlfilepath);

                    // The page header is hidden on screen and shown only in print. Titles sit in a
                    // fixed 1.5in column so the header values line up.
                    string htmlpart = "<html><head><meta charset=\"utf-8\">" +
                    "<style type=\"text/css\">" +
                        "h4{" +
                        "text-align: left;" +
                        "}" +
                        "@media screen {" +
                        ".headerLineTitle{" +
                        "width:1.5in;display:inline-block;margin:0in;margin-bottom:.0001pt;" +
                        "font-size:11.0pt;font-family:\"Calibri\",\"sans - serif\";font-weight:bold;}" +
                        ".headerLineText{display:inline;margin:0in;margin-bottom:.0001pt;" +
                        "font-size:11.0pt;font-family:\"Calibri\",\"sans - serif\";font-weight:normal;}" +
                        ".pageHeader{font-size:14.0pt;font-family:\"Calibri\",\"sans - serif\";font-weight:bold;" +
                        "visibility:hidden;display:none;}}" +

                        //Print Media

                        "@media print{" +
                        ".headerLineTitle{width:1.5in;display:inline-block;margin:0in;margin-bottom:.0001pt;" +
                        "font-size:11.0pt;font-family:\"Calibri\",\"sans - serif\";font-weight:bold;}" +
                        ".headerLineText{display:inline;margin:0in;margin-bottom:.0001pt;font-size:11.0pt;" +
                        "font-family:\"Calibri\",\"sans - serif\";font-weight:normal;}" +
                        " .pageHeader {font-size:14.0pt;font-family:\"Calibri\",\"sans - serif\";" +
                        "font-weight:bold;visibility:visible;display:block; }}" +

                    "</style></head><body>";

                    txtWriteHtml.WriteLine(htmlpart);


                    dynamic bodyPart;


                    if (me.SenderName != null)
                    {
                        // Header values are HTML-encoded so names containing characters like < or
                        // & cannot break the markup. The dates are produced by ToLongDateString
                        // and are not encoded.
                        bodyPart = "<span class='headerLineTitle'>From:</span><span class='headerLineText'>" + System.Net.WebUtility.HtmlEncode(me.SenderName) + "</span><br/>";
                        txtWriteHtml.WriteLine(bodyPart);
                    }
                    // Only MAPI_TO recipients go into the To line, joined by "; ", for example
                    // "Ann; Bob". If there are none, the line is omitted.
                    if (me.Recipients.Any(r => r.RecipientType == MapiRecipientType.MAPI_TO))
                    {
                        bodyPart = "<span class='headerLineTitle'>To:</span><span class='headerLineText'>" + System.Net.WebUtility.HtmlEncode(string.Join("; ", me.Recipients.Where(r => r.RecipientType == MapiRecipientType.MAPI_TO).Select(r => r.DisplayName))) + "</span><br/>";
                        txtWriteHtml.WriteLine(bodyPart);
                    }
                    if (me.DeliveryTime.ToLongDateString() != null)
                    {
                        bodyPart = "<span class='headerLineTitle'>Sent:</span><span class='headerLineText'>" + me.DeliveryTime.ToLongDateString() + "</span><br/>";
                        txtWriteHtml.WriteLine(bodyPart);
                    }
                    if (me.DisplayCc != null)
                    {
                        bodyPart = "<span class='headerLineTitle'>CC:</span><span class='headerLineText'>" + System.Net.WebUtility.HtmlEncode(me.DisplayCc) + "</span><br/>";
                        txtWriteHtml.WriteLine(bodyPart);
                    }
                    if (me.DisplayBcc != null)
                    {
                        bodyPart = "<span class='headerLineTitle'>BCC:</span><span class='headerLineText'>" + System.Net.WebUtility.HtmlEncode(me.DisplayBcc) + "</span><br/>";
                        txtWriteHtml.WriteLine(bodyPart);
                    }
                    if (me.Subject != null)
                    {
                        bodyPart = "<span class='headerLineTitle'>Subject:</span><span class='headerLineText'>" + System.Net.WebUtility.HtmlEncode(me.Subject) + "</span><br/>";
                        txtWriteHtml.WriteLine(bodyPart);
                    }
                    if (me.Attachments != null && me.Attachments.Count > 0)
                    {
                        string att = "";
                        foreach (MapiAttachment atts in me.Attachments)
                        {
                            // Each attachment name is encoded separately and followed by ";", so
                            // two files give "a.pdf;b.doc;" including the trailing separator.
                            att += System.Net.WebUtility.HtmlEncode(atts.DisplayName) + ";";
                        }
                        bodyPart = "<span class='headerLineTitle'>Attachments:</span><span class='headerLineText'>" + att + "</span><br/>";
                        txtWriteHtml.WriteLine(bodyPart);
                    }

                    bodyPart = "</body></html>";
                    txtWriteHtml.WriteLine(bodyPart);
                    dynamic email1 = "";
                    if (me.BodyHtml != null)
                    {
                        email1 = me.BodyHtml;
                        txtWriteHtml.WriteLine(email1);
                    }
                    txtWriteHtml.Close();
                }
            }
            catch (Exception ex)
            {
                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        public void previewCalendar(object msg)
        {
            try
            {
                MapiCalendar mc = (MapiCalendar)((dynamic)msg).ToMapiMessageItem();

                // The calendar is saved to ICS and reloaded as an Appointment, because
                // RequestApointment is called on the Appointment type.
                MemoryStream stream = new MemoryStream();
                mc.Save(stream, Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
                // Save leaves the stream at its end, so the position is reset before Load reads
                // it.
                stream.Position = 0;

                Aspose.Email.Calendar.AppointmentLoadOptions options = new Aspose.Email.Calendar.AppointmentLoadOptions();
                // This lets appointments whose organizer or attendees lack valid SMTP addresses
                // still load.
                options.IgnoreSmtpAddressCheck = true;
                Aspose.Email.Calendar.Appointment app = Aspose.Email.Calendar.Appointment.Load(stream, options);
                // The message has no body of its own. All content comes from the appointment view
                // added as an alternate view.
                MailMessage message = new MailMessage();
                message.AlternateViews.Add(app.RequestApointment());
                string filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Preview.html");
                // Save overwrites Preview.html regardless of whether it exists, unlike the email
                // and distribution list previews.
                message.Save(filePath, new HtmlSaveOptions { HtmlFormatOptions = (HtmlFormatOptions)129 });

            }
            catch (Exception ex)
            {
                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Renders a task to Preview.html by going through MSG and MHT.
        /// </summary>
        public void previewTask(dynamic msg)
        {
            try
            {
                MapiTask me = (MapiTask)msg.ToMapiMessageItem();

                MemoryStream mstrm = new MemoryStream();
                // The task is converted to MSG and reloaded as a MapiMessage so it can be saved as
                // MHT. Aspose.Words then converts that MHT to HTML.
                me.Save(mstrm, TaskSaveFormat.Msg);
                mstrm.Position = 0;
                MapiMessage mc = MapiMessage.Load(mstrm);
                MemoryStream newstrm = new MemoryStream();
                string htmlfilepath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Preview.html");
                mc.Save(newstrm, new MhtSaveOptions { MhtFormatOptions = (MhtFormatOptions)8193 });


                Aspose.Words.Document doc = new Aspose.Words.Document(newstrm);
                doc.Save(htmlfilepath, Aspose.Words.SaveFormat.Html);



            }
            catch (Exception ex)
            {
                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void previewContact(object msg)
        {
            try
            {
                // This is a direct cast, not ToMapiMessageItem, so the caller must pass a
                // MapiMessage or the cast throws.
                MapiMessage m = (MapiMessage)msg;

                string htmlfilepath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Preview.html");
                m.Save(htmlfilepath, new HtmlSaveOptions { HtmlFormatOptions = (HtmlFormatOptions)257 });
            }
            catch (Exception ex)
            {
                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Saves the journal message straight to Preview.html with the library's HTML export.
        /// </summary>
        public void previewJournal(MapiMessage msg)
        {
            try
            {
                string htmlfilepath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Preview.html");
                msg.Save(htmlfilepath, new HtmlSaveOptions { ResourceRenderingMode = (ResourceRenderingMode)1, HtmlFormatOptions = (HtmlFormatOptions)65 });
            }
            catch (Exception ex)
            {
                WriteLog(System.DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes a distribution list's name and members as an HTML table to Preview.html.
        /// </summary>
        public void previewDistList(object msg)
        {
            try
            {
                // ToMapiMessageItem is resolved at run time through dynamic. The cast throws if
                // the item is not a distribution list.
                MapiDistributionList me = (MapiDistributionList)((dynamic)msg).ToMapiMessageItem();
                string htmlfilepath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Preview.html");
                if (!File.Exists(htmlfilepath))
                {
                    TextWriter txtWriteHtml = new StreamWriter(htmlfilepath);

                    string htmlpart = "<HTML><HEAD>\n<META content=\"text/html; charset=UTF-8\" http - equiv = Content-Type>\n" +
                        "<META name=GENERATOR content=\"MSHTML 11.00.10570.1001\"></HEAD>";
                    txtWriteHtml.WriteLine(htmlpart);


                    dynamic distlistName;
                    dynamic distlistMemberName;
                    dynamic distlistMemberEmail;
                    // The list name, the Members label and the opening table tags are written only
                    // when DisplayName is non-null.
                    if (me.DisplayName != null)
                    {
                        distlistName = "<BODY><B>Distribution List Name:<SPAN style=\"mso - tab - count: 1\">&nbsp;&nbsp;</SPAN></B>" + System.Net.WebUtility.HtmlEncode(me.DisplayName) + "<BR>";
                        txtWriteHtml.WriteLine(distlistName);
                        txtWriteHtml.WriteLine("<P><B> Members:</B>");
                        txtWriteHtml.WriteLine("<P>\n<TABLE cellSpacing=0 cellPadding=4 border=0>\n<TBODY>\n");
                    }
                    // Each member becomes one table row. A null name or address leaves that cell
                    // empty rather than skipping the member.
                    if (me.Members != null)
                    {
                        foreach (MapiDistributionListMember mdlm in me.Members)
                        {
                            distlistMemberName = "";
                            distlistMemberEmail = "";

                            if (mdlm.DisplayName != null)
                            {
                                distlistMemberName = System.Net.WebUtility.HtmlEncode(mdlm.DisplayName);
                            }
                            if (mdlm.EmailAddress != null)
                            {
                                distlistMemberEmail = System.Net.WebUtility.HtmlEncode(mdlm.EmailAddress);
                            }
                            string memberhtml = "<TR>\n<TD> " + distlistMemberName + "&nbsp;&nbsp;&nbsp;</TD>\n<TD> " + distlistMemberEmail + "</TD></TR>";
                            txtWriteHtml.WriteLine(memberhtml);
                        }
                    }
                    string htmlfooter= "</TBODY></TABLE><BR><!-- header end --><!-- Converted from text/plain format --></P></BODY></HTML>";
                    txtWriteHtml.WriteLine(htmlfooter);

                    dynamic email1 = "";
                    if (me.BodyHtml != null)
                    {
                        email1 = me.BodyHtml;
                        txtWriteHtml.WriteLine(email1);
                    }
                    txtWriteHtml.Close();
                }

            }
            catch (Exception ex)
            {
                WriteLog(System.DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
