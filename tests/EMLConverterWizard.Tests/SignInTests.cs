/*
 * Signs in to the test account through the window and checks the folder tree the scan builds, with
 * its ticking and stop behaviour. It also migrates ticked folders into the backup accounts and
 * reads the result back with Mailbox. The migration tests empty the target account first, so the
 * folder counts come from the current export only. Warnings are compared against the decoded
 * resource strings that Harness.Text returns for each offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EMLConverterWizard.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SignsInAndListsTheFoldersWithTheirCounts()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("owner@example.com", "ownerpass");
                Assert.Equal(2, h.Field<int>("currentMode"));
                // The label is compared with resource string 10608 and not with literal text.
                Assert.Equal(Harness.Text(10608), h.Field<Label>("attachmentLabel").Text);
                Assert.Equal("imap.secureserver.net", h.Field<string>("host"));
                h.Click("nextButton");
                Assert.True(h.WaitFor(() => h.Folder("Archive") != null && h.Field<Button>("nextButton").Enabled, 60));
                Assert.Equal(3, h.Field<int>("currentMode"));
                Assert.True(h.Field<TreeView>("folderTree").Visible);
                // Only the name before the colon is looked up; apart from Archive on the next
                // line, the counts in these strings are not checked.
                foreach (string folder in new[] { "INBOX: 5", "Sent: 3", "Drafts: 2", "Archive: 28", "Projects: 3", "2024: 2" })
                    Assert.NotNull(h.Folder(folder.Split(':')[0]));
                Assert.StartsWith("Archive: 28", h.Folder("Archive").Text);
                // Nesting follows the server's folders: the node for 2024 is a child of Projects.
                Assert.Equal(h.Folder("Projects"), h.Folder("2024").Parent);
            }
        }

        [Fact]
        public void WrongPasswordTriesEveryHostWarnsAndReturnsToTheFirstScreenForAnotherTry()
        {
            string log = "/var/lib/mailserver-stub/dovecot.log";
            // Counting the log's lines first means only the lines written during this test are
            // searched afterwards.
            int lines = File.ReadAllLines(log).Length;
            using (Harness h = new Harness())
            {
                h.SignIn("owner@example.com", "wrong");
                Assert.True(h.WaitForMessage("Invalid[Username/Password]", 10));
                Assert.Equal(1, h.Field<int>("currentMode"));
                Assert.True(h.Field<TextBox>("sourceTextBox").Enabled);
                Assert.False(h.Field<bool>("blSuccessAuth"));
                IEnumerable<string> mismatches = File.ReadAllLines(log).Skip(lines).Where(l => l.Contains("Password mismatch"));
                // The text from ",<" onward differs from one login to the next, so three distinct
                // values mean three separate failed logins, one per host tried.
                Assert.Equal(3, mismatches.Select(l => l.Substring(l.IndexOf(",<"))).Distinct().Count());
                // Back on screen 1 (currentMode 1), the correct password now signs in from the
                // same window.
                h.SignIn("owner@example.com", "ownerpass");
                Assert.Equal(2, h.Field<int>("currentMode"));
            }
        }

        [Fact]
        public void TickingAParentTicksItsChildren()
        {
            using (Harness h = new Harness())
            {
                h.ScanFolders();
                h.Folder("Projects").Checked = true;
                Assert.True(h.Folder("2024").Checked);
                // Unticking the parent clears its children as well.
                h.Folder("Projects").Checked = false;
                Assert.False(h.Folder("2024").Checked);
            }
        }

        [Fact]
        public void TheStopButtonStopsTheFolderScan()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("owner@example.com", "ownerpass");
                // PerformClick is used without pumping, so the scan is still running when the stop
                // button is looked up.
                h.Field<Button>("nextButton").PerformClick();
                Assert.True(h.Field<Button>("clearLogButton").Visible);
                h.Field<Button>("clearLogButton").PerformClick();
                Assert.True(h.WaitFor(() => !h.Field<System.ComponentModel.BackgroundWorker>("searchWorker").IsBusy, 60));
                Harness.Pump(300);
                // The question about sub folders was asked before the stop took effect.
                Assert.Contains("Do you also want to see sub folders?", h.Messages);
                // Archive never reaches the tree, because the scan stopped before adding it.
                Assert.Null(h.Folder("Archive"));
            }
        }

        [Theory]
        [InlineData(16, "backup", "backup@gmail.com")]
        [InlineData(17, "backup@gmail.com", "backup@gmail.com")]
        [InlineData(19, "backup", "backup@yahoo.com")]
        public void MigratesTheTickedFoldersIntoTheMailProvider(int option, string user, string account)
        {
            Mailbox.Empty(account);
            List<string> messages = Harness.Export(option, null, h => Type(h, user, null), "INBOX", "Projects");
            Assert.Contains(messages, m => m.StartsWith("Backup successfully"));
            Dictionary<string, int> folders = Mailbox.Folders(account);
            Assert.Equal(5, folders.Single(f => f.Key.EndsWith("/owner@example.com/Root/INBOX")).Value);
            Assert.Equal(3, folders.Single(f => f.Key.EndsWith("/owner@example.com/Root/Projects")).Value);
            Assert.Equal(2, folders.Single(f => f.Key.EndsWith("/owner@example.com/Root/Projects/2024")).Value);
        }

        [Fact]
        public void MigratesIntoTheOutlookComLikeMailboxWithFlattenedFolderNames()
        {
            Mailbox.Empty("backup@outlook.com");
            Harness.Export(20, null, h => Type(h, "backup", null), "2024");
            Dictionary<string, int> folders = Mailbox.Folders("backup@outlook.com");
            // Only 2024 is ticked, so one folder besides INBOX arrives, holding its two messages
            // and with no '/' in its name.
            Assert.Equal(2, folders.Single(f => f.Key != "INBOX").Value);
            Assert.DoesNotContain('/', folders.Single(f => f.Key != "INBOX").Key);
        }

        [Fact]
        public void MigratesIntoAnyImapServerByHostAndPort()
        {
            Mailbox.Empty("backup@example.org");
            Harness.Export(21, null, h =>
            {
                // The port field already reads 993 before anything is typed.
                Assert.Equal("993", h.Field<TextBox>("imapPortTextBox").Text);
                Type(h, "backup@example.org", "mail.example.org");
            }, "Sent");
            Assert.Equal(3, Mailbox.Folders("backup@example.org").Single(f => f.Key.EndsWith("/Root/Sent")).Value);
        }

        /// <summary>
        /// For each target option from 15 to 21, an address with no password brings that option's
        /// own warning. Next keeps its resource caption 13333, so no export was started.
        /// </summary>
        [Theory]
        [InlineData(15, 13348)]
        [InlineData(16, 13819)]
        [InlineData(17, 13914)]
        [InlineData(18, 13453)]
        [InlineData(19, 14013)]
        [InlineData(20, 14108)]
        [InlineData(21, 14213)]
        public void EachTargetWarnsOfAnEmptyAddressOrPassword(int option, int message)
        {
            using (Harness h = new Harness())
            {
                h.ScanFolders();
                h.Choose(option, "INBOX");
                h.Field<TextBox>("targetUserTextBox").Text = "backup@example.org";
                h.Run();
                Assert.Contains(Harness.Text(message), h.Messages);
                Assert.Equal(Harness.Text(13333), h.Field<Button>("nextButton").Text);
            }
        }

        [Fact]
        public void AnyImapServerWarnsOfAnEmptyHost()
        {
            // With an address and a password typed but an empty host, option 21 shows warning
            // 14506.
            Assert.Contains(Harness.Text(14506), Harness.Export(21, null, h => Type(h, "backup@example.org", ""), "INBOX"));
        }

        // Types the target account as a user does: address, password and, for any IMAP server, the host.
        static void Type(Harness h, string user, string host)
        {
            h.Field<TextBox>("targetUserTextBox").Text = user;
            // The password always matches the one Mailbox.Open uses for accounts that do not start
            // with "owner".
            h.Field<TextBox>("passwordTextBox").Text = "backuppass";
            if (host != null)
                h.Field<TextBox>("imapHostTextBox").Text = host;
        }
    }
}
