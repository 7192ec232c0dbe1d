/*
 * Drives the format conversions started from the main window. Each ConvertTo method calls
 * ReadFolderStructure with its own integer code and the directory text box path. When that call
 * returns, it builds a completion message worded by isStopped, calls ResetFormState, shows the
 * message, and opens the directory in Explorer if it exists. The RTF and DOC paths also start Word
 * through the officeApplication field before the walk and close it afterwards. Helpers strip file
 * extensions, add nodes to folderTree and walk IMAP folders recursively. The form handlers hold
 * off closing while exportThread runs, set the output directory from the subfolder checkbox, and
 * launch an external tool or a web page.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SautinSoft;
using Domino;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Storage.Pst;
using iTextSharp.text.xml.simpleparser;
using iTextSharp.text.pdf.codec;
using iTextSharp.text.html;


namespace EMLConverterWizard
{
    public partial class MainWindow : Form
    {
        #region EML, EMLX and Windows Live Mail

        private void ConvertToEml()
        {
            try
            {
                // The summary dialogs below appear only after this call returns; the three null
                // and two empty arguments are passed as they stand, with code 2 as the only value
                // that differs from the sibling methods.
                ReadFolderStructure(2, null, null, directoryTextBox.Text, "", "", null);
                string msg;
                // isStopped picks the wording: true names only the primary directory, false names
                // primary plus subdirectories, and the trimmed path is added on a new line after
                // it.
                if (isStopped == true)
                    msg = "Number of files converted from [Primary] ";
                else
                    msg = "Number of files converted from [Primary + Sub Directory] ";
                msg += "\r\n" + directoryTextBox.Text.Trim();
                // The untrimmed path is read into a local before ResetFormState, so nothing that
                // call does to the form can change which folder Explorer opens below.
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                
                TopMostMessageBox.Show(msg, messageCaption);
                // When isOfficeInstalled is true a second dialog follows the summary, so the user
                // dismisses two dialogs in turn.
                if (isOfficeInstalled == true)
                {
                    msg = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    TopMostMessageBox.Show(msg, messageCaption);
                }
                if (Directory.Exists(strDestDir))
                {
                    // The path is wrapped in double quotes so a directory with spaces reaches
                    // Explorer as one argument; if the directory does not exist, nothing opens.
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");
                }
            }
            catch (Exception x)
            {
                // Any exception from the walk, ResetFormState or the dialogs lands here and shows
                // only its message text in a plain MessageBox; steps after the failing one, such
                // as ResetFormState, do not run.
                System.Windows.Forms.MessageBox.Show(x.Message);
            }


        }


        #endregion

        #region MSG

        private void ConvertToMsg()
        {
            try
            {
                // Same flow as ConvertToEml, with code 1 passed to ReadFolderStructure.
                ReadFolderStructure(1, null, null, directoryTextBox.Text, "", "", null);
                string msg;
                if (isStopped == true)
                    msg = "Number of files converted from [Primary] ";
                else
                    msg = "Number of files converted from [Primary + Sub Directory] ";
                msg += "\r\n" + directoryTextBox.Text.Trim();
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                TopMostMessageBox.Show(msg, messageCaption);
                if (isOfficeInstalled == true)
                {
                    msg = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    TopMostMessageBox.Show(msg, messageCaption);
                }
                if (Directory.Exists(strDestDir))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");
                }
            }
            catch (Exception xe)
            {
                // The dialog result is stored but not read, so an error still ends the method
                // after one OK.
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(xe.Message);
            }
        }


        #endregion

        #region PDF

        private void ConvertToPdf()
        {
            try
            {
                // Same flow as ConvertToEml, with code 5 passed to ReadFolderStructure.
                ReadFolderStructure(5, null, null, directoryTextBox.Text, "", "", null);
                string msg;
                if (isStopped == true)
                    msg = "Number of files converted from [Primary] ";
                else
                    msg = "Number of files converted from [Primary + Sub Directory] ";
                msg += "\r\n" + directoryTextBox.Text.Trim();
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                TopMostMessageBox.Show(msg, messageCaption);
                if (isOfficeInstalled == true)
                {
                    msg = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    TopMostMessageBox.Show(msg, messageCaption);
                }
                // This if has no braces, but it guards only the single Process.Start line that
                // follows.
                if (Directory.Exists(strDestDir))
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");
            }
            catch (Exception xe)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(xe.Message);
            }
        }


        #endregion

        #region XPS

        private void ConvertToXps()
        {
            try
            {
                // Same flow as ConvertToEml, with code 6 passed to ReadFolderStructure.
                ReadFolderStructure(6, null, null, directoryTextBox.Text, "", "", null);

                string msg;
                if (isStopped == true)
                    msg = "Number of files converted from [Primary] ";
                else
                    msg = "Number of files converted from [Primary + Sub Directory] ";
                msg += "\r\n" + directoryTextBox.Text.Trim();
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                TopMostMessageBox.Show(msg, messageCaption);
                if (isOfficeInstalled == true)
                {
                    msg = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    TopMostMessageBox.Show(msg, messageCaption);
                }
                if (Directory.Exists(strDestDir))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");
                }
            }
            catch (Exception xe)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(xe.Message);
            }
        }

        #endregion

        #region RTF

        private void ConvertToRtf()
        {
            try
            {
                // Errors while creating or licensing UseOffice are swallowed, so officeApplication
                // keeps whatever it held before; if that is null, InitWord below throws and the
                // no-Word message is shown.
                try
                {
                    officeApplication = new UseOffice();
                    officeApplication.Serial = "YOUR-SERIAL-HERE";
                }
                catch { }
                try
                {
                    // The return value is compared only with 4, which gets the same no-Word
                    // message as an exception and returns before any folder is read; every other
                    // value goes on to conversion.
                    int ole = officeApplication.InitWord();
                    if (ole == 4)
                    {
                        string msg = "This files requires Microsoft Word in order to carry out the conversion. No suitable version of Microsoft Word was detected.";
                        TopMostMessageBox.Show(msg, messageCaption);
                        return;
                    }
                }
                catch
                {
                    TopMostMessageBox.Show("This files requires Microsoft Word in order to carry out the conversion. No suitable version of Microsoft Word was detected.", messageCaption);
                    return;
                }
                // Code 7 selects this conversion; CloseWord below runs only if this call returns
                // normally, and an exception skips straight to the outer catch.
                ReadFolderStructure(7, null, null, directoryTextBox.Text, "", "", null);
                try
                {
                    // Errors while closing Word are ignored, so the summary is still shown.
                    officeApplication.CloseWord();

                }
                catch { }

                string msg1;
                if (isStopped == true)
                    msg1 = "Number of files converted from [Primary] ";
                else
                    msg1 = "Number of files converted from [Primary + Sub Directory] ";

                msg1 += "\r\n" + directoryTextBox.Text.Trim();
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                System.Windows.Forms.DialogResult result = TopMostMessageBox.Show(msg1, messageCaption);
                if (isOfficeInstalled == true)
                {
                    msg1 = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    TopMostMessageBox.Show(msg1, messageCaption);
                }
                if (Directory.Exists(strDestDir))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");
                }
            }
            catch (Exception xe)
            {
                System.Windows.Forms.MessageBox.Show(xe.Message);
            }
        }

        #endregion

        #region DOC

        private void ConvertToDoc()
        {
            try
            {

                try
                {
                    // Same Word setup as ConvertToRtf: a fresh UseOffice is created for each run,
                    // and a failure here leaves the previous field value in place.
                    officeApplication = new UseOffice();
                    officeApplication.Serial = "YOUR-SERIAL-HERE";
                }
                catch { }
                int ole;
                try
                {
                    // A return of 4, or any exception, shows the no-Word message and exits before
                    // ReadFolderStructure runs.
                    ole = officeApplication.InitWord();
                    if (ole == 4)
                    {
                        string msg = "This files requires Microsoft Word in order to carry out the conversion. No suitable version of Microsoft Word was detected.";
                        TopMostMessageBox.Show(msg, messageCaption);
                        return;
                    }
                }
                catch
                {
                    TopMostMessageBox.Show("This files requires Microsoft Word in order to carry out the conversion. No suitable version of Microsoft Word was detected.", messageCaption);
                    return;
                }
                // Code 8 selects this conversion; Word is closed only after a normal return.
                ReadFolderStructure(8, null, null, directoryTextBox.Text, "", "", null);
                try
                {
                    // Closing errors are swallowed so the summary dialogs still appear.
                    officeApplication.CloseWord();
                }
                catch { }
                string msg2;
                if (isStopped == true)
                    msg2 = "Number of files converted from [Primary] ";
                else
                    msg2 = "Number of files converted from [Primary + Sub Directory] ";
                msg2 += "\r\n" + directoryTextBox.Text.Trim();
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                System.Windows.Forms.DialogResult result = TopMostMessageBox.Show(msg2, messageCaption);
                if (isOfficeInstalled == true)
                {
                    msg2 = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    result = TopMostMessageBox.Show(msg2, messageCaption);
                }
                if (Directory.Exists(strDestDir))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");
                }
            }
            catch (Exception xe)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(xe.Message);
            }

        }

        #endregion

        #region Thunderbird

        private void ConvertToThunderbird()
        {
            try
            {
                // Same flow as ConvertToEml, with code 12 passed to ReadFolderStructure.
                ReadFolderStructure(12, null, null, directoryTextBox.Text, "", "", null);
                string msg;
                if (isStopped == true)
                    msg = "Number of files converted from [Primary] ";
                else
                    msg = "Number of files converted from [Primary + Sub Directory] ";
                // Only the displayed path is trimmed; strDestDir keeps the raw text, so
                // Directory.Exists checks the path with any surrounding spaces, and a space comes
                // before the line break in this message.
                string outputdest = directoryTextBox.Text.Trim();
                msg += " \r\n" + outputdest;
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                TopMostMessageBox.Show(msg, messageCaption);
                if (isOfficeInstalled == true)
                {
                    msg = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    TopMostMessageBox.Show(msg, messageCaption);
                }

                if (Directory.Exists(strDestDir))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");
                }
            }
            catch (Exception xe)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(xe.Message);
            }
        }

        #endregion

        #region MBOX

        private void ConvertToMbox()
        {
            try
            {
                // Same flow as ConvertToEml, with code 4 passed to ReadFolderStructure.
                ReadFolderStructure(4, null, null, directoryTextBox.Text, "", "", null);
                string msg;
                if (isStopped == true)
                    msg = "Number of files converted from [Primary] ";
                else
                    msg = "Number of files converted from [Primary + Sub Directory] ";
                msg += "\r\n" + directoryTextBox.Text.Trim();
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                TopMostMessageBox.Show(msg, messageCaption);
                if (isOfficeInstalled == true)
                {
                    msg = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    TopMostMessageBox.Show(msg, messageCaption);
                }
                if (Directory.Exists(strDestDir))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");
                }
            }
            catch (Exception xe)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(xe.Message);
            }
        }


        #endregion

        #region HTML and MHT

        private void ConvertToHtml()
        {
            try
            {
                // Same flow as ConvertToEml, with code 3 passed to ReadFolderStructure.
                ReadFolderStructure(3, null, null, directoryTextBox.Text, "", "", null);
                string msg;
                if (isStopped == true)
                    msg = "Number of files converted from [Primary] ";
                else
                    msg = "Number of files converted from [Primary + Sub Directory] ";
                msg += "\r\n" + directoryTextBox.Text.Trim();
                string strDestDir = directoryTextBox.Text;
                ResetFormState();
                TopMostMessageBox.Show(msg, messageCaption);
                if (isOfficeInstalled == true)
                {
                    msg = "For sub folder, the conversion depends on version of Adobe, installed in your system. It may get converted in your 'Pdf document' as a Microsoft word format.";
                    TopMostMessageBox.Show(msg, messageCaption);
                }
                if (Directory.Exists(strDestDir))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strDestDir + "\"");

                }
            }
            catch (Exception xe)
            {
                System.Windows.Forms.MessageBox.Show(xe.Message);
            }
        }


        #endregion


        #region Create Structure

        /// <summary>
        /// Returns the path without its last extension, using the final dot only when it comes
        /// after the final slash or backslash.
        /// </summary>
        private string GetParentPath(string strfilename)
        {
            string strFileName;
            // Example: for C:\a\b.eml the dot is at index 6 and the last separator at 4, so the
            // result is C:\a\b.
            int x = strfilename.LastIndexOf(".");
            // Example: for C:\a.d\file the dot (4) lies before the separator (6), so x becomes -1
            // and the whole string is returned; a path with no dot also returns unchanged, while a
            // null argument throws.
            if (x < strfilename.LastIndexOfAny(new char[] { '\\', '/' })) x = -1;
            strFileName = x != -1 ? strfilename.Substring(0, x) : strfilename;
            return strFileName;
        }

        /// <summary>
        /// Adds a node to the folder tree and reports it in the status label.
        /// </summary>
        public void AddTreeNode(System.Windows.Forms.TreeNode treeNodes, string strSource, int iImage, int yImage)
        {
            // The label is updated on every call, before the node is added.
            elapsedLabel.Text = strSource + " messages scanning...";

            // On an empty tree the new node becomes the root and treeNodes is ignored, so it may
            // be null only then; otherwise treeNodes is the parent and must not be null. strSource
            // is both key and text, and lastTreeNode always ends up as the node just added.
            if (folderTree.Nodes.Count == 0)
            {
                //First level or top level
                lastTreeNode = folderTree.Nodes.Add(strSource, strSource, iImage, yImage);
                // Only the root insertion selects and focuses the tree; later additions leave the
                // selection alone.
                folderTree.SelectedNode = folderTree.Nodes[0];
                folderTree.Focus();
            }
            else
            {
                //Either Next folderName or SubfolderName
                lastTreeNode = treeNodes.Nodes.Add(strSource, strSource, iImage, yImage); //Adds immediate childs
            }
            // Expanding the whole tree on every call keeps each new node visible, at a cost that
            // grows with the node count.
            folderTree.ExpandAll();
        }

        /// <summary>
        /// Lists the IMAP folders under namespos, records each one as a node through
        /// EnsureFolderNode, labelled with its name and total message count, then recurses into
        /// that folder's name.
        /// </summary>
        private void AddImapFolders(string namespos, System.Windows.Forms.TreeNode clientStructureNode, ImapClient imCls)
        {
            try
            {
                ImapFolderInfo info = default(ImapFolderInfo);
                // If listing this level throws, the outer catch swallows it, so that subtree adds
                // no nodes and the caller carries on.
                ImapFolderInfoCollection folders = imCls.ListFolders(namespos, true);

                foreach (ImapFolderInfo folder in folders)
                {
                    try
                    {
                        // cancelRequested is checked before each folder; break leaves only this
                        // level's loop, and each caller level stops at its own next check.
                        if (cancelRequested == true)
                            break;

                        // pageIndex starts at 0 for each folder and goes by ref to
                        // EnsureFolderNode; its value after the call is not used here.
                        int pageIndex = 0;
                        info = imCls.GetFolderInfo(folder.Name);
                        // Example: a folder named Inbox with 12 messages gives "Inbox contains :
                        // 12 Messages", which is passed as both text arguments.
                        string strMsg = info.Name + " contains : " + info.TotalMessageCount + " Messages";

                        EnsureFolderNode(strMsg, clientStructureNode, ref pageIndex, strMsg);

                        // The same clientStructureNode is passed down, so child folders are
                        // recorded against that same node; a failure for one folder is caught per
                        // folder and the loop moves to the next.
                        AddImapFolders(folder.Name, clientStructureNode, imCls);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Form events

        private void ConfirmAndKillProcesses(object sender, FormClosingEventArgs e)
        {
            // An exception anywhere in this handler is swallowed and leaves e.Cancel as it was, so
            // the form then closes unless cancelling was already set.
            try
            {
                string msg;
                System.Windows.Forms.MessageBoxButtons buttons;
                System.Windows.Forms.DialogResult result;
                try
                {
                    // While the export thread is alive, it is suspended for the duration of the
                    // warning, resumed after it, and the close is cancelled; an exception in this
                    // block falls through to the exit prompt.
                    if (exportThread != null && exportThread.IsAlive)
                    {
                        if (exportThread != null)
                            exportThread.Suspend();
                        msg = "The conversion is still running. Please wait until it has finished.";
                        buttons = System.Windows.Forms.MessageBoxButtons.OK;
                        System.Windows.Forms.MessageBox.Show(msg, messageCaption, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        if (exportThread != null)
                            exportThread.Resume();
                        e.Cancel = true;
                        return;
                    }
                }
                catch { }
                msg = "Do you want to exit the application?";
                buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                // This prompt is reached only when no export thread is running or the check above
                // threw.
                result = System.Windows.Forms.MessageBox.Show(msg, messageCaption, buttons, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // On Yes every running process is scanned, and each one whose lowercased name
                    // contains the literal text tested below is killed before the form closes.
                    System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
                    foreach (System.Diagnostics.Process process in processes)
                    {
                        string processName = process.ProcessName.ToLower();
                        if (processName.Contains("process_name"))
                        {
                            process.Kill();
                        }
                    }
                }
                else
                {
                    // Answering No cancels the close and keeps the window open.
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        private void MainWindow_ResizeBegin(object sender, EventArgs e)
        {
        }

        private void MainWindow_ResizeEnd(object sender, EventArgs e)
        {
        }

        private void MainWindow_SizeChanged(object sender, EventArgs e)
        {
        }

        private void UpdateTextFromSource(object sender, EventArgs e)
        {
            // Does nothing while the checkbox is hidden, so directoryTextBox and fileFilter keep
            // their values.
            if (includeSubfoldersCheckBox.Visible)
            {
                if (includeSubfoldersCheckBox.Checked)
                {
                    // Example: C:\Mail\Inbox gives C:\Mail; with no backslash, the whole source
                    // path is used.
                    int index = strSourceDirectory.LastIndexOf('\\');
                    if (index != -1)
                        directoryTextBox.Text = strSourceDirectory.Substring(0, index);
                    else
                        directoryTextBox.Text = strSourceDirectory;
                    fileFilter = "*.*";
                    // The action button is disabled in this state and enabled in the unchecked
                    // state below.
                    actionButton.Enabled = false;
                }
                else
                {
                    // The stamp uses dashes instead of colons, so the folder name is valid on
                    // Windows and reads Desktop\Output_ followed by the pattern dd-MM-yyyy
                    // HH-mm-ss; the folder is only named here, not created.
                    string strStamp = DateTime.Now.ToString("dd-MM-yyyy HH-mm-ss");
                    string strPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    strPath += "\\Output_" + strStamp;
                    directoryTextBox.Text = strPath;
                    fileFilter = "*.*";
                    actionButton.Enabled = true;
                }
            }
        }

        private void RunExternalTool(object sender, EventArgs e)
        {
            try
            {
                // The relative path is resolved against the current working directory, so the tool
                // is found only when it sits there.
                if (File.Exists("Register.exe"))
                {
                    System.Diagnostics.Process process = System.Diagnostics.Process.Start("Register.exe", processArguments);
                    // WaitForExit blocks the UI thread until the tool ends, so the two calls after
                    // it see whatever the tool changed.
                    process.WaitForExit();
                    // The registry check runs before InitializeDefaults; any exception in this
                    // sequence is swallowed without a message.
                    CheckRegistryAuth();
                    InitializeDefaults();
                }
            }
            catch
            {
            }
        }

        private void OpenLink(object sender, EventArgs e)
        {
            // The address is handed to Process.Start through ProcessStartInfo for the system to
            // open, and any failure is not caught here.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://www.converter.example/"));
        }

        #endregion
    }
}
