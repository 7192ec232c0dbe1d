// Stands in for Aspose.Email.Printing (rendering a message to XPS). Plain stand-in: no renderer is rebuilt;
// the file at the given path gets the message's headers (Subject, From, To, Date) and its text (the HTML
// body without its tags) as UTF-8 text.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Aspose.Email.Printing
{
    [Flags]
    public enum MessageFormattingFlags
    {
        None = 0
    }

    public enum PrintFormat
    {
        XPS
    }

    public class MailPrinter
    {
        public MessageFormattingFlags FormattingFlags { get; set; }

        public void Print(MailMessage message, string path, PrintFormat format)
        {
            string html = message.HtmlBody ?? "";
            html = Regex.Replace(html, @"<(script|style)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            html = Regex.Replace(html, @"<br\s*/?>|</p\s*>|</div\s*>|</tr\s*>", "\n", RegexOptions.IgnoreCase);
            string text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
            text = Regex.Replace(text, @"\n\s*\n(\s*\n)+", "\n\n").Trim();
            StringBuilder page = new StringBuilder();
            page.Append("Subject: " + message.Subject + "\n");
            page.Append("From: " + message.From + "\n");
            page.Append("To: " + message.To + "\n");
            page.Append("Date: " + message.Date + "\n\n");
            page.Append(text + "\n");
            File.WriteAllText(path, page.ToString(), new UTF8Encoding(false));
        }
    }
}
