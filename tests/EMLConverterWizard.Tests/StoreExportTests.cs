/*
 * Drives whole exports through Harness.Export, giving a saving option number, a target path or an
 * account-typing callback, and the folder names to tick, then inspects what was written to disk.
 * Option 0 output is opened as a zip archive and checked for per-folder .msg entries and a
 * store.txt listing. Option 12 output is read as a directory tree of text documents, and option 13
 * output as loose .eml files. Options 15 and 18 go through ExportToExchange, which points the
 * EWS_MAILBOX_ROOT environment variable at a test folder for the call and restores it afterwards.
 * The last two tests plant files where folders must go, to check that failures come back as
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace EMLConverterWizard.Tests
{
    // Issue 6: saving options 0 PST, 12 Lotus Notes, 13 Zimbra, 15 Office 365 and 18 Exchange.
    public class StoreExportTests
    {
        [Fact]
        public void PstHoldsTheTickedFoldersWithTheirMessages()
        {
            Harness.InNewFolder(dir =>
            {
                // Drafts and 2024 are ticked. The expected entries put 2024 under Projects, so the
                // parent path is kept even though only the child was ticked.
                Harness.Export(0, dir + "/backup.pst", null, "Drafts", "2024");
                using (ZipArchive pst = new ZipArchive(File.OpenRead(dir + "/backup.pst")))
                {
                    string[] subjects = { "Draft: budget", "Draft: offsite", "Milestone 1", "Milestone 2" };
                    // Sorting by full name makes the order match both the expected path list and
                    // the subjects array, which is indexed by the same i.
                    ZipArchiveEntry[] messages = pst.Entries.Where(e => e.Name.EndsWith(".msg")).OrderBy(e => e.FullName).ToArray();
                    Assert.Equal(new[] { "Root/Drafts/1.msg", "Root/Drafts/2.msg", "Root/Projects/2024/1.msg", "Root/Projects/2024/2.msg" },
                        messages.Select(e => e.FullName));
                    for (int i = 0; i < messages.Length; i++)
                    {
                        byte[] msg = Read(messages[i]);
                        // Every message must begin with this fixed eight-byte header.
                        Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }, msg.Take(8));
                        // The subject is searched for in text decoded as UTF-16, so a subject
                        // stored in another encoding would not be found.
                        Assert.Contains(subjects[i], Encoding.Unicode.GetString(msg));
                    }
                    // Ordinary folder names get plain folders, none of the predefined classes (IPF.*).
                    string store = Encoding.UTF8.GetString(Read(pst.GetEntry("store.txt")));
                    // Projects was not ticked but must still be listed, with nothing between its
                    // tab and the newline.
                    Assert.Contains("Root/Projects\t\n", store);
                    Assert.DoesNotContain("IPF.", store);
                }
            });
        }

        [Fact]
        public void LotusNotesDatabaseHoldsOneDocumentPerMessageUnderItsFolder()
        {
            Harness.InNewFolder(dir =>
            {
                // Only Sent is ticked, and its three messages become the documents 1.txt to 3.txt.
                Harness.Export(12, dir + "/backup.nsf", null, "Sent");
                string database = dir + "/backup.nsf/";
                // The top of the database directory holds only database.txt, and everything else
                // lies under Root.
                Assert.Equal(new[] { "database.txt" }, Directory.GetFiles(database).Select(Path.GetFileName));
                string[] documents = Directory.GetFiles(database + "Root/Sent", "*.txt").OrderBy(f => f).ToArray();
                // The ordinal sort of file names gives 1, 2, 3 here; with ten or more documents,
                // 10.txt would sort before 2.txt and break this order.
                Assert.Equal(new[] { "Re: Quarterly report", "Agenda", "Re: Invoice 42" },
                    documents.Select(d => Regex.Match(File.ReadAllText(d), "^Subject: (.*)$", RegexOptions.Multiline).Groups[1].Value));
                Assert.All(documents, d => Assert.StartsWith("Form: Memo\n", File.ReadAllText(d)));
                // The third message's attachment is written beside it in a 3.files folder, keeping
                // its file name and its content.
                Assert.Equal("Re: Invoice 42\nline 2 of the attached file 8\n", File.ReadAllText(database + "Root/Sent/3.files/notes-8.txt"));
            });
        }

        [Fact]
        public void ZimbraKeepsTheEmlFilesUnderItsFolderAndWritesNoArchiveWhileLocked()
        {
            Harness.InNewFolder(dir =>
            {
                // The target is dir itself, and the output appears under dir/Zimbra.
                Harness.Export(13, dir, null, "Drafts");
                // Every file written: the EML files and no .tgz.
                string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
                // Each file name comes from the subject, with the colon turned into an underscore
                // ("Draft: budget" becomes "Draft_ budget"), followed by the message date. The
                // expected suffixes use / as the separator.
                Assert.Equal(new[] { "/Zimbra/Root/Drafts/Draft_ budget_10-12-2024.eml", "/Zimbra/Root/Drafts/Draft_ offsite_11-12-2024.eml" },
                    files.Select(f => f.Substring(dir.Length)));
                Assert.Contains("\nSubject: Draft: budget\n", File.ReadAllText(files[0]));
                Assert.Contains("\nSubject: Draft: offsite\n", File.ReadAllText(files[1]));
            });
        }

        [Theory]
        [InlineData(15)]
        [InlineData(18)]
        public void Office365AndExchangeGetTheDatedFolderTheTickedFoldersAndTheirMessages(int option)
        {
            Harness.InNewFolder(dir =>
            {
                // The time is taken before the export so the minute-precision folder name can be
                // bounded. If start is 10:15:40, the folder parses as 10:15:00, which is earlier
                // than start but inside the one-minute allowance.
                DateTime start = DateTime.Now;
                ExportToExchange(dir, option, "Drafts", "Sent");
                // Single() fails if the export made no dated folder or more than one.
                string dated = Directory.GetDirectories(dir + "/backup@example.org").Single();
                DateTime made = DateTime.ParseExact(Path.GetFileName(dated), "dd-MM-yyyy HH-mm", CultureInfo.InvariantCulture);
                Assert.InRange(made, start.AddMinutes(-1), DateTime.Now);
                // Messages go under the dated folder, then the source address, then Root, and each
                // folder numbers its files from 1.
                string account = dated + "/owner@example.com/Root/";
                string[] messages = Directory.GetFiles(account, "*", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
                Assert.Equal(new[] { "Drafts/1.eml", "Drafts/2.eml", "Sent/1.eml", "Sent/2.eml", "Sent/3.eml" }, messages.Select(f => f.Substring(account.Length)));
                Assert.Equal(new[] { "Draft: budget", "Draft: offsite", "Re: Quarterly report", "Agenda", "Re: Invoice 42" },
                    messages.Select(m => Regex.Match(File.ReadAllText(m), "^Subject: (.*)$", RegexOptions.Multiline).Groups[1].Value));
            });
        }

        [Fact]
        public void AFolderTheMailboxCannotCreateIsReportedAndTheOthersAreSaved()
        {
            Harness.InNewFolder(dir =>
            {
                // A file where the Drafts folder goes, under the dated folders of this minute and the next two.
                for (int minute = 0; minute < 3; minute++)
                {
                    // The test covers this minute and the next two, so an export that starts after
                    // a minute boundary still meets a blocked Drafts path.
                    string root = Path.Combine(dir, "backup@example.org", DateTime.Now.AddMinutes(minute).ToString("dd-MM-yyyy HH-mm"), "owner@example.com", "Root");
                    Directory.CreateDirectory(root);
                    // A plain file named Drafts stops a Drafts directory from being created at
                    // that path.
                    File.WriteAllText(Path.Combine(root, "Drafts"), "");
                }
                // The report is the text of string 20600 followed by the folder path, joined with
                // a backslash.
                Assert.Contains(Harness.Text(20600) + "Root\\Drafts", ExportToExchange(dir, 18, "Drafts", "Sent"));
                string[] saved = Directory.GetFiles(dir, "*.eml", SearchOption.AllDirectories);
                // Only Sent's three messages are saved, so the failure in Drafts does not stop the
                // other folder.
                Assert.Equal(3, saved.Length);
                Assert.All(saved, f => Assert.EndsWith("/Root/Sent", Path.GetDirectoryName(f)));
            });
        }

        [Fact]
        public void AMailboxThatCannotBeLookedUpIsReportedAndNothingIsExported()
        {
            Harness.InNewFolder(dir =>
            {
                string root = Path.Combine(dir, "mailboxes");
                // A file at the path given as the mailbox root makes the lookup fail. The export
                // must then return just string 13655 and nothing else.
                File.WriteAllText(root, "");
                Assert.Equal(new[] { Harness.Text(13655) }, ExportToExchange(root, 15, "Drafts"));
            });
        }

        // Exports the ticked folders into the stand-in Exchange server whose mailboxes are under root; gives the messages shown.
        static List<string> ExportToExchange(string root, int option, params string[] folders)
        {
            // The previous value is kept so the finally block can put it back even if the export
            // throws. If it was null, setting null removes the variable again.
            string before = Environment.GetEnvironmentVariable("EWS_MAILBOX_ROOT");
            Environment.SetEnvironmentVariable("EWS_MAILBOX_ROOT", root);
            try
            {
                // No target path is passed. TypeAccount fills in the account fields on the form
                // instead.
                return Harness.Export(option, null, TypeAccount, folders);
            }
            finally
            {
                Environment.SetEnvironmentVariable("EWS_MAILBOX_ROOT", before);
            }
        }

        // Types the address and password of the target mailbox (Office 365, Exchange).
        static void TypeAccount(Harness h)
        {
            h.Field<TextBox>("targetUserTextBox").Text = "backup@example.org";
            h.Field<TextBox>("passwordTextBox").Text = "backuppass";
        }

        static byte[] Read(ZipArchiveEntry entry)
        {
            using (MemoryStream bytes = new MemoryStream())
            using (Stream stream = entry.Open())
            {
                // The whole entry is copied into memory so callers can index into it and decode
                // it.
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }
}
