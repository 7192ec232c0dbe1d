/*
 * Holds the option-driven steps of the converter window: default settings, per-message filtering,
 * output file naming, and two finishing paths that either pack the output into a compressed tar
 * archive or build a Domino database. InitializeDefaults fills the combo boxes, the name format
 * and a dated default output path in directoryTextBox, and the later steps read that path as their
 * target. ShouldExportMessage tests an IMAP message against the checked subject, sender, recipient
 * and date criteria. BuildFileName turns a message's subject, sender and date into a name chosen
 * by nameFormat. ArchiveAndOpenFolder and ConvertToNotesDatabase each call ReadFolderStructure
 * with their own mode number, reset the form, report a completed or stopped run through isStopped,
 * and start a process on the output's parent folder when it exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Aspose.Email.Clients.Imap;
using Aspose.Email.Mapi;

using StringResources;

namespace EMLConverterWizard
{
    using Chilkat;
    using System.Runtime.CompilerServices;
    using Task = System.Threading.Tasks.Task;

    public partial class MainWindow : Form
    {
        /// <summary>
        /// Created and initialized in ConvertToNotesDatabase, and set back to null once
        /// ReadFolderStructure has finished with it.
        /// </summary>
        private Domino.NotesSession notesSession;
        /// <summary>
        /// Database built from the version-specific template in ConvertToNotesDatabase; it is
        /// cleared before the template copy and again after the folder walk.
        /// </summary>
        private Domino.NotesDatabase newDatabase;
        /// <summary>
        /// Within this file it is only reset to null, at the same two points as newDatabase.
        /// </summary>
        private Domino.NotesDatabase notesDatabaseArchive;



        /// <summary>
        /// Picks one of the ten name layouts (0 to 9) in BuildFileName; any other value makes
        /// BuildFileName return an empty string.
        /// </summary>
        private int nameFormat;
        private int savingOption;

        /// <summary>
        /// Set when the archiving block throws; both finishing methods read it to choose the
        /// stopped or completed message text.
        /// </summary>
        private bool isStopped;
        /// <summary>
        /// When true, both finishing methods show a second message box after the result message.
        /// </summary>
        private bool isOfficeInstalled;

        /// <summary>
        /// When false, InitializeDefaults removes the advanced entries from savingOptionComboBox.
        /// </summary>
        private bool isAdvancedEdition;

        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ComboBox savingOptionComboBox;
        private System.Windows.Forms.Label folderLabel;
        private System.Windows.Forms.ComboBox folderComboBox2;
        private System.Windows.Forms.TextBox directoryTextBox;
        private System.Windows.Forms.CheckBox subjectCheckBox;
        private System.Windows.Forms.TextBox filterSubjectTextBox;
        private System.Windows.Forms.CheckBox toCheckBox;
        private System.Windows.Forms.TextBox toTextBox;
        /// <summary>
        /// The date range is used only when dateCheckBox is checked, and only the calendar day of
        /// each picker counts.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateFromPicker;
        private System.Windows.Forms.TextBox fromTextBox;
        private System.Windows.Forms.DateTimePicker dateToPicker;
        private System.Windows.Forms.CheckBox dateCheckBox;
        private System.Windows.Forms.CheckBox fromCheckBox;

        /// <summary>
        /// Used for the result text and the backslash search in ArchiveAndOpenFolder; it is not
        /// assigned in this file.
        /// </summary>
        private string tarFilePath;
        /// <summary>
        /// Filled from the string table in InitializeDefaults.
        /// </summary>
        private string fileFilter;
        /// <summary>
        /// Caption for every result and error box shown through TopMostMessageBox.
        /// </summary>
        private string messageCaption;


        /// <summary>
        /// Sets the first option in both combo boxes, hides the folder selector, and builds a
        /// default output path on the Desktop with today's date in the file name. It always returns
        /// true.
        /// </summary>
        private bool InitializeDefaults()
        {
            nameFormat = 0;
            folderComboBox2.SelectedIndex = 0;
            savingOptionComboBox.SelectedIndex = 0;
            savingOption = 0;
            folderComboBox2.Visible = false;
            folderLabel.Visible = false;

            //Add the Desktop to the Selected Path
            directoryTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The dialog's initial directory is taken here, before the text box is extended with
            // the file name, so it gets the bare Desktop folder.
            saveFileDialog.InitialDirectory = directoryTextBox.Text;
            fileFilter = StringTable.DecodeString(3025);
            //Add a Name to the File selected.
            // Automatically put today's date at the end of the path.
            DateTime dtToday = DateTime.Now;
            // The date format string comes from the string table, so the date part of the default
            // name depends on that entry and the current culture.
            string sdtToday = dtToday.ToString(StringTable.DecodeString(2678));
            string theFileName = StringTable.DecodeString(9921) + sdtToday;
            saveFileDialog.FileName = theFileName;
            // The text box ends up as Desktop folder + separator + prefix-and-date name + suffix.
            // ReadFolderStructure and the finishing methods later use this full string as the
            // output location.
            directoryTextBox.Text = directoryTextBox.Text + StringTable.DecodeString(2749) 
                + theFileName + StringTable.DecodeString(9934);

            // Each RemoveAt(5) shifts the next item down to index 5, so the 17 calls remove items
            // 5 through 21 and keep items 0 to 4. The list must hold at least 22 items at this
            // point, or RemoveAt throws ArgumentOutOfRangeException.
            if (isAdvancedEdition != true)
            {
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
                savingOptionComboBox.Items.RemoveAt(5);
            }

            return true;
        }


        /// <summary>
        /// Returns true only when at least one criterion checkbox is ticked and every ticked
        /// criterion matches. With no box ticked it returns false, so nothing passes.
        /// </summary>
        private bool ShouldExportMessage(ImapMessageInfo im)
        {
            string subject = im.Subject;
            string sender = String.Empty;
            try
            {
                // Every From address is appended with a string-table separator after each one,
                // trailing one included. If reading the list throws, the text collected so far is
                // kept.
                for (int i = 0; i < im.From.Count; i++)
                {
                    sender += im.From[i].ToString();
                    sender += StringTable.DecodeString(15860);
                }
            }
            catch { }

            string sendee = String.Empty;
            try
            {
                for (int i = 0; i < im.To.Count; i++)
                {
                    sendee += im.To[i].ToString();
                    sendee += StringTable.DecodeString(15860);
                }
            }
            catch { }

            // InternalDate is the server's receive time, not the message's Date header; the date
            // criterion tests this value.
            DateTime date = im.InternalDate;

            // A criterion is counted before it is evaluated. If evaluating it throws, the catch
            // leaves it counted but unmatched, and the message is rejected.
            int numberOfCriteria = 0;
            int numberCriteriaMatching = 0;

            try
            {
                if (subjectCheckBox.Checked == true)
                {
                    numberOfCriteria++;
                    // If Subject is null, this Length call throws after the count was raised, so a
                    // subject filter rejects that message.
                    if (subject.Length > 0)
                    {
                        // The same character replacement BuildFileName uses for file names is
                        // applied before matching, so a search text containing any of these
                        // characters cannot match. Example: subject "Re: Budget" becomes "Re_
                        // Budget"; the search "budget" matches, "re: b" does not.
                        subject = subject.Trim();
                        subject = subject.Replace(':', '_');
                        subject = subject.Replace('*', '_');
                        subject = subject.Replace('?', '_');
                        subject = subject.Replace('>', '_');
                        subject = subject.Replace('<', '_');
                        subject = subject.Replace('|', '_');
                        subject = subject.Replace('"', '_');
                        subject = subject.Replace('\\', '_');
                        subject = subject.Replace('/', '_');
                        subject = subject.Replace('\t', '_');
                        subject = subject.Replace('\n', '_');
                    }
                    string subjToSearch = filterSubjectTextBox.Text;
                    // An empty search box with the checkbox ticked counts as a failed criterion,
                    // not a pass.
                    if (subject.Length > 0 && subjToSearch.Length > 0)
                    {
                        // The match is a case-insensitive substring test done by lower-casing both
                        // sides.
                        if (subject.ToLower().IndexOf(subjToSearch.ToLower(), 0) != -1)
                        {
                            numberCriteriaMatching++;
                        }
                    }
                }
            }
            catch { }

            try
            {
                if (fromCheckBox.Checked == true)
                {
                    numberOfCriteria++;
                    // The sender text is the joined From list built above, so the search can match
                    // any one of several senders, or text that spans the separator.
                    if (sender.Length > 0)
                    {
                        sender = sender.Trim();
                        sender = sender.Replace(':', '_');
                        sender = sender.Replace('*', '_');
                        sender = sender.Replace('?', '_');
                        sender = sender.Replace('>', '_');
                        sender = sender.Replace('<', '_');
                        sender = sender.Replace('|', '_');
                        sender = sender.Replace('"', '_');
                        sender = sender.Replace('\\', '_');
                        sender = sender.Replace('/', '_');
                        sender = sender.Replace('\t', '_');
                        sender = sender.Replace('\n', '_');
                    }
                    string sendToSearch = fromTextBox.Text;
                    if (sender.Length > 0 && sendToSearch.Length > 0)
                    {
                        if (sender.ToLower().IndexOf(sendToSearch.ToLower(), 0) != -1)
                        {
                            numberCriteriaMatching++;
                        }
                    }
                }
            }
            catch { }

            try
            {
                if (toCheckBox.Checked == true)
                {
                    numberOfCriteria++;
                    // Same joined-list approach as the sender filter, applied to the To addresses
                    // only; Cc and Bcc are not examined.
                    if (sendee.Length > 0)
                    {
                        sendee = sendee.Trim();
                        sendee = sendee.Replace(':', '_');
                        sendee = sendee.Replace('*', '_');
                        sendee = sendee.Replace('?', '_');
                        sendee = sendee.Replace('>', '_');
                        sendee = sendee.Replace('<', '_');
                        sendee = sendee.Replace('|', '_');
                        sendee = sendee.Replace('"', '_');
                        sendee = sendee.Replace('\\', '_');
                        sendee = sendee.Replace('/', '_');
                        sendee = sendee.Replace('\t', '_');
                        sendee = sendee.Replace('\n', '_');
                    }
                    string senderToSearch = toTextBox.Text;
                    if (sendee.Length > 0 && senderToSearch.Length > 0)
                    {
                        if (sendee.ToLower().IndexOf(senderToSearch.ToLower(), 0) != -1)
                        {
                            numberCriteriaMatching++;
                        }
                    }
                }
            }
            catch { }

            try
            {
                if (dateCheckBox.Checked == true)
                {
                    numberOfCriteria++;
                    DateTime dtStart = dateFromPicker.Value;
                    DateTime dtEnd = dateToPicker.Value;

                    // Time of day is dropped from both sides, so the range is inclusive of whole
                    // days. Example: from 1 March to 3 March accepts a message received at 23:59
                    // on 3 March and rejects one received at 00:00 on 4 March.
                    DateTime begin = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day);
                    DateTime recTime = new DateTime(date.Year, date.Month, date.Day);
                    int dateComparison = DateTime.Compare(recTime, begin);
                    // The end date is only built and compared after the start check passes. A
                    // start date after the end date matches nothing.
                    if (dateComparison >= 0)
                    {
                        DateTime end = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day);
                        dateComparison = DateTime.Compare(recTime, end);
                        if (dateComparison <= 0)
                        {
                            numberCriteriaMatching++;
                        }
                    }
                }
            }
            catch { }

            // Example: subject and date ticked, subject matches, date fails, so the counts are 2
            // and 1 and the message is skipped.
            if (numberOfCriteria > 0)
            {
                if (numberCriteriaMatching == numberOfCriteria)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Builds a name from the Aspose MailMessage's subject, sender and date. The MAPI message
        /// supplies the date only when the MailMessage date string equals a string-table entry.
        /// Each part that throws stays empty instead of failing the whole name.
        /// </summary>
        private string BuildFileName(MapiMessage mi, Aspose.Email.MailMessage mm, int index, string path)
        {
            string filename = String.Empty;

            string subject = String.Empty;
            string from = String.Empty;    
            string day = String.Empty;
            string month = String.Empty;
            string year = String.Empty;
            string hour = String.Empty;
            string minute = String.Empty;
            string second = String.Empty;

            try
            {
                // A null Subject throws here, and the catch leaves subject empty, so the name
                // simply lacks that part.
                if (mm.Subject.Length > 0)
                {
                    subject = mm.Subject;
                    subject = subject.Trim();
                    subject = subject.Replace(':', '_');
                    subject = subject.Replace('*', '_');
                    subject = subject.Replace('?', '_');
                    subject = subject.Replace('>', '_');
                    subject = subject.Replace('<', '_');
                    subject = subject.Replace('|', '_');
                    subject = subject.Replace('"', '_');
                    subject = subject.Replace('\\', '_');
                    subject = subject.Replace('/', '_');
                    subject = subject.Replace('\t', '_');
                    subject = subject.Replace('\n', '_');
                }
            }
            catch { }
            try
            {
                // mm.From's ToString text is used, so whatever display form the address type
                // produces goes into the name once the forbidden path characters are replaced.
                if (mm.From.ToString().Length > 0)
                {
                    from = mm.From.ToString();
                    from = from.Trim();
                    from = from.Replace(':', '_');
                    from = from.Replace('*', '_');
                    from = from.Replace('?', '_');
                    from = from.Replace('>', '_');
                    from = from.Replace('<', '_');
                    from = from.Replace('|', '_');
                    from = from.Replace('"', '_');
                    from = from.Replace('\\', '_');
                    from = from.Replace('/', '_');
                    from = from.Replace('\t', '_');
                    from = from.Replace('\n', '_');
                }
            }
            catch { }

            try
            {
                // Compares the date's default string form against a fixed table entry; when they
                // are equal, the MAPI delivery time is used instead.
                if (mm.Date.ToString() != StringTable.DecodeString(15863))
                {
                    // Components are plain ToString values with no zero padding. Example: 5 March
                    // 2024 09:07:03 gives day "5", month "3", hour "9", minute "7", second "3".
                    day = mm.Date.Day.ToString();
                    month = mm.Date.Month.ToString();
                    year = mm.Date.Year.ToString();
                    hour = mm.Date.Hour.ToString();
                    minute = mm.Date.Minute.ToString();
                    second = mm.Date.Second.ToString();
                }
                else
                {
                    day = mi.DeliveryTime.Date.Day.ToString();
                    month = mi.DeliveryTime.Date.Month.ToString();
                    year = mi.DeliveryTime.Date.Year.ToString();
                    hour = mi.DeliveryTime.Hour.ToString();
                    minute = mi.DeliveryTime.Minute.ToString();
                    second = mi.DeliveryTime.Second.ToString();
                }
            }
            catch { }

            // The branches use only two separator strings from the table, one between fields and
            // one inside the date. Format 4 also uses a third between date and time.
            if (nameFormat == 0)
            {
                filename = subject + StringTable.DecodeString(14308) + day + StringTable.DecodeString(4592) + month + StringTable.DecodeString(4592) + year;
            }
            else if (nameFormat == 1)
            {
                filename = from + StringTable.DecodeString(14308) + subject + StringTable.DecodeString(14308) + year + StringTable.DecodeString(4592) + month + StringTable.DecodeString(4592) + day;
            }
            else if (nameFormat == 2)
            {
                filename = from + StringTable.DecodeString(14308) + subject + StringTable.DecodeString(14308) + day + StringTable.DecodeString(4592) + month + StringTable.DecodeString(4592) + year;
            }
            else if (nameFormat == 3)
            {
                filename = day + StringTable.DecodeString(4592) + month + StringTable.DecodeString(4592) + year + StringTable.DecodeString(14308) + from + StringTable.DecodeString(14308) + subject;
            }
            else if (nameFormat == 4)
            {
                filename = year + StringTable.DecodeString(4592) + month + StringTable.DecodeString(4592) + day + StringTable.DecodeString(14311) + hour + StringTable.DecodeString(14308) + minute + StringTable.DecodeString(14308) + second + StringTable.DecodeString(14308) + from + StringTable.DecodeString(14308) + subject;
            }
            else if (nameFormat == 5)
            {
                // Hour and minute are joined with no separator and no padding. Example: 9:07 gives
                // "97" and 19:07 gives "197", so different times can give the same text.
                filename = year + StringTable.DecodeString(4592) + month + StringTable.DecodeString(4592) + day + StringTable.DecodeString(4592) + hour + minute;
            }
            else if (nameFormat == 6)
            {
                filename = from + StringTable.DecodeString(14308) + year + StringTable.DecodeString(4592) + month + StringTable.DecodeString(4592) + day + StringTable.DecodeString(4592) + hour + minute;
            }
            else if (nameFormat == 7)
            {
                filename = month + StringTable.DecodeString(4592) + day + StringTable.DecodeString(4592) + year + StringTable.DecodeString(14308) + subject + StringTable.DecodeString(14308) + from;
            }
            else if (nameFormat == 8)
            {
                filename = year + StringTable.DecodeString(4592) + month + StringTable.DecodeString(4592) + day + StringTable.DecodeString(14308) + from + StringTable.DecodeString(14308) + subject;
            }
            else if (nameFormat == 9)
            {
                // Only this format uses index, so it is the only layout that stays distinct for
                // messages with equal subjects, senders and dates.
                filename = index.ToString();
            }


            return filename;
        }


        /// <summary>
        /// Runs the folder walk in mode 9, then packs the output folder into a .tar.gz next to it,
        /// deletes the folder once the archive is written, reports the outcome and starts a process
        /// on the parent folder.
        /// </summary>
        private void ArchiveAndOpenFolder()
        {
            try
            {
                //Read the current folder structure
                ReadFolderStructure(9, null, null, directoryTextBox.Text, "", "", null);

                try
                {
                    // dirToTar and tarFilename start as the same string, the output path plus a
                    // fixed suffix. Splitting at the last backslash turns one into the parent
                    // folder and the other into the folder's short name.
                    string dirToTar = directoryTextBox.Text + StringTable.DecodeString(15902);
                    string tarFilename = directoryTextBox.Text + StringTable.DecodeString(15902);
                    string shortFileName = String.Empty;
                    int index = dirToTar.LastIndexOf('\\');
                    if (index != -1)
                    {
                        tarFilename = tarFilename.Substring(0, index);
                        shortFileName = dirToTar.Substring(index + 1);
                    }

                    // -1 and -2 bracket the archiving step for the status display. -2 is only sent
                    // when the archive was written.
                    UpdateConversionStatus(-1);
                    //Tar to tar.gz
                    Tar tarObj = new Tar();
                       
                    // Each Chilkat step returns a bool. A false result skips the later steps
                    // silently, with no exception, so the completion message can still show.
                    bool success = tarObj.UnlockComponent(StringTable.DecodeString(15919));
                    if (success == true)
                    {
                        tarObj.WriteFormat = StringTable.DecodeString(15972);
                        success = tarObj.AddDirRoot(dirToTar);
                        if (success == true)
                        {
                            int extensionIndex = shortFileName.LastIndexOf('.');
                            // Removes everything from the last dot. Example: "Export_2024.01.05"
                            // becomes "Export_2024.01", and the archive name is built from that.
                            if (extensionIndex != -1) shortFileName = shortFileName.Remove(extensionIndex, shortFileName.Length - extensionIndex);
                            string outputDir = tarFilename + StringTable.DecodeString(2749) + shortFileName + StringTable.DecodeString(2752);
                            // The archive is written into the parent folder, beside the source
                            // folder and not inside it, so the recursive delete below leaves the
                            // archive in place.
                            success = tarObj.WriteTarGz(outputDir);
                            if (success == true)
                            {
                                UpdateConversionStatus(-2);
                                //Deltet the content of the directory
                                Directory.Delete(dirToTar, true);
                            }                                
                        }  
                    }

                }
                catch { isStopped = true; }

                // This message is built after the inner try, so an archiving error still reaches
                // the user as the stopped text instead of ending the method.
                string theProgressText;
                if (isStopped == true)
                {
                    theProgressText = StringTable.DecodeString(15979);
                }
                else
                {
                    theProgressText = StringTable.DecodeString(16018);
                }

                theProgressText = theProgressText + StringTable.DecodeString(16087) + tarFilePath;

                string pathNameOnly = String.Empty;
                // The backslash position comes from tarFilePath but the cut is made on the
                // directory text, keeping it up to and including that position.
                int lastSlashIndex = tarFilePath.LastIndexOf('\\');
                if (lastSlashIndex != -1)
                {
                    pathNameOnly = directoryTextBox.Text.Substring(0);
                    pathNameOnly = pathNameOnly.Remove(lastSlashIndex + 1);
                }
                // Adding this code to show the results as the processing is now long running
                ResetFormState();
                // ResetFormState runs before the message so the form is usable again while the
                // message is shown.
                TopMostMessageBox.Show(theProgressText, messageCaption);

                if (isOfficeInstalled == true)
                {
                    theProgressText = StringTable.DecodeString(16154);
                    TopMostMessageBox.Show(theProgressText, messageCaption);
                }

                // Only starts the process when the computed folder exists; an empty pathNameOnly
                // fails this check.
                if (Directory.Exists(pathNameOnly))
                {
                    Process.Start(StringTable.DecodeString(16374), pathNameOnly);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }



        /// <summary>
        /// Finds the local Domino version, creates a new database from the template for that
        /// version at the output path, grants reader access, fills it through the folder walk in
        /// mode 10, then clears the Domino references and reports the result.
        /// </summary>
        private void ConvertToNotesDatabase()
        {
            try
            {
                // Need these to be initialized in the case 
                // the app fails so 
                // the code never gets to the point of Nulls are set.
                string notesDataDirectory = String.Empty;
                string copyTemplateDb = String.Empty;
                string titleOfTemplateDb = String.Empty;
                string notesVersionMajorNumber = String.Empty;
                string siteVersion = String.Empty;

                try
                {
                    // The progress indicator is started before the session is created, so each
                    // early-return path below calls ResetFormState to clear it.
                    UpdateProgress(-1);
                    //Need the version of Lotus Notes to determin the Domino Template to use
                    notesSession = new Domino.NotesSessionClass();
                    notesSession.Initialize("");
                    siteVersion = notesSession.NotesVersion;
                    siteVersion = siteVersion.Replace(StringTable.DecodeString(16399), "");
                    // Takes the first three characters of the cleaned version string, then strips
                    // two table strings from them to leave the major number used in the template
                    // name. A version string shorter than three characters throws here and takes
                    // the catch below.
                    notesVersionMajorNumber = siteVersion.Substring(0, 3);
                    if (notesVersionMajorNumber.Length > 0)
                    {
                        notesVersionMajorNumber = notesVersionMajorNumber.Replace(StringTable.DecodeString(1155), "");
                        notesVersionMajorNumber = notesVersionMajorNumber.Replace(StringTable.DecodeString(16416), "");
                    }
                }
                catch
                {
                    String outMessage = String.Concat(String.Concat(StringTable.DecodeString(16419)));
                    TopMostMessageBox.Show(outMessage, messageCaption, MessageBoxButtons.OK);
                    ResetFormState();
                    return;
                }

                Domino.NotesDatabase notesDataDb = null;
                try
                {
                    notesDatabaseArchive = null;
                    newDatabase = null;

                    //Copy the Template from Domino Server into the user Hard Drive (data folder)
                    notesDataDirectory = directoryTextBox.Text;
                    // The template file name is a fixed prefix, the major version number and a
                    // fixed suffix, so each Notes release maps to its own template.
                    copyTemplateDb = StringTable.DecodeString(16567) + notesVersionMajorNumber + StringTable.DecodeString(16576);
                    notesDataDb = notesSession.GetDatabase("", copyTemplateDb, true);
                    // The new database is created from the template at the full output path typed
                    // in the text box. The trailing true and 0 are passed through to
                    // CreateFromTemplate unchanged.
                    newDatabase = notesDataDb.CreateFromTemplate("", notesDataDirectory, true, 0);
                    // Grant access on the new database
                    newDatabase.GrantAccess(StringTable.DecodeString(16585), Domino.ACLLEVEL.ACLLEVEL_READER);

                }
                catch
                {
                    String outMessage = String.Concat(StringTable.DecodeString(16600));
                    TopMostMessageBox.Show(outMessage, messageCaption, MessageBoxButtons.OK);
                    ResetFormState();
                    return;
                }


                //Read the current folder structure
                ReadFolderStructure(10, null, null, directoryTextBox.Text, "", "", null);

                //Clean Mem
                try
                {
                    // These assignments only drop the references held in fields and locals. The
                    // session and databases are not closed by any call here.
                    notesDatabaseArchive = null;
                    newDatabase = null;
                    notesDataDb = null;

                    notesSession = null;
                }
                catch { }

                string theConfirmTitle;
                if (isStopped == true)
                {
                    theConfirmTitle = StringTable.DecodeString(15979);
                }
                else
                {
                    theConfirmTitle = StringTable.DecodeString(16018);
                }
                string exportedPath = directoryTextBox.Text.Trim();
                theConfirmTitle = theConfirmTitle + StringTable.DecodeString(16087) + exportedPath;

                String pathNameOnly = String.Empty;

                // Unlike the archive path, the backslash is found in the same directory text that
                // is cut, so pathNameOnly is the parent folder of the output path, trailing
                // backslash included.
                int lastSlashIndex = directoryTextBox.Text.LastIndexOf('\\');
                if (lastSlashIndex != -1)
                {
                    pathNameOnly = directoryTextBox.Text.Substring(0);
                    pathNameOnly = pathNameOnly.Remove(lastSlashIndex + 1);
                }

                // Adding this code to show the results as the processing is now long running
                ResetFormState();
                TopMostMessageBox.Show(theConfirmTitle, messageCaption);

                if (isOfficeInstalled == true)
                {
                    theConfirmTitle = StringTable.DecodeString(16725);
                    TopMostMessageBox.Show(theConfirmTitle, messageCaption);
                }

                if (Directory.Exists("" + pathNameOnly))
                {
                    Process.Start(StringTable.DecodeString(16374), pathNameOnly);
                }
            }
            catch (Exception ex)
            {
                // Any other exception is shown as its raw message, and the form is reset
                // afterwards so another run can start.
                MessageBox.Show(ex.Message);

                ResetFormState();
            }
        }
    }
}
