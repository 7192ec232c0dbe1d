// Stands in for Aspose.Email's Attachment and LinkedResource and their collections. Hands on to MimeKit:
// an attachment or inline resource is a MIME part; saving writes its decoded content.
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace Aspose.Email
{
    public class Attachment
    {
        private readonly MimeEntity entity;

        internal Attachment(MimeEntity entity)
        {
            this.entity = entity;
        }

        public string Name
        {
            get { return NameOf(entity); }
        }

        public void Save(string path)
        {
            SaveEntity(entity, path);
        }

        internal static string NameOf(MimeEntity entity)
        {
            return entity.ContentDisposition?.FileName ?? entity.ContentType.Name;
        }

        internal static void SaveEntity(MimeEntity entity, string path)
        {
            MessagePart message = entity as MessagePart;
            if (message != null)
            {
                message.Message.WriteTo(path);
                return;
            }
            using (FileStream file = File.Create(path))
            {
                ((MimePart)entity).Content.DecodeTo(file);
            }
        }
    }

    public class AttachmentCollection : List<Attachment>
    {
    }

    public class LinkedResource
    {
        private readonly MimePart part;

        internal LinkedResource(MimePart part)
        {
            this.part = part;
            ContentType = new System.Net.Mime.ContentType(part.ContentType.MimeType) { Name = part.FileName ?? part.ContentId };
        }

        public System.Net.Mime.ContentType ContentType { get; }

        public void Save(string path)
        {
            Attachment.SaveEntity(part, path);
        }
    }

    public class LinkedResourceCollection : List<LinkedResource>
    {
    }
}
