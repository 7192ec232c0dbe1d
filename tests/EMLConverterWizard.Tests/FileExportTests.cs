/*
 * Exports mailbox folders of the test account through the window, using Harness.Export or a
 * Harness driven step by step, then checks the written files by name and by content. MimeKit reads
 * EML, EMLX and MHT files directly. MsgKit first turns MSG files into EML, and a MimeParser splits
 * MBOX files into their messages. Each test works in a fresh temporary folder from
 * Harness.InNewFolder. The profile tests also point XDG_CONFIG_HOME at such a folder, so the
 * lookup sees only what the test creates. Expected names follow the folders' contents, e.g. INBOX
 * with five messages, Drafts with two and Archive with twenty-eight.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace EMLConverterWizard.Tests
{
    // Saving options that write files (MSG, EML, EMLX, Windows Live Mail, MBOX, HTML, MHT, Thunderbird), the naming
    // patterns, the advanced filters, the demo limit and the Stop button, run from the window against the local server.
    public class FileExportTests
    {
        /// <summary>
        /// Only the start of the summary box is fixed; tests search the joined messages with
        /// Contains, so the count that follows it never matters. A stopped export reports
        /// "[Primary] " instead, which this text does not match.
        /// </summary>
        const string Done = "Number of files converted from [Primary + Sub Directory]";

        /// <summary>
        /// Directory.GetFiles lists files only, so directories placed in an output folder never
        /// show up here. The ordinal sort lets expected arrays be written in one fixed order, with
        /// uppercase sorting before lowercase.
        /// </summary>
        static string[] Names(string folder)
        {
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Only a lowercase ".msg" ending takes the MsgKit path; any other name, ".MSG" included,
        /// goes straight to MimeKit.
        /// </summary>
        static MimeMessage Load(string path)
        {
            if (!path.EndsWith(".msg"))
                return MimeMessage.Load(path);
            MemoryStream eml = new MemoryStream();
            using (FileStream msg = File.OpenRead(path))
                MsgKit.Converter.ConvertMsgToEml(msg, eml);
            // The conversion leaves the stream at its end; without rewinding, MimeMessage.Load
            // would start reading from there.
            eml.Position = 0;
            return MimeMessage.Load(eml);
        }

        /// <summary>
        /// Parses messages one after another until the stream is used up, so the list keeps the
        /// order they were written in the mbox file.
        /// </summary>
        static List<MimeMessage> Mbox(string path)
        {
            List<MimeMessage> messages = new List<MimeMessage>();
            using (FileStream stream = File.OpenRead(path))
            {
                MimeParser parser = new MimeParser(stream, MimeFormat.Mbox);
                while (!parser.IsEndOfStream)
                    messages.Add(parser.ParseMessage());
            }
            return messages;
        }

        /// <summary>
        /// Each row pairs a saving option with the extension its files must carry; options 2 and 11
        /// both expect ".eml". Names use the default subject_d-M-yyyy pattern without zero padding,
        /// e.g. "Project kickoff_6-5-2024" for 6 May 2024.
        /// </summary>
        [Theory]
        [InlineData(1, ".msg")]
        [InlineData(2, ".eml")]
        [InlineData(3, ".emlx")]
        [InlineData(11, ".eml")]
        [InlineData(7, ".mht")]
        public void WritesOneMessageFilePerMessageInEachFoldersSubFolder(int option, string extension)
        {
            Harness.InNewFolder(destination =>
            {
                // Only Projects is ticked, but ticking a parent ticks its children, so 2024 is
                // exported too, into Root/Projects/2024 under the destination.
                Assert.Contains(Done, string.Join("|", Harness.Export(option, destination, null, "Projects")));
                string projects = Path.Combine(destination, "Root", "Projects"), milestones = Path.Combine(projects, "2024");
                Assert.Equal(new[] { "Design review_14-6-2024", "Estimate_22-7-2024", "Project kickoff_6-5-2024" }.Select(n => n + extension), Names(projects));
                Assert.Equal(new[] { "Milestone 1_1-8-2024" + extension, "Milestone 2_9-9-2024" + extension }, Names(milestones));
                foreach (string file in Directory.GetFiles(projects).Concat(Directory.GetFiles(milestones)))
                {
                    MimeMessage message = Load(file);
                    // The expected value comes first, so this checks that the file name begins
                    // with the subject read back from the file.
                    Assert.StartsWith(message.Subject, Path.GetFileName(file));
                    // HtmlBody is null for a text-only message, so the text body is searched
                    // instead.
                    Assert.Contains(message.Subject, message.HtmlBody ?? message.TextBody);
                }
                // Milestone 1 must keep a PNG part after conversion, whether it was written inline
                // or as an attachment.
                Assert.Contains(Load(Path.Combine(milestones, "Milestone 1_1-8-2024" + extension)).BodyParts, part => part.ContentType.MimeType == "image/png");
                // The MHT files are not checked for the attachment's file name; every other
                // extension must carry exactly one attachment, named notes-41.txt.
                if (extension != ".mht")
                    Assert.Equal("notes-41.txt", Load(Path.Combine(projects, "Estimate_22-7-2024" + extension)).Attachments.Single().ContentDisposition.FileName);
            });
        }

        /// <summary>
        /// The saving option 6 writes one .html page per message. Its header lines end in
        /// &lt;br&gt; and have angle brackets escaped, and the date appears as MM/dd/yyyy HH:mm:ss,
        /// e.g. 11/20/2024 08:47:00 for the page named 20-11-2024.
        /// </summary>
        [Fact]
        public void WritesHtmlPagesWithTheHeaderLinesAndAttachmentNames()
        {
            Harness.InNewFolder(destination =>
            {
                Assert.Contains(Done, string.Join("|", Harness.Export(6, destination, null, "INBOX")));
                string inbox = Path.Combine(destination, "Root", "INBOX");
                Assert.Equal(new[] { "Invoice 42_20-11-2024.html", "Lunch on Friday__9-12-2024.html", "Meeting notes_12-11-2024.html",
                    "Quarterly report_4-11-2024.html", "Team photo_2-12-2024.html" }, Names(inbox));
                string invoice = File.ReadAllText(Path.Combine(inbox, "Invoice 42_20-11-2024.html"));
                foreach (string line in new[] { "Date: 11/20/2024 08:47:00<br>", "From: Carol &lt;carol@example.org&gt;<br>",
                    "To: Owner &lt;owner@example.com&gt;<br>", "Subject: Invoice 42<br>", "Attachments: notes-3.txt;<br>", "the file is attached." })
                    Assert.Contains(line, invoice);
                string notes = File.ReadAllText(Path.Combine(inbox, "Meeting notes_12-11-2024.html"));
                Assert.Contains("Cc: Alice Smith &lt;alice@example.net&gt;<br>", notes);
                Assert.Contains("<h1>Meeting notes</h1>", notes);
                // A message without attachments gets no Attachments line at all.
                Assert.DoesNotContain("Attachments:", notes);
            });
        }

        /// <summary>
        /// Drafts and 2024 are ticked but not Projects; each folder becomes one file named after
        /// its last path part, e.g. Root/Projects/2024/2024.mbox, with the messages in this order.
        /// </summary>
        [Fact]
        public void WritesOneMboxFilePerFolder()
        {
            Harness.InNewFolder(destination =>
            {
                Assert.Contains(Done, string.Join("|", Harness.Export(4, destination, null, "Drafts", "2024")));
                Assert.Equal(new[] { "Draft: budget", "Draft: offsite" },
                    Mbox(Path.Combine(destination, "Root", "Drafts", "Drafts.mbox")).Select(m => m.Subject));
                Assert.Equal(new[] { "Milestone 1", "Milestone 2" },
                    Mbox(Path.Combine(destination, "Root", "Projects", "2024", "2024.mbox")).Select(m => m.Subject));
            });
        }

        // Runs the test with ApplicationData (XDG_CONFIG_HOME under Mono) in a fresh folder.
        static void WithApplicationData(Action<string> test)
        {
            // Tests share the process environment, and Harness turns parallel runs off. The
            // previous value is kept so the finally block can restore it, and if it was null,
            // setting null removes the variable again.
            string before = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Harness.InNewFolder(config =>
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                try
                {
                    test(config);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", before);
                }
            });
        }

        /// <summary>
        /// No destination is typed for option 14; the output goes to the Mail/Local Folders
        /// directory of the profile that ends in ".default". The single top-level file there must
        /// start with the checked prefix.
        /// </summary>
        [Fact]
        public void WritesThunderbirdMboxFilesIntoTheProfilesLocalFolders()
        {
            WithApplicationData(config =>
            {
                string profile = Path.Combine(config, "Thunderbird", "Profiles", "x1y2z3.default");
                string local = Path.Combine(profile, "Mail", "Local Folders");
                // Local Folders is created before the export, which writes into it.
                Directory.CreateDirectory(local);
                Assert.Contains(Done, string.Join("|", Harness.Export(14, null, null, "Drafts", "2024")));
                string top = Directory.GetFiles(local).Single();
                Assert.StartsWith("GoDaddy ", Path.GetFileName(top));
                // Every folder is an extensionless mbox file, and its subfolders live in a sibling
                // directory named after it plus ".sbd". For example, 2024 is found at
                // Root.sbd/Projects.sbd/2024.
                string root = Path.Combine(top + ".sbd", "Root.sbd");
                // Root is an empty mbox file next to Root.sbd, since it holds no messages of its
                // own.
                Assert.Equal(0, new FileInfo(Path.Combine(top + ".sbd", "Root")).Length);
                Assert.Equal(new[] { "Draft: budget", "Draft: offsite" }, Mbox(Path.Combine(root, "Drafts")).Select(m => m.Subject));
                Assert.Equal(new[] { "Milestone 1", "Milestone 2" }, Mbox(Path.Combine(root, "Projects.sbd", "2024")).Select(m => m.Subject));
            });
        }

        [Fact]
        public void ThunderbirdWithoutAProfileWarnsAndWritesNothing()
        {
            WithApplicationData(config =>
            {
                using (Harness h = new Harness())
                {
                    h.ScanFolders();
                    h.Choose(14, "Drafts");
                    // Choosing option 14 with no profile directory at all shows warning 2776.
                    Assert.Contains(Harness.Text(2776), h.Messages);
                    // A profile whose name ends in ".backup" is created; choosing the option again
                    // still brings warning 10370.
                    Directory.CreateDirectory(Path.Combine(config, "Thunderbird", "Profiles", "x1y2z3.backup"));
                    // Setting SelectedIndex to the value it already has raises no change event, so
                    // the combo box goes through option 2 to make option 14 be handled again.
                    h.Field<ComboBox>("savingOptionComboBox").SelectedIndex = 2;
                    h.Field<ComboBox>("savingOptionComboBox").SelectedIndex = 14;
                    Assert.Contains(Harness.Text(10370), h.Messages);
                    h.Run();
                    // A null exportThread shows that pressing Next after the warning started no
                    // export.
                    Assert.Null(h.Field<System.Threading.Thread>("exportThread"));
                }
                // Besides the Thunderbird directory made by the test, the export created nothing
                // else under the config folder.
                Assert.Equal(new[] { "Thunderbird" }, Directory.GetFileSystemEntries(config).Select(Path.GetFileName));
            });
        }

        [Theory]
        [InlineData(0, "Draft_ budget_10-12-2024", "Draft_ offsite_11-12-2024")]
        [InlineData(1, "Owner _owner@example.com__Draft_ budget_2024-12-10", "Owner _owner@example.com__Draft_ offsite_2024-12-11")]
        [InlineData(2, "Owner _owner@example.com__Draft_ budget_10-12-2024", "Owner _owner@example.com__Draft_ offsite_11-12-2024")]
        [InlineData(3, "10-12-2024_Owner _owner@example.com__Draft_ budget", "11-12-2024_Owner _owner@example.com__Draft_ offsite")]
        [InlineData(4, "2024-12-10 19_45_0_Owner _owner@example.com__Draft_ budget", "2024-12-11 7_30_0_Owner _owner@example.com__Draft_ offsite")]
        [InlineData(5, "2024-12-10-1945", "2024-12-11-730")]
        [InlineData(6, "Owner _owner@example.com__2024-12-10-1945", "Owner _owner@example.com__2024-12-11-730")]
        [InlineData(7, "12-10-2024_Draft_ budget_Owner _owner@example.com_", "12-11-2024_Draft_ offsite_Owner _owner@example.com_")]
        [InlineData(8, "2024-12-10_Owner _owner@example.com__Draft_ budget", "2024-12-11_Owner _owner@example.com__Draft_ offsite")]
        [InlineData(9, "1", "2")]
        public void NamesTheFilesByTheChosenPattern(int pattern, string first, string second)
        {
            Harness.InNewFolder(destination =>
            {
                Harness.Export(2, destination, h => h.Field<ComboBox>("folderComboBox2").SelectedIndex = pattern, "Drafts");
                Assert.Equal(new[] { first + ".eml", second + ".eml" }, Names(Path.Combine(destination, "Root", "Drafts")));
            });
        }

        [Fact]
        public void AMessageWithoutADateHeaderIsNamedByTheTimeItWasReceived()
        {
            Harness.InNewFolder(destination =>
            {
                // The one message in Undated has no Date header, yet pattern 5 still produces the
                // year-month-day-hourminute name "2024-3-5-1420".
                Harness.Export(2, destination, h => h.Field<ComboBox>("folderComboBox2").SelectedIndex = 5, "Undated");
                Assert.Equal(new[] { "2024-3-5-1420.eml" }, Names(Path.Combine(destination, "Root", "Undated")));
            });
        }

        [Fact]
        public void ExportingAgainAddsTheMessageNumberToTakenNames()
        {
            Harness.InNewFolder(destination =>
            {
                using (Harness h = new Harness())
                {
                    h.ScanFolders();
                    h.Choose(2, "Drafts");
                    h.Field<TextBox>("directoryTextBox").Text = destination;
                    h.Run();
                    h.Field<TextBox>("directoryTextBox").Text = destination;
                    h.Run();
                }
                // On the second run every name is taken, so "_N" is added with the message's
                // position in the folder: the budget draft, first, gets _1 and the offsite draft
                // gets _2.
                Assert.Equal(new[] { "Draft_ budget_10-12-2024.eml", "Draft_ budget_10-12-2024_1.eml", "Draft_ offsite_11-12-2024.eml",
                    "Draft_ offsite_11-12-2024_2.eml" }, Names(Path.Combine(destination, "Root", "Drafts")));
            });
        }

        /// <summary>
        /// The subject match ignores case ("INVOICE" keeps "Invoice 42"). Filters that are both
        /// ticked must both match. The date range keeps both end days: 12 Nov to 2 Dec keeps the
        /// messages of 12 and 20 Nov and 2 Dec, but drops 4 Nov and 9 Dec. The last row keeps
        /// nothing, because alice's report is dated 4 Nov.
        /// </summary>
        [Theory]
        [InlineData("INVOICE", "", "", null, null, "Invoice 42")]
        [InlineData("", "alice", "", null, null, "Quarterly report|Team photo")]
        [InlineData("", "", "Carol", null, null, "Meeting notes")]
        [InlineData("", "", "", "2024-11-12", "2024-12-02", "Meeting notes|Invoice 42|Team photo")]
        [InlineData("", "bob", "carol", null, null, "Meeting notes")]
        [InlineData("report", "alice", "", "2024-12-01", "2024-12-31", "")]
        public void TheAdvancedFiltersKeepOnlyMatchingMessages(string subject, string from, string to, string start, string end, string kept)
        {
            Harness.InNewFolder(destination =>
            {
                Harness.Export(2, destination, h =>
                {
                    h.Field<CheckBox>("advancedCheckBox").Checked = true;
                    // Each check box is ticked only when its text is given, so an empty string
                    // leaves that filter off.
                    h.Field<CheckBox>("subjectCheckBox").Checked = subject.Length > 0;
                    h.Field<TextBox>("filterSubjectTextBox").Text = subject;
                    h.Field<CheckBox>("fromCheckBox").Checked = from.Length > 0;
                    h.Field<TextBox>("fromTextBox").Text = from;
                    h.Field<CheckBox>("toCheckBox").Checked = to.Length > 0;
                    h.Field<TextBox>("toTextBox").Text = to;
                    h.Field<CheckBox>("dateCheckBox").Checked = start != null;
                    if (start != null)
                    {
                        h.Field<DateTimePicker>("dateFromPicker").Value = DateTime.Parse(start);
                        h.Field<DateTimePicker>("dateToPicker").Value = DateTime.Parse(end);
                    }
                }, "INBOX");
                IEnumerable<string> subjects = Directory.GetFiles(Path.Combine(destination, "Root", "INBOX")).Select(f => MimeMessage.Load(f).Subject);
                // File order is not fixed, so both sides are sorted; RemoveEmptyEntries turns an
                // empty kept string into an expectation of no files.
                Assert.Equal(kept.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(s => s), subjects.OrderBy(s => s));
            });
        }

        /// <summary>
        /// Ticking a filter without typing anything must bring exactly the warning listed for that
        /// check box, and nothing else.
        /// </summary>
        [Theory]
        [InlineData("subjectCheckBox", "Please enter the valid From Address.")]
        [InlineData("fromCheckBox", "Please enter the valid To Address.")]
        [InlineData("toCheckBox", "Please enter the Address Info.")]
        public void AnEmptyFilterFieldWarnsAndExportsNothing(string filter, string warning)
        {
            Harness.InNewFolder(folder =>
            {
                // The destination is a subfolder that does not exist yet, so its absence
                // afterwards shows the export created nothing.
                string destination = Path.Combine(folder, "Export");
                List<string> messages = Harness.Export(2, destination, h =>
                {
                    h.Field<CheckBox>("advancedCheckBox").Checked = true;
                    h.Field<CheckBox>(filter).Checked = true;
                }, "INBOX");
                Assert.Equal(new[] { warning }, messages);
                Assert.False(Directory.Exists(destination));
            });
        }

        // A folder where a message's file and its numbered name would go makes saving that message fail; the user
        // continues once and the export goes on after that message: the last one, or one after messages the filter left out.
        [Theory]
        [InlineData("", "Lunch on Friday__9-12-2024", 5, "Invoice 42_20-11-2024|Meeting notes_12-11-2024|Quarterly report_4-11-2024|Team photo_2-12-2024")]
        [InlineData("alice", "Team photo_2-12-2024", 2, "Quarterly report_4-11-2024")]
        public void ContinuingAfterAMessageThatCannotBeSavedGoesOnAfterIt(string from, string failing, int number, string saved)
        {
            Harness.InNewFolder(destination =>
            {
                string inbox = Path.Combine(destination, "Root", "INBOX");
                // A directory carrying the file name of the failing message makes writing that
                // file impossible.
                Directory.CreateDirectory(Path.Combine(inbox, failing + ".msg"));
                // A second directory, named after the number given in the data, also blocks the
                // numbered fallback name.
                Directory.CreateDirectory(Path.Combine(inbox, number + ".msg"));
                string question = Harness.Text(19286);
                List<string> messages = Harness.Export(1, destination, h =>
                {
                    int asked = 0;
                    // Because of short-circuit evaluation, asked only grows when the save-failure
                    // question appears: the first one gets Yes and any later one No. Other
                    // questions get No as well, while OK-only boxes are closed with OK by
                    // Harness.Reply.
                    h.Answer = text => text == question && asked++ == 0 ? DialogResult.Yes : DialogResult.No;
                    h.Field<CheckBox>("advancedCheckBox").Checked = from.Length > 0;
                    h.Field<CheckBox>("fromCheckBox").Checked = from.Length > 0;
                    h.Field<TextBox>("fromTextBox").Text = from;
                }, "INBOX");
                // Exactly one question proves that, after the one Yes, no later message failed.
                Assert.Single(messages, m => m == question);
                Assert.Contains(Done, string.Join("|", messages));
                // The failing message leaves no file. In the alice row only Quarterly report is
                // written, because Team photo is the one that fails.
                Assert.Equal(saved.Split('|').Select(n => n + ".msg"), Names(inbox));
            });
        }

        [Fact]
        public void TheDemoStopsAt25MessagesAFolder()
        {
            Harness.InNewFolder(destination =>
            {
                // Archive holds 28 messages and Drafts 2, so the cap of 25 applies to each folder
                // and not to the whole run.
                Assert.Contains(Done, string.Join("|", Harness.Export(2, destination, null, "Archive", "Drafts")));
                Assert.Equal(25, Names(Path.Combine(destination, "Root", "Archive")).Length);
                Assert.Equal(2, Names(Path.Combine(destination, "Root", "Drafts")).Length);
            });
        }

        [Fact]
        public void TheExportButtonStopsARunningExport()
        {
            Harness.InNewFolder(destination =>
            {
                using (Harness h = new Harness())
                {
                    h.ScanFolders();
                    h.Choose(2, "Archive");
                    h.Field<TextBox>("directoryTextBox").Text = destination;
                    h.Click("nextButton");
                    string archive = Path.Combine(destination, "Root", "Archive");
                    // Next is clicked without Harness.Run, so this waits up to 60 seconds until
                    // the first file appears while the export is still running.
                    Assert.True(h.WaitFor(() => Directory.Exists(archive) && Directory.GetFiles(archive).Length > 0, 60));
                    // While an export runs, the Next button is captioned "Export"; pressing it
                    // again through Run stops the export and waits for the thread to end.
                    Assert.Equal("Export", h.Field<Button>("nextButton").Text);
                    h.Run();
                    // Stopping asks a confirmation, which the default Answer accepts with Yes.
                    Assert.Contains("Do you want to export the selected content?", h.Messages);
                    Assert.Contains("Number of files converted from [Primary] ", string.Join("|", h.Messages));
                    // At least one file was written before the stop, and fewer than the 25 the
                    // demo would reach.
                    Assert.InRange(Names(archive).Length, 1, 24);
                }
            });
        }
    }
}
