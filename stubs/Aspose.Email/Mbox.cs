// Stands in for Aspose.Email.Storage.Mbox (MboxrdStorageWriter; MboxrdStorageReader only as a type). Hands on
// to MimeKit to write each message; the mboxrd framing ("From " line, ">From " quoting) is done here.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    /// <summary>
    /// Empty in this stub: Aspose.Email's MboxrdStorageReader reads the messages of an mbox file
    /// one by one, while this class has no members at all.
    /// </summary>
    public class MboxrdStorageReader
    {
    }

    public class MboxrdStorageWriter : IDisposable
    {
        private readonly FileStream file;

        public MboxrdStorageWriter(string path, bool append)
        {
            file = new FileStream(path, append ? FileMode.Append : FileMode.Create);
        }

        public void WriteMessage(MailMessage message)
        {
            MailboxAddress sender = message.Mime.From.Mailboxes.FirstOrDefault();
            DateTime date = message.Mime.Date == DateTimeOffset.MinValue ? DateTime.UtcNow : message.Mime.Date.UtcDateTime;
            string separator = "From " + (sender == null ? "MAILER-DAEMON" : sender.Address) + " "
                + date.ToString("ddd MMM ", CultureInfo.InvariantCulture) + date.Day.ToString().PadLeft(2)
                + date.ToString(" HH:mm:ss yyyy", CultureInfo.InvariantCulture) + "\n";
            Write(Encoding.ASCII.GetBytes(separator));

            MemoryStream body = new MemoryStream();
            message.Mime.WriteTo(new FormatOptions { NewLineFormat = NewLineFormat.Unix }, body);
            byte[] bytes = body.ToArray();
            int start = 0;
            while (start < bytes.Length)
            {
                int end = Array.IndexOf(bytes, (byte)'\n', start);
                end = end < 0 ? bytes.Length : end + 1;
                int quotes = start;
                while (quotes < end && bytes[quotes] == '>')
                {
                    quotes++;
                }
                if (end - quotes >= 5 && Encoding.ASCII.GetString(bytes, quotes, 5) == "From ")
                {
                    file.WriteByte((byte)'>');
                }
                file.Write(bytes, start, end - start);
                start = end;
            }
            Write(Encoding.ASCII.GetBytes(bytes.Length > 0 && bytes[bytes.Length - 1] == '\n' ? "\n" : "\n\n"));
        }

        private void Write(byte[] bytes)
        {
            file.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            file.Dispose();
        }
    }
}
