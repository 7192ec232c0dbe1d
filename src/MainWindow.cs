/*
 * Drives a multi-step mail export wizard in a partial Windows Forms class: StartConversion runs on
 * each Next press, validates the current step, then either advances currentMode and starts that
 * step's background work or, from step five on, picks and starts an export thread. Sign-in runs on
 * signInThread through ConnectToImapServer, which records the working host or steps the wizard
 * back on failure. Folder choice reads the checked nodes of folderTree through the recursive
 * CollectCheckedNodePaths into selectedFolders, ListSelectedPath and ListSelectedTags, which the
 * export step then reads. Fields such as currentMode, savingOption, fileFilter and exportThread
 * are shared across these methods and their threads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using Aspose.Email.Clients.Imap;
using StringResources;

namespace EMLConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        // this function advances the wizard and starts the selected conversion.
        void StartConversion(object sender, System.EventArgs e)
        {            
            // Entering step 2 needs both a user name and a password; if either box is empty the
            // wizard stays on step 1 and currentMode is not changed.
            if (((currentMode + 1) == 2) && ((sourceTextBox.Text == string.Empty) || (sourcePasswordTextBox.Text == string.Empty)))
            {
                mainTabControl.SelectedTab.Text = StringTable.DecodeString(1939);
                string szMessage = "Please enter valid Username or Password to proceed next step.";
                MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Warning);
            }
            else
            {
                if ((currentMode + 1) == 4)
                {
                    // The tag list is filled through the ref parameter in step with the path list,
                    // so index i in both lists refers to the same checked node.
                    List<string> ListSelectedTags = new List<string>();
                    List<string> ListSelectedPath = CollectCheckedNodePaths(folderTree.Nodes, ref ListSelectedTags);

                    if (ListSelectedPath.Count == 0)
                    {
                        string szMessage = "Select at least one folder to proceed.";
                        MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                        DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Warning);

                        return;
                    }
                    else
                    {
                        // Clearing first means going back and choosing folders again replaces the
                        // earlier choice rather than adding to it.
                        selectedFolders.Clear();
                        this.ListSelectedTags = ListSelectedTags;
                        this.ListSelectedPath = ListSelectedPath;
                        for (int i = 0; i < ListSelectedPath.Count; i++)
                            selectedFolders.Add(ListSelectedPath[i].ToString());                        
                    }
                    
                }
                else if ((currentMode + 1) >= 5)
                {
                    try
                    {
                        // The Next button reads "Export" once an export has been started, so a
                        // second press while it runs becomes a stop prompt instead of a new
                        // export. The thread is paused during the question and resumed afterwards;
                        // a Yes sets isStopped to true and a No sets it back to false.
                        if (nextButton.Text == "Export")
                        {
                            if (exportThread != null)
                                exportThread.Suspend();
                            string szMessage = "Do you want to export the selected content?";
                            MessageBoxButtons Messagebuttons = MessageBoxButtons.YesNo;
                            DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Question);
                            if (dialogresult == DialogResult.Yes)
                                isStopped = true;
                            else
                                isStopped = false;
                            if (exportThread != null)
                                exportThread.Resume();
                            return;
                        }
                        notesServerPath = strSourceDirectory;
                        // The bar gets one step per selected folder; this is set before the empty
                        // check, so with no folders the maximum becomes 0 and the method returns.
                        this.conversionProgressBar.Maximum = selectedFolders.Count;
                        if (selectedFolders.Count <= 0)
                        {
                            string szMessage = "Please select a folder containing mailbox file(*.mbox)";
                            MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                            DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Warning);
                            return;
                        }
                        // Each advanced filter that is ticked must have non-empty text; the first
                        // empty one shows a warning and stops the export before any thread or
                        // directory is created.
                        if (advancedCheckBox.Checked)
                        {
                            if (subjectCheckBox.Checked)
                            {
                                if (filterSubjectTextBox.Text.Length == 0)
                                {
                                    string szMessage = "Please enter the valid From Address.";
                                    MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                                    DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            if (fromCheckBox.Checked)
                            {
                                if (fromTextBox.Text.Length == 0)
                                {
                                    string szMessage = "Please enter the valid To Address.";
                                    MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                                    MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            if (toCheckBox.Checked)
                            {
                                if (toTextBox.Text.Length == 0)
                                {
                                    string szMessage = "Please enter the Address Info.";
                                    MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                                    DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                        // Options 15 through 21 take a separate route: the destination box is
                        // overwritten with a timestamp string, the target credential and host
                        // fields are locked, and the work runs on conversionWorker instead of
                        // exportThread. Option 20 uses the fixed "-yyyy-MM-dd" format, which
                        // starts with a hyphen; the others use a format from the string table.
                        if ((savingOption == 15) || (savingOption == 16) || (savingOption == 17) || (savingOption == 18) || (savingOption == 19) || (savingOption == 20) || (savingOption == 21))
                        {
                            string strDate = string.Empty;
                            if (savingOption == 20)
                            {
                                DateTime currentTime = System.DateTime.Now;
                                strDate = currentTime.ToString("-yyyy-MM-dd");
                            }
                            else
                            {
                                DateTime currentTime = System.DateTime.Now;
                                strDate = currentTime.ToString(StringTable.DecodeString(2678));
                            }
                            directoryTextBox.Text = strDate;
                            nextButton.Text = "Export";
                            targetUserTextBox.Enabled = false;
                            passwordTextBox.Enabled = false;
                            imapHostTextBox.Enabled = false;
                            imapPortTextBox.Enabled = false;
                            conversionWorker.RunWorkerAsync();
                        }
                        else
                        {
                            // All remaining options need a non-blank destination; whitespace alone
                            // counts as blank because of the Trim.
                            if ((directoryTextBox.Text.Trim() != string.Empty))
                            {
                                // The fileFilter value picks which group of saving options
                                // applies; a value matching neither decoded string starts nothing
                                // and leaves the wizard on the same step.
                                if (fileFilter == StringTable.DecodeString(2711))
                                {
                                    // Option 14 is left out because its branch builds its own
                                    // output path under thunderbirdFolder and writes it into the
                                    // destination box.
                                    if (!Directory.Exists(directoryTextBox.Text) && savingOption != 14)
                                        Directory.CreateDirectory(directoryTextBox.Text);
                                    // Maps savingOption to a worker method: 2, 3 and 11 share
                                    // ConvertToEml, 6 and 7 share ConvertToHtml, and 1, 4, 5, 8, 9
                                    // and 10 each have their own. The thread is only created here
                                    // and is started further down after the controls are locked.
                                    if ((savingOption == 2) || (savingOption == 3))
                                        exportThread = new Thread(new ThreadStart(ConvertToEml));
                                    else if (savingOption == 1)
                                        exportThread = new Thread(new ThreadStart(ConvertToMsg));
                                    else if (savingOption == 4)
                                        exportThread = new Thread(new ThreadStart(ConvertToMbox));
                                    else if (savingOption == 5)
                                        exportThread = new Thread(new ThreadStart(ConvertToPdf));
                                    else if ((savingOption == 6) || (savingOption == 7))
                                        exportThread = new Thread(new ThreadStart(ConvertToHtml));
                                    else if (savingOption == 8)
                                        exportThread = new Thread(new ThreadStart(ConvertToXps));
                                    else if (savingOption == 9)
                                        exportThread = new Thread(new ThreadStart(ConvertToRtf));
                                    else if (savingOption == 10)
                                        exportThread = new Thread(new ThreadStart(ConvertToDoc));
                                    else if (savingOption == 11)
                                        exportThread = new Thread(new ThreadStart(ConvertToEml));
                                    else if (savingOption == 13)
                                    {
                                        // Option 13 derives two paths from the chosen directory:
                                        // tarFilePath is that directory plus a backslash, a
                                        // timestamp and a suffix, while the destination box gets a
                                        // different suffix appended and that folder is created at
                                        // once for ArchiveAndOpenFolder to use.
                                        DateTime currentTime = System.DateTime.Now;
                                        string strDate = currentTime.ToString(StringTable.DecodeString(2728));
                                        tarFilePath = directoryTextBox.Text;
                                        tarFilePath = tarFilePath + "\\" + strDate + StringTable.DecodeString(2752);
                                        directoryTextBox.Text = directoryTextBox.Text + StringTable.DecodeString(2761);
                                        Directory.CreateDirectory(directoryTextBox.Text);
                                        exportThread = new Thread(new ThreadStart(ArchiveAndOpenFolder));
                                    }
                                    else if (savingOption == 14)
                                    {
                                        folderComboBox2.Visible = false;
                                        folderLabel.Visible = false;
                                        // Option 14 requires isThunderbirdFound to be set;
                                        // otherwise it warns and returns before creating any file
                                        // or thread.
                                        if (!isThunderbirdFound)
                                        {
                                            string szMessage = "Please authenticate against the TrustFinder to proceed next.";
                                            MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                                            DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Warning);
                                            return;
                                        }
                                        DateTime currentTime = System.DateTime.Now;
                                        // The format uses hyphens in the time part, so the result
                                        // can be used in file and directory names, where colons
                                        // are not allowed on Windows.
                                        string strDate = currentTime.ToString("dd-MM-yyyy HH-mm-ss");
                                        thunderbirdExportPath = thunderbirdFolder + "\\" + StringTable.DecodeString(2997) + strDate;
                                        // An empty file named with the prefix and timestamp is
                                        // created and closed straight away, then a directory with
                                        // the same name plus a suffix is made beside it; that
                                        // directory becomes both thunderbirdExportPath and the
                                        // shown destination.
                                        FileStream fs1 = File.Create(thunderbirdExportPath);
                                        fs1.Close();
                                        thunderbirdExportPath = thunderbirdFolder + "\\" + StringTable.DecodeString(2997) + strDate + StringTable.DecodeString(3016);
                                        Directory.CreateDirectory(thunderbirdExportPath);
                                        directoryTextBox.Text = thunderbirdExportPath;
                                        exportThread = new Thread(new ThreadStart(ConvertToThunderbird));
                                    }
                                    // Once a thread is set, the saving option, the filter controls
                                    // and the folder picker are locked so the choices the worker
                                    // depends on cannot change while it runs; the button text
                                    // switches to "Export" so the next press reaches the stop
                                    // prompt above.
                                    if (exportThread != null)
                                    {
                                        nextButton.Text = "Export";
                                        actionButton.Enabled = false;
                                        folderComboBox2.Visible = false;
                                        folderLabel.Visible = false;
                                        savingOptionComboBox.Enabled = false;
                                        advancedCheckBox.Enabled = false;
                                        dateCheckBox.Enabled = false;
                                        fromCheckBox.Enabled = false;
                                        subjectCheckBox.Enabled = false;
                                        toCheckBox.Enabled = false;
                                        dateFromPicker.Enabled = false;
                                        dateToPicker.Enabled = false;
                                        fromTextBox.Enabled = false;
                                        filterSubjectTextBox.Enabled = false;
                                        toTextBox.Enabled = false;
                                    }
                                    exportThread.Start();
                                }
                                else if (fileFilter == StringTable.DecodeString(3025))
                                {
                                    // In this group only options 0 and 12 create a thread.
                                    if (savingOption == 0)
                                        exportThread = new Thread(new ThreadStart(CreatePstFile));
                                    else if (savingOption == 12)
                                        exportThread = new Thread(new ThreadStart(ConvertToNotesDatabase));
                                    if (exportThread != null)
                                    {
                                        nextButton.Text = "Export";
                                        folderComboBox2.Visible = false;
                                        folderLabel.Visible = false;
                                        savingOptionComboBox.Enabled = false;
                                        advancedCheckBox.Enabled = false;
                                        dateCheckBox.Enabled = false;
                                        fromCheckBox.Enabled = false;
                                        subjectCheckBox.Enabled = false;
                                        toCheckBox.Enabled = false;
                                        dateFromPicker.Enabled = false;
                                        dateToPicker.Enabled = false;
                                        fromTextBox.Enabled = false;
                                        filterSubjectTextBox.Enabled = false;
                                        toTextBox.Enabled = false;
                                    }
                                    exportThread.Start();
                                }
                            }
                            else
                            {
                                string szMessage = "Please enter the valid destination folder.";
                                MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                                DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from validation, directory or file creation, or thread
                        // start is shown as its full text, and the wizard stays on the current
                        // step.
                        DialogResult dialogresult = MessageBox.Show(ex.ToString());
                    }
                    // A step of 5 or more ends here, so currentMode never goes above the step that
                    // holds the export.
                    return;
                }

                // Reached only when no check above returned; the new mode is applied to the UI
                // before the step-specific work below starts.
                currentMode = currentMode + 1;
                ApplyMode(currentMode);
                if (currentMode == 2)
                {
                    try
                    {
                        // Next and the credential boxes are disabled while the sign-in thread
                        // runs; they are only re-enabled here if creating or starting the thread
                        // throws.
                        nextButton.Enabled = false;
                        sourceTextBox.Enabled = false;
                        sourcePasswordTextBox.Enabled = false;
                        signInThread = new Thread(new ThreadStart(ConnectToImapServer));

                        // The trimmed name and password are stored in fields before Start, because
                        // ConnectToImapServer reads them from those fields on its own thread.
                        userName = sourceTextBox.Text.Trim();
                        password = sourcePasswordTextBox.Text.Trim();

                        signInThread.Start();
                    }
                    catch
                    {
                        nextButton.Enabled = true;
                    }
                }
                else if (currentMode == 3)
                {
                    // The folder search only starts if blSuccessAuth is set; the tree is cleared
                    // first so a repeated visit to this step does not keep old nodes.
                    if (blSuccessAuth)
                    {
                        optionsGroupBox.Visible = true;
                        folderTree.Nodes.Clear();
                        clearLogButton.Visible = true;
                        nextButton.Enabled = false;
                        searchWorker.RunWorkerAsync();
                    }
                }
            }

        }

        // this is the function to check authentication.
        void ConnectToImapServer()
        {
            // Tries up to three IMAP hosts from the string table in turn, each on port 993 with a
            // 10000 ms timeout for operations and for connecting. Fetching info for one folder
            // serves as the credential test; the first host where it succeeds is saved in host.
            // Each fallback only runs when the previous attempt threw.
            ImapClient oImap = null;
            try
            {
                ShowAuthStatus(0);

                oImap = new ImapClient(StringTable.DecodeString(3091), 993, userName, password);
                oImap.Timeout = 10000;
                oImap.ConnectionTimeout = 10000;
                ImapFolderInfo folderInfo = oImap.GetFolderInfo(StringTable.DecodeString(3134));
                // The client is disposed right after the test, so later steps must connect again
                // using the saved host and credentials.
                oImap.Dispose();

                host = StringTable.DecodeString(3091);
                HideProgressPanel();
                ShowAuthStatus(1);
            }
            catch
            {
                try
                {
                    ShowAuthStatus(0);

                    if (oImap != null)
                        oImap.Dispose();
                    oImap = new ImapClient(StringTable.DecodeString(3145), 993, userName, password);
                    oImap.Timeout = 10000;
                    oImap.ConnectionTimeout = 10000;
                    ImapFolderInfo folderInfo = oImap.GetFolderInfo(StringTable.DecodeString(3134));
                    oImap.Dispose();

                    host = StringTable.DecodeString(3145);
                    HideProgressPanel();
                    ShowAuthStatus(1);
                }
                catch
                {
                    try
                    {
                        ShowAuthStatus(0);

                        if (oImap != null)
                            oImap.Dispose();
                        oImap = new ImapClient(StringTable.DecodeString(3202), 993, userName, password);
                        oImap.Timeout = 10000;
                        oImap.ConnectionTimeout = 10000;
                        ImapFolderInfo folderInfo = oImap.GetFolderInfo(StringTable.DecodeString(3134));
                        oImap.Dispose();

                        host = StringTable.DecodeString(3202);
                        HideProgressPanel();
                        ShowAuthStatus(1);
                    }
                    catch
                    {
                        try
                        {
                            // This Dispose is wrapped in its own try because oImap may be null or
                            // already disposed here, and an error from it must not stop the
                            // failure handling below.
                            oImap.Dispose();
                        }
                        catch
                        {
                        }
                        ShowAuthStatus(-1);
                        MessageBoxButtons Messagebuttons = MessageBoxButtons.OK;
                        MessageBox.Show("Invalid[Username/Password] or Control panel link", messageCaption, Messagebuttons, MessageBoxIcon.Warning);
                        HideProgressPanel();
                        // After all three hosts fail, the wizard is moved back one step, undoing
                        // the advance StartConversion made before starting this thread, so the
                        // user can enter the credentials again.
                        currentMode = currentMode - 1;
                        ApplyMode(currentMode);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Going back is only offered above step 1 and only after a Yes answer; it lowers
        /// currentMode by one and applies that mode.
        /// </summary>
        void ConfirmGoBack(object sender, EventArgs e)
        {
            if (currentMode > 1)
            {
                string szMessage = StringTable.DecodeString(3543);
                MessageBoxButtons Messagebuttons = MessageBoxButtons.YesNo;
                DialogResult dialogresult = MessageBox.Show(szMessage, messageCaption, Messagebuttons, MessageBoxIcon.Question);
                if (dialogresult == DialogResult.Yes)
                {
                    currentMode = currentMode - 1;
                    ApplyMode(currentMode);
                }
            }
        }

        void OpenHelpLink(object sender, EventArgs e)
        {
            // The decoded string is handed to the shell through ProcessStartInfo, which opens it
            // with the program the system has registered for it.
            Process.Start(new ProcessStartInfo(StringTable.DecodeString(3638)));
        }

        // this function returns the list of checked folder from the treeview
        List<string> CollectCheckedNodePaths(TreeNodeCollection nodes, ref List<string> ListSelectedTags)
        {
            List<string> ListSelectedPath = new List<string>();
            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked == true)
                    {
                        String szMachineName;
                        // Every occurrence of the machine name plus a backslash is removed from
                        // the full path, so paths under a node named after this computer come out
                        // relative to it.
                        szMachineName = System.Environment.MachineName + "\\";
                        string strPath_Relative = node.FullPath.Replace(szMachineName, "");
                        ListSelectedPath.Add(strPath_Relative);
                        // A node with a null Tag makes ToString throw; the catch adds an empty
                        // string instead, so the tag list always gets exactly one entry per
                        // checked path.
                        try
                        {
                            ListSelectedTags.Add(node.Tag.ToString());
                        }
                        catch
                        {
                            ListSelectedTags.Add("");
                        }
                    }
                    ListSelectedPath.AddRange(CollectCheckedNodePaths(node.Nodes, ref ListSelectedTags));
                }
            }
            return ListSelectedPath;
        }

        // this function disposes all component while close.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        void HandleFormLoad(object sender, EventArgs e)
        {

        }
    }
}
