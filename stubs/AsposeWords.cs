// Stand-in for Aspose.Words (paid, not served here): turns a saved MHT into HTML through MimeKit.
// Only what src/ calls.
using System;
using System.IO;
using System.Net;
using System.Text;
using MimeKit;

namespace Aspose.Words
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("The document licence is invalid and was refused.");
        }
    }

    public enum SaveFormat { Html }

    public class Document
    {
        readonly string html;

        // Reads an MHT (MIME) document. A seekable stream left at its end, as by a save into it
        // just before, is read from its start.
        public Document(Stream stream)
        {
            if (stream.CanSeek && stream.Position == stream.Length)
                stream.Position = 0;
            MimeMessage message = MimeMessage.Load(stream);
            html = message.HtmlBody;
            if (html == null)
            {
                html = "<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(message.Subject ?? "")
                    + "</title></head><body><pre>" + WebUtility.HtmlEncode(message.TextBody ?? "")
                    + "</pre></body></html>";
            }
        }

        public void Save(string fileName, SaveFormat format)
        {
            File.WriteAllText(fileName, html, new UTF8Encoding(false));
        }
    }
}
