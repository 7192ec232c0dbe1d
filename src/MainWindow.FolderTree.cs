/*
 * Builds the IMAP folder tree for the form and handles several of its other UI events. FillTree
 * runs on a BackgroundWorker through OnFillTreeDoWork. It connects with the host and credentials
 * held on the form, adds a machine-name node and a Root node, then lists folders twice. Each
 * folder name, with its message count, goes to EnsureFolderNode, which splits it on '/' into
 * nested nodes. Every node is added through folderTree.Invoke and then read back from
 * lastTreeNode, so each Invoke and the read that follows it must stay together. cancelRequested,
 * set from OnConfirmSkipClicked, stops the folder loops, and OnFillTreeCompleted re-enables
 * nextButton.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Aspose.Email.Clients.Imap;
using StringResources;

namespace EMLConverterWizard 
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Signature used with folderTree.Invoke to add nodes from the worker thread: parent node,
        /// text, image index and selected-image index; FillTree passes a null parent for the first,
        /// server-name node.
        /// </summary>
        public delegate void AddTreeNodeHandler(System.Windows.Forms.TreeNode treeNodes, string strSource, int iImage, int yImage);

        /// <summary>
        /// Shows a message box owned by a tiny form that is shown and made topmost, so the box
        /// opens above other windows; the two shorter overloads default to an empty title and an OK
        /// button.
        /// </summary>
        public static class TopMostMessageBox
        {
            public static DialogResult Show(string message)
            {
                return Show(message, String.Empty, MessageBoxButtons.OK);
            }
            public static DialogResult Show(string message, string title)
            {
                return Show(message, title, MessageBoxButtons.OK);
            }
            public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
            {
                Form topmostForm = new Form();
                topmostForm.Size = new Size(1, 1);
                topmostForm.StartPosition = FormStartPosition.Manual;

                Rectangle rect = SystemInformation.VirtualScreen;
                topmostForm.Location = new Point(rect.Bottom + 10, rect.Right + 10);
                topmostForm.Show();
                topmostForm.Focus();
                topmostForm.BringToFront();
                topmostForm.TopMost = true;

                DialogResult result = MessageBox.Show(topmostForm, message, title, buttons);

                // The owner form is disposed once the modal box returns, so each call creates and
                // releases its own form.
                topmostForm.Dispose(); //clean up resource

                return result;
            }
        }

        /// <summary>
        /// Runs on the worker thread. A failure to connect, to list folders or to build nodes
        /// outside the per-folder handlers shows the warning from StringTable and resets the form.
        /// ResetFormState also runs after a normal pass, and the client is disposed at the end with
        /// its own errors ignored.
        /// </summary>
        public void FillTree()
        {
            try
            {
                // Initialize the ImapClient class instance
                ImapClient client = new ImapClient(host, 993, userName, password);
                try
                {
                    // Fill the first node with the server name
                    folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), new object[] { null, Environment.MachineName, 21, 21 });
                    // Invoke waits for AddTreeNode to finish on the UI thread, so lastTreeNode is
                    // read only after that call has returned.
                    TreeNode trn = lastTreeNode;
                    // Append Root folder to the server node
                    folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), trn, @"Root", 0, 0);
                    trn = lastTreeNode;
                    // The Root node's Tag is set here because EnsureFolderNode tags only the
                    // final-segment nodes it creates.
                    trn.Tag = @"Root";
                    // The first pass lists folders under the reference decoded from StringTable;
                    // the second pass below lists without it, and both passes add nodes under the
                    // same Root node.
                    ImapFolderInfoCollection folders = client.ListFolders(StringTable.DecodeString(20054), true);

                    foreach (ImapFolderInfo fi in folders)
                    {
                        // Each folder has its own try block, so a folder whose info cannot be read
                        // is skipped and the rest still load.
                        try
                        {
                            // Checked before each folder, so a cancel takes effect between folders
                            // and not inside AddImapFolders.
                            if (cancelRequested)
                                break;
                            // iDepth starts at 0 for each folder; EnsureFolderNode raises it by
                            // reference as it descends, and depth 0 is where calendar segments are
                            // folded into the parent.
                            int iDepth = 0;
                            // GetFolderInfo() - only gets folder info for specified folder
                            ImapFolderInfo folder = client.GetFolderInfo(fi.Name);
                            // Node text is the folder name, the separator string decoded from
                            // StringTable, the total message count and a newline; the same string
                            // becomes the leaf tag. For Work/Projects with 5 messages this gives
                            // Work/Projects, the separator, 5 and the newline.
                            string strFolder = folder.Name + StringTable.DecodeString(18006) + folder.TotalMessageCount  + Environment.NewLine;
                            EnsureFolderNode(strFolder, trn, ref iDepth, strFolder);
                            // Fill the folder nodes recursively
                            AddImapFolders(fi.Name, trn, client);
                        }
                        catch(Exception ex)
                        {
                        }
                    }

                    
                    // Second pass over the folder list, with the same per-folder handling as the
                    // first pass.
                    foreach (ImapFolderInfo fi in client.ListFolders(true))
                    {
                        try
                        {
                            if (cancelRequested)
                                break;
                            int iDepth = 0;
                            // GetFolderInfo() - only gets folder info for specified folder
                            ImapFolderInfo folder = client.GetFolderInfo(fi.Name);
                            string strFolder = folder.Name + StringTable.DecodeString(18006) + folder.TotalMessageCount + Environment.NewLine;
                            EnsureFolderNode(strFolder, trn, ref iDepth, strFolder);
                            // Fill the folder nodes recursively
                            AddImapFolders(fi.Name, trn, client);
                        }
                        catch(Exception ex)
                        {
                        }
                    }

                    // Reached after both passes, including when cancelRequested cut the loops
                    // short.
                    ResetFormState();
                }
                #region catch
                catch
                {
                    MessageBox.Show(StringTable.DecodeString(20073), messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetFormState();
                }
                #endregion
                // Disconnect from IMAP server
                try
                {
                    // Disposal errors are ignored so they cannot replace the outcome already
                    // shown.
                    client.Dispose();
                }
                catch
                {
                }
            }
            #region catch
            catch 
            {
                MessageBox.Show(StringTable.DecodeString(20073), messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ResetFormState();
            }
            #endregion
        }
       
        /// <summary>
        /// Turns one '/'-separated path into nested nodes under trnParent. Each call handles the
        /// first segment, picks an icon by lowercase substring, reuses or adds the child node, and
        /// recurses with the rest of the path and iDepth raised by one. Only the final segment's
        /// node gets strTag. A segment exactly equal to INBOX ends the rest of the path, and any
        /// exception ends it silently. Example: Work/Projects with the separator and 5 adds or
        /// finds Work, then recurses with Projects plus the separator and 5, which becomes the
        /// tagged node.
        /// </summary>
        private void EnsureFolderNode(string strSource, System.Windows.Forms.TreeNode trnParent, ref int iDepth, string strTag)
        {
            try
            {
                string strDestination = string.Empty;
                bool bTemp = true;
                while (bTemp)
                {
                    // Only the first '/' is used; bTemp records whether more of the path follows
                    // this segment.
                    int n = strSource.IndexOf('/', 0);
                    if (n != -1)
                    {
                        bTemp = true;
                        strDestination = strSource.Substring(0, n);
                    }
                    else
                    {
                        bTemp = false;
                        strDestination = strSource;
                    }

                    if (strDestination == "INBOX")
                        return;

                    string strToCompare = (strDestination);
                    // Icon 6 is the default. The checks below run in order and the first matching
                    // substring wins, so a name containing both inbox and junk gets 3. The first
                    // three checks skip names that contain the exclusion phrase.
                    int iImage = 6;
                    if ((strToCompare.ToLower().Trim().Contains("inbox") ||
                        strToCompare.ToLower().Trim().Contains("postausgang") ||
                        strToCompare.ToLower().Trim().Contains("gesendet") ||
                        strToCompare.ToLower().Trim().Contains(StringTable.DecodeString(18229))) &&
                        !strToCompare.ToLower().Trim().Contains("uerste stergute"))
                        iImage = 3;
                    else if (strToCompare.ToLower().Trim().Contains("entwuerfe") && !strToCompare.ToLower().Trim().Contains("uerste stergute"))
                        iImage = 2;
                    else if (strToCompare.ToLower().Trim().Contains("outbox") && !strToCompare.ToLower().Trim().Contains("uerste stergute"))
                        iImage = 4;
                    else if (strToCompare.ToLower().Trim().Contains("papirkurv"))
                        iImage = 5;
                    else if (strToCompare.ToLower().Trim().Contains("archive"))
                        iImage = 8;
                    else if (strToCompare.ToLower().Trim().Contains("notes") || strToCompare.ToLower().Trim().Contains(StringTable.DecodeString(18159)))
                        iImage = 17;
                    else if(strToCompare.ToLower().Trim().Contains("spam"))
                        iImage = 13;
                    else if (strToCompare.ToLower().Trim().Contains("junk"))
                        iImage = 18;

                    System.Windows.Forms.TreeNode trn = null;
                    // At depth 0, a segment containing calendar gets no node of its own; trn stays
                    // the parent, so any deeper segments attach directly to it.
                    if (iDepth == 0 && strToCompare.ToLower().Trim().Contains("calendar"))
                    {
                        trn = trnParent;
                    }
                    else
                    {
                        bool bIsAlreadyExist = false;

                        int n1 = -1;

                        // Looks for an existing child whose text, cut before the last separator
                        // string, equals this segment; on a match n1 is left pointing at that
                        // child, which is then reused.
                        for (n1 = 0; n1 < trnParent.Nodes.Count; n1++)
                        {
                            string strInnerText = trnParent.Nodes[n1].Text;
                            strInnerText = strInnerText.Substring(0, strInnerText.LastIndexOf(StringTable.DecodeString(18006)));
                            if (strInnerText == strToCompare)
                            {
                                bIsAlreadyExist = true;
                                break;
                            }
                        }

                        if (!bIsAlreadyExist)
                        {
                            folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), trnParent, strToCompare, iImage, iImage);
                            trn = lastTreeNode;
                            // Only the final segment, with no '/' after it, receives the tag;
                            // intermediate nodes created here get no Tag.
                            if (bTemp == false)
                            {
                                trn.Tag = strTag;
                            }
                        }
                        else
                            trn = trnParent.Nodes[n1];
                    }

                    if (bTemp)
                    {
                        // Drops the segment and its '/'. A trailing '/' leaves an empty remainder,
                        // which ends the loop instead of recursing.
                        strSource = strSource.Remove(0, n + 1);
                        if (strSource.Length > 0)
                        {
                            iDepth = iDepth + 1;
                            EnsureFolderNode(strSource, trn, ref iDepth, strTag);
                            // The recursive call handles the rest of the path, so this loop stops
                            // after one pass.
                            break;
                        }
                        else
                            bTemp = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// DoWork handler. FillTree runs off the UI thread here, which is why it adds nodes through
        /// folderTree.Invoke; exceptions are dropped so the worker finishes without an error
        /// result.
        /// </summary>
        private void OnFillTreeDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                FillTree();
            }
            catch
            {
            }
        }

        /// <summary>
        /// A Yes answer sets cancelRequested, which FillTree's loops check before each folder and
        /// stop on; No clears it.
        /// </summary>
        private void OnConfirmSkipClicked(object sender, EventArgs e)
        {
            string strMessage = "Do you also want to see sub folders?";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(strMessage, messageCaption, buttons,
                            MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            cancelRequested = true;
            else
                cancelRequested = false;
        }

        private void OnOpenLinkClicked(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo("http://www.mailtoolvendor.example"));
        }

        /// <summary>
        /// The Visible property of every filter control follows advancedCheckBox.Checked.
        /// </summary>
        private void OnAdvancedCheckedChanged(object sender, EventArgs e)
        {
            if (advancedCheckBox.Checked)
            {
                dateFilterPanel.Visible = true;
                dateCheckBox.Visible = true;
                fromCheckBox.Visible = true;
                subjectCheckBox.Visible = true;
                toCheckBox.Visible = true;
                dateLabel2.Visible = true;
                dateFromPicker.Visible = true;
                dateToPicker.Visible = true;
                dateFromLabel.Visible = true;
                fromTextBox.Visible = true;
                toTextBox.Visible = true;
                filterSubjectTextBox.Visible = true;
            }

            else
            {
                dateFilterPanel.Visible = false;
                dateCheckBox.Visible = false;
                fromCheckBox.Visible = false;
                subjectCheckBox.Visible = false;
                toCheckBox.Visible = false;
                dateLabel2.Visible = false;
                dateFromPicker.Visible = false;
                dateToPicker.Visible = false;
                dateFromLabel.Visible = false;
                fromTextBox.Visible = false;
                toTextBox.Visible = false;
                filterSubjectTextBox.Visible = false;
            }
        }

        private void OnHelpLinkClicked(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo(StringTable.DecodeString(20429)));
        }

        /// <summary>
        /// Runs when the worker ends, whether FillTree finished, stopped early or failed, since
        /// DoWork swallows exceptions.
        /// </summary>
        private void OnFillTreeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            nextButton.Enabled = true;
        }

        /// <summary>
        /// Marks any character that is neither a digit nor a control character as handled, so it is
        /// not entered; control characters such as backspace still pass so the field can be edited.
        /// </summary>
        private void OnDigitsKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private delegate void EnableControlsDelegate();
        private delegate void CompleteHandler();
        private delegate void ApplyModeHandler(int iScreenNo);
        private delegate void TotalCountHandler(int Total);
        private delegate void ProgressHandler(int Total);
        private delegate void ShowAuthStatusHandler(int Total);
        private delegate void ClearHandler();
        private delegate void CountHandler(int Total);
        private delegate void ResetHandler();
    }
}
