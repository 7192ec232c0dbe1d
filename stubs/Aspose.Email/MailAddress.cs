// Stands in for Aspose.Email's MailAddress and MailAddressCollection. Hands on to MimeKit's mailbox addresses.
using System.Collections.Generic;
using System.Linq;
using MimeKit;

namespace Aspose.Email
{
    public class MailAddress
    {
        private readonly MailboxAddress mailbox;

        internal MailAddress(MailboxAddress mailbox)
        {
            this.mailbox = mailbox;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(mailbox.Name) || mailbox.Name == mailbox.Address ? mailbox.Address : mailbox.Name + " <" + mailbox.Address + ">";
        }
    }

    public class MailAddressCollection : List<MailAddress>
    {
        internal MailAddressCollection(InternetAddressList addresses)
            : base(addresses.Mailboxes.Select(mailbox => new MailAddress(mailbox)))
        {
        }

        public override string ToString()
        {
            return string.Join(", ", this);
        }
    }
}
