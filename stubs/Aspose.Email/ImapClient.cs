// Stands in for Aspose.Email.Clients (SecurityOptions) and Aspose.Email.Clients.Imap (ImapClient and its
// folder, message and page infos). Hands on to MailKit's ImapClient: it connects and signs in on first use.
using System;
using System.Collections.Generic;
using System.Linq;
using MailKit;
using MailKit.Security;

namespace Aspose.Email.Clients
{
    public enum SecurityOptions
    {
        Auto = SecureSocketOptions.Auto
    }
}

namespace Aspose.Email.Clients.Imap
{
    public class ImapClient : IDisposable
    {
        private readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();
        private readonly string host;
        private readonly int port;
        private readonly string username;
        private readonly string password;
        private IMailFolder selected;

        public ImapClient(string host, int port, string username, string password)
        {
            this.host = host;
            this.port = port;
            this.username = username;
            this.password = password;
        }

        public int Timeout { get; set; } = 100000;

        public int ConnectionTimeout { get; set; } = 100000;

        public SecurityOptions SecurityOptions { get; set; } = SecurityOptions.Auto;

        private MailKit.Net.Imap.ImapClient Session
        {
            get
            {
                if (!client.IsConnected)
                {
                    client.Timeout = ConnectionTimeout;
                    client.Connect(host, port, (SecureSocketOptions)SecurityOptions);
                }
                client.Timeout = Timeout;
                if (!client.IsAuthenticated)
                {
                    client.Authenticate(username, password);
                }
                return client;
            }
        }

        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            IMailFolder folder = Session.GetFolder(folderName);
            if (!folder.IsOpen)
            {
                folder.Status(StatusItems.Count);
            }
            return new ImapFolderInfo(folder);
        }

        public ImapFolderInfoCollection ListFolders(bool recursive)
        {
            return Folders("", recursive);
        }

        // The sub-folders of parent (empty when it has none or does not exist).
        public ImapFolderInfoCollection ListFolders(string parent, bool recursive)
        {
            return Folders(parent + Session.PersonalNamespaces[0].DirectorySeparator, recursive);
        }

        private ImapFolderInfoCollection Folders(string prefix, bool recursive)
        {
            ImapFolderInfoCollection infos = new ImapFolderInfoCollection();
            foreach (IMailFolder folder in Session.GetFolders(Session.PersonalNamespaces[0], StatusItems.Count, false))
            {
                string rest = folder.FullName.StartsWith(prefix, StringComparison.Ordinal) ? folder.FullName.Substring(prefix.Length) : "";
                if (rest.Length > 0 && (recursive || rest.IndexOf(folder.DirectorySeparator) < 0))
                {
                    infos.Add(new ImapFolderInfo(folder));
                }
            }
            return infos;
        }

        public bool ExistFolder(string folderName)
        {
            MailKit.Net.Imap.ImapClient session = Session;
            try
            {
                session.GetFolder(folderName);
                return true;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        // Creates the folder and any missing parent.
        public void CreateFolder(string folderName)
        {
            FolderNamespace personal = Session.PersonalNamespaces[0];
            IMailFolder folder = Session.GetFolder(personal);
            foreach (string name in folderName.Split(new[] { personal.DirectorySeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    folder = folder.GetSubfolder(name);
                }
                catch (FolderNotFoundException)
                {
                    folder = folder.Create(name, true);
                }
            }
        }

        public void SelectFolder(string folderName)
        {
            selected = Session.GetFolder(folderName);
            selected.Open(FolderAccess.ReadOnly);
        }

        public ImapPageInfo ListMessagesByPage(int pageSize)
        {
            return Page(0, pageSize);
        }

        public ImapPageInfo ListMessagesByPage(ImapPageSettings page)
        {
            return Page(page.Start, page.Size);
        }

        private ImapPageInfo Page(int start, int size)
        {
            int end = Math.Min(start + size, selected.Count) - 1;
            ImapMessageInfoCollection items = new ImapMessageInfoCollection();
            if (end >= start)
            {
                MessageSummaryItems wanted = MessageSummaryItems.UniqueId | MessageSummaryItems.Envelope | MessageSummaryItems.InternalDate;
                items.AddRange(selected.Fetch(start, end, wanted).OrderBy(summary => summary.Index).Select(summary => new ImapMessageInfo(summary)));
            }
            return new ImapPageInfo(items, end + 1 < selected.Count ? new ImapPageSettings(end + 1, size) : null);
        }

        public MailMessage FetchMessage(string uniqueId)
        {
            return new MailMessage(selected.GetMessage(UniqueId.Parse(uniqueId)));
        }

        public void AppendMessage(string folderName, MailMessage message)
        {
            // This stub returns nothing, unlike Aspose.Email, whose AppendMessage returns the new
            // message's unique id.
            AppendRequest request = new AppendRequest(message.Mime, MessageFlags.None);
            if (message.Mime.Date != DateTimeOffset.MinValue)
            {
                request.InternalDate = message.Mime.Date;
            }
            Session.GetFolder(folderName).Append(request);
        }

        public void Dispose()
        {
            if (client.IsConnected)
            {
                client.Disconnect(true);
            }
            client.Dispose();
        }
    }

    public class ImapFolderInfo
    {
        internal ImapFolderInfo(IMailFolder folder)
        {
            Name = folder.FullName;
            TotalMessageCount = folder.Count;
        }

        public string Name { get; }

        public int TotalMessageCount { get; }
    }

    public class ImapFolderInfoCollection : List<ImapFolderInfo>
    {
    }

    public class ImapMessageInfo
    {
        internal ImapMessageInfo(IMessageSummary summary)
        {
            Subject = summary.Envelope.Subject ?? "";
            From = new MailAddressCollection(summary.Envelope.From);
            To = new MailAddressCollection(summary.Envelope.To);
            InternalDate = summary.InternalDate.HasValue ? summary.InternalDate.Value.LocalDateTime : DateTime.MinValue;
            UniqueId = summary.UniqueId.ToString();
        }

        public string Subject { get; }

        public MailAddressCollection From { get; }

        public MailAddressCollection To { get; }

        public DateTime InternalDate { get; }

        public string UniqueId { get; }
    }

    public class ImapMessageInfoCollection : List<ImapMessageInfo>
    {
    }

    // Where the next page of ListMessagesByPage starts.
    public class ImapPageSettings
    {
        internal ImapPageSettings(int start, int size)
        {
            Start = start;
            Size = size;
        }

        internal int Start { get; }

        internal int Size { get; }
    }

    public class ImapPageInfo
    {
        internal ImapPageInfo(ImapMessageInfoCollection items, ImapPageSettings nextPage)
        {
            Items = items;
            NextPage = nextPage;
        }

        public ImapMessageInfoCollection Items { get; }

        public ImapPageSettings NextPage { get; }
    }
}
