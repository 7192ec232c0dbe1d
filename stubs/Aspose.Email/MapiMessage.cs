// Stands in for Aspose.Email.Mapi (MapiMessage, MapiAttachment, MapiConversionOptions): the Outlook (MAPI)
// view of a MailMessage. Hands on to the MailMessage stand-in (MimeKit) for its fields and to its Save (MsgKit).
using System;
using System.Collections.Generic;
using System.Linq;
using MimeKit;
using MimeKit.Utils;

namespace Aspose.Email.Mapi
{
    public class MapiConversionOptions
    {
        private MapiConversionOptions()
        {
        }

        public static MapiConversionOptions UnicodeFormat { get; } = new MapiConversionOptions();
    }

    public class MapiMessage
    {
        private readonly MailMessage message;

        private MapiMessage(MailMessage message)
        {
            this.message = message;
        }

        public static MapiMessage FromMailMessage(MailMessage message)
        {
            return new MapiMessage(message);
        }

        /// <summary>
        /// options is ignored here; Aspose.Email uses MapiConversionOptions to choose how the
        /// message is converted, such as to a Unicode MSG.
        /// </summary>
        public static MapiMessage FromMailMessage(MailMessage message, MapiConversionOptions options)
        {
            return new MapiMessage(message);
        }

        public string Subject
        {
            get { return message.Subject; }
        }

        public string BodyHtml
        {
            get { return message.Mime.HtmlBody ?? ""; }
        }

        public string DisplayTo
        {
            get { return Display(message.Mime.To); }
        }

        public string DisplayCc
        {
            get { return Display(message.Mime.Cc); }
        }

        public string DisplayBcc
        {
            get { return Display(message.Mime.Bcc); }
        }

        // When the message was delivered: the date of the newest Received header, else its Date.
        public DateTime DeliveryTime
        {
            get
            {
                string received = message.Mime.Headers[HeaderId.Received];
                DateTimeOffset date;
                if (received != null && received.Contains(";") && DateUtils.TryParse(received.Substring(received.LastIndexOf(';') + 1), out date))
                {
                    return date.LocalDateTime;
                }
                return message.Date;
            }
        }

        /// <summary>
        /// A new list is built on each read, so adding to it changes nothing; in Aspose.Email,
        /// Attachments is the message's own collection.
        /// </summary>
        public List<MapiAttachment> Attachments
        {
            get { return message.Parts().Attachments.Select(entity => new MapiAttachment(entity)).ToList(); }
        }

        public void Save(string path, SaveOptions options)
        {
            message.Save(path, options);
        }

        private static string Display(InternetAddressList addresses)
        {
            return string.Join("; ", addresses.Mailboxes.Select(mailbox => string.IsNullOrEmpty(mailbox.Name) ? mailbox.Address : mailbox.Name));
        }
    }

    public class MapiAttachment
    {
        private readonly MimeEntity entity;

        internal MapiAttachment(MimeEntity entity)
        {
            this.entity = entity;
            LongFileName = Attachment.NameOf(entity);
            FileName = LongFileName;
            MessagePart attached = entity as MessagePart;
            DisplayName = LongFileName ?? (attached == null ? null : attached.Message.Subject);
        }

        public string LongFileName { get; }

        public string DisplayName { get; }

        public string FileName { get; }

        public void Save(string path)
        {
            Attachment.SaveEntity(entity, path);
        }
    }
}
