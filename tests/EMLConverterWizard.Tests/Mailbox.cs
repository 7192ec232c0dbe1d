/*
 * Connects to the IMAP server as one of the test accounts, then either counts the messages in each
 * selectable folder or deletes every folder except INBOX. Migration tests use it to start from an
 * empty account and then check what arrived there.
 */
using System.Collections.Generic;
using MailKit;
using MailKit.Net.Imap;

namespace EMLConverterWizard.Tests
{
    // Reads and empties the accounts of the local mail server (stubs/mailserver.sh) with MailKit.
    static class Mailbox
    {
        static ImapClient Open(string user)
        {
            ImapClient client = new ImapClient();
            client.Connect("imap.gmail.com", 993, true);
            client.Authenticate(user, user.StartsWith("owner") ? "ownerpass" : "backuppass");
            return client;
        }

        // Every folder of the account with its message count.
        public static Dictionary<string, int> Folders(string user)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            using (ImapClient client = Open(user))
            {
                foreach (IMailFolder folder in client.GetFolders(client.PersonalNamespaces[0]))
                {
                    // Folders flagged NoSelect cannot be opened for a status, so they are left out
                    // of the counts.
                    if ((folder.Attributes & FolderAttributes.NoSelect) != 0)
                        continue;
                    folder.Status(StatusItems.Count);
                    counts[folder.FullName] = folder.Count;
                }
                client.Disconnect(true);
            }
            return counts;
        }

        // Deletes every folder but INBOX.
        public static void Empty(string user)
        {
            using (ImapClient client = Open(user))
            {
                List<IMailFolder> folders = new List<IMailFolder>(client.GetFolders(client.PersonalNamespaces[0]));
                // Reversing the listed order reaches a subfolder listed after its parent before
                // that parent is deleted.
                folders.Reverse();
                foreach (IMailFolder folder in folders)
                    if (folder.FullName != "INBOX")
                        folder.Delete();
                client.Disconnect(true);
            }
        }
    }
}
