// Stands in for Aspose.Email's MailMessage, SaveOptions and License. Hands on to MimeKit (the message,
// EML, HTML and MHTML) and to MsgKit (MSG save and load); the licence stand-in always refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MimeKit;

namespace Aspose.Email
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Email stand-in: no licence can be applied.");
        }
    }

    /// <summary>
    /// Only these four shared instances exist, and Save matches them by reference, so any other
    /// value, null included, goes to the MHTML branch; Aspose.Email also takes options built from
    /// classes such as EmlSaveOptions.
    /// </summary>
    public class SaveOptions
    {
        private SaveOptions()
        {
        }

        public static SaveOptions DefaultEml { get; } = new SaveOptions();

        public static SaveOptions DefaultMsgUnicode { get; } = new SaveOptions();

        public static SaveOptions DefaultHtml { get; } = new SaveOptions();

        public static SaveOptions DefaultMhtml { get; } = new SaveOptions();
    }

    public class MailMessage
    {
        private static readonly byte[] OleSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        /// <summary>
        /// Only this internal constructor exists, so outside code gets a message only from Load;
        /// Aspose.Email's MailMessage has public constructors and settable fields such as Subject.
        /// </summary>
        internal MailMessage(MimeMessage mime)
        {
            Mime = mime;
        }

        internal MimeMessage Mime { get; }

        public string Subject
        {
            get { return Mime.Subject ?? ""; }
        }

        public MailAddress From
        {
            get
            {
                MailboxAddress sender = Mime.From.Mailboxes.FirstOrDefault();
                return sender == null ? null : new MailAddress(sender);
            }
        }

        public MailAddressCollection To
        {
            get { return new MailAddressCollection(Mime.To); }
        }

        public MailAddressCollection CC
        {
            get { return new MailAddressCollection(Mime.Cc); }
        }

        public MailAddressCollection Bcc
        {
            get { return new MailAddressCollection(Mime.Bcc); }
        }

        public DateTime Date
        {
            get { return Mime.Date == DateTimeOffset.MinValue ? DateTime.MinValue : Mime.Date.LocalDateTime; }
        }

        public string HtmlBody
        {
            get { return Mime.HtmlBody ?? ""; }
            set
            {
                TextPart html = Parts().Texts.FirstOrDefault(part => part.IsHtml);
                if (html != null)
                {
                    html.SetText(Encoding.UTF8, value);
                    return;
                }
                BodyBuilder builder = new BodyBuilder { TextBody = Mime.TextBody, HtmlBody = value };
                foreach (MimeEntity attachment in Parts().Attachments)
                {
                    builder.Attachments.Add(attachment);
                }
                Mime.Body = builder.ToMessageBody();
            }
        }

        public Encoding BodyEncoding
        {
            get
            {
                TextPart text = Parts().Texts.FirstOrDefault();
                return text == null ? null : text.ContentType.CharsetEncoding;
            }
            set
            {
                foreach (TextPart text in Parts().Texts)
                {
                    text.SetText(value, text.Text);
                }
            }
        }

        public AttachmentCollection Attachments
        {
            get
            {
                // A new collection is built on every read and never kept, so adding to it leaves
                // the message unchanged, whereas Attachments.Add in Aspose.Email adds to the
                // message.
                AttachmentCollection attachments = new AttachmentCollection();
                attachments.AddRange(Parts().Attachments.Select(entity => new Attachment(entity)));
                return attachments;
            }
        }

        public LinkedResourceCollection LinkedResources
        {
            get
            {
                LinkedResourceCollection resources = new LinkedResourceCollection();
                resources.AddRange(Parts().Resources.Select(part => new LinkedResource(part)));
                return resources;
            }
        }

        public static MailMessage Load(string path)
        {
            byte[] head = new byte[8];
            using (FileStream file = File.OpenRead(path))
            {
                file.Read(head, 0, head.Length);
            }
            if (!head.SequenceEqual(OleSignature))
            {
                return new MailMessage(MimeMessage.Load(path));
            }
            MemoryStream eml = new MemoryStream();
            using (FileStream msg = File.OpenRead(path))
            {
                MsgKit.Converter.ConvertMsgToEml(msg, eml);
            }
            eml.Position = 0;
            return new MailMessage(MimeMessage.Load(eml));
        }

        public void Save(string path, SaveOptions options)
        {
            if (options == SaveOptions.DefaultEml)
            {
                Mime.WriteTo(path);
            }
            else if (options == SaveOptions.DefaultMsgUnicode)
            {
                MemoryStream eml = new MemoryStream();
                Mime.WriteTo(eml);
                eml.Position = 0;
                using (FileStream msg = File.Create(path))
                {
                    MsgKit.Converter.ConvertEmlToMsg(eml, msg);
                }
            }
            else if (options == SaveOptions.DefaultHtml)
            {
                File.WriteAllText(path, HtmlDocument(), new UTF8Encoding(false));
            }
            else
            {
                MultipartRelated related = new MultipartRelated();
                related.ContentType.Parameters["type"] = "text/html";
                related.Add(new TextPart("html") { Text = HtmlDocument() });
                foreach (MimePart resource in Parts().Resources)
                {
                    related.Add(resource);
                }
                MimeMessage document = new MimeMessage { Subject = Subject, Body = related };
                document.Headers.Remove(HeaderId.Date);
                if (Mime.Date != DateTimeOffset.MinValue)
                {
                    document.Date = Mime.Date;
                }
                document.From.AddRange(Mime.From);
                document.To.AddRange(Mime.To);
                document.Cc.AddRange(Mime.Cc);
                document.WriteTo(path);
            }
        }

        private string HtmlDocument()
        {
            if (Mime.HtmlBody != null)
            {
                return Mime.HtmlBody;
            }
            return "<html><body><pre>" + WebUtility.HtmlEncode(Mime.TextBody ?? "") + "</pre></body></html>";
        }

        // The leaves of the MIME tree: body texts, inline resources of a multipart/related, attachments.
        internal MimeParts Parts()
        {
            MimeParts parts = new MimeParts();
            parts.Walk(Mime.Body, false);
            return parts;
        }

        internal class MimeParts
        {
            public readonly List<TextPart> Texts = new List<TextPart>();
            public readonly List<MimePart> Resources = new List<MimePart>();
            public readonly List<MimeEntity> Attachments = new List<MimeEntity>();

            public void Walk(MimeEntity entity, bool resource)
            {
                Multipart multipart = entity as Multipart;
                if (multipart != null)
                {
                    MultipartRelated related = multipart as MultipartRelated;
                    foreach (MimeEntity child in multipart)
                    {
                        Walk(child, related != null && child != related.Root);
                    }
                }
                else if (resource && entity is MimePart)
                {
                    Resources.Add((MimePart)entity);
                }
                else if (entity is TextPart && !entity.IsAttachment)
                {
                    Texts.Add((TextPart)entity);
                }
                else if (entity != null)
                {
                    Attachments.Add(entity);
                }
            }
        }
    }
}
