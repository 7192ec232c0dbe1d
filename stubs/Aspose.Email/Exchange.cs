// Stands in for Aspose.Email.Clients.Exchange and .WebService (an Exchange / Office 365 server over EWS).
// Plain stand-in: the server's mailboxes are local folders, one per user, under the folder named by the
// environment variable EWS_MAILBOX_ROOT (default: ews-mailboxes in the temp folder); created folders are
// directories and appended messages are .eml files.
using System;
using System.IO;
using System.Net;

namespace Aspose.Email.Clients.Exchange
{
    public class ExchangeFolderInfo
    {
        public string Uri { get; set; }
    }

    /// <summary>
    /// Only RootUri here; Aspose.Email's ExchangeMailboxInfo also gives the URIs of standard
    /// folders, such as InboxUri.
    /// </summary>
    public class ExchangeMailboxInfo
    {
        public string RootUri { get; set; }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    /// <summary>
    /// Not IDisposable here, unlike Aspose.Email's IEWSClient, so wrapping a client in using does
    /// not compile against this stub.
    /// </summary>
    public interface IEWSClient
    {
        bool UseSlashAsFolderSeparator { get; set; }

        ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress);

        ExchangeFolderInfo CreateFolder(string parentUri, string folderName);

        string AppendMessage(string folderUri, MailMessage message);
    }

    public static class EWSClient
    {
        public static IEWSClient GetEWSClient(string mailboxUri, NetworkCredential credentials)
        {
            // The password is never checked here, whereas a real EWS server rejects wrong
            // credentials.
            if (!Uri.IsWellFormedUriString(mailboxUri, UriKind.Absolute) || string.IsNullOrEmpty(credentials.UserName))
            {
                throw new ArgumentException("An EWS address and a user name are needed.");
            }
            string root = Environment.GetEnvironmentVariable("EWS_MAILBOX_ROOT");
            return new LocalMailboxClient(string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "ews-mailboxes") : root);
        }
    }

    internal class LocalMailboxClient : IEWSClient
    {
        private readonly string root;

        internal LocalMailboxClient(string root)
        {
            this.root = root;
        }

        public bool UseSlashAsFolderSeparator { get; set; }

        public ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress)
        {
            return new ExchangeMailboxInfo { RootUri = Directory.CreateDirectory(Path.Combine(root, mailboxAddress)).FullName };
        }

        public ExchangeFolderInfo CreateFolder(string parentUri, string folderName)
        {
            if (!Directory.Exists(parentUri))
            {
                throw new DirectoryNotFoundException("No such folder: " + parentUri);
            }
            string path = parentUri;
            char separator = UseSlashAsFolderSeparator ? '/' : '\\';
            foreach (string part in folderName.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                path = Path.Combine(path, part);
            }
            return new ExchangeFolderInfo { Uri = Directory.CreateDirectory(path).FullName };
        }

        public string AppendMessage(string folderUri, MailMessage message)
        {
            if (!Directory.Exists(folderUri))
            {
                throw new DirectoryNotFoundException("No such folder: " + folderUri);
            }
            int number = Directory.GetFiles(folderUri, "*.eml").Length + 1;
            while (File.Exists(Path.Combine(folderUri, number + ".eml")))
            {
                number++;
            }
            string path = Path.Combine(folderUri, number + ".eml");
            message.Save(path, SaveOptions.DefaultEml);
            return path;
        }
    }
}
