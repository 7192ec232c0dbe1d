/*
 * Connects the wizard to an online mailbox target chosen by savingOption, and manages the form's
 * enabled and visible state around that work. RunSelectedProvider sends options 16, 17, 19, 20 and
 * 21 to GmailOption and options 15 and 18 to Office365Option. Each of these checks the typed
 * credentials, opens a test connection, and on success calls its Start method. That Start method
 * disables the inputs and launches exportThread on ImportToExchange or MigrateImapMailbox. Any
 * failure shows a message and calls ResetFormState, which re-enables what the Start methods
 * disabled. The UI helpers marshal themselves onto the UI thread through Invoke when called from
 * another thread.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Imap;

namespace EMLConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Hides the attachment label and re-enables Next. It uses attachmentLabel.InvokeRequired
        /// to decide whether it must re-enter itself on the UI thread. Exceptions are swallowed, so
        /// a call made while the form is closing does nothing.
        /// </summary>
        private void HideProgressPanel()
        {
            try
            {
                if (!attachmentLabel.InvokeRequired)
                {
                    nextButton.Enabled = true;
                    attachmentLabel.Visible = false;
                }
                else
                {
                    // Off the UI thread, the same method is wrapped in a delegate and run
                    // synchronously on the form's thread. Inside Invoke, InvokeRequired is false,
                    // so the first branch runs.
                    EnableControlsDelegate rt = new EnableControlsDelegate(HideProgressPanel);
                    this.Invoke(rt);
                }
            }
            catch { }
        }


        /// <summary>
        /// Returns the form to its idle state after a finished, failed or rejected run. It clears
        /// cancelRequested and isStopped so the next run starts fresh, and shows or hides controls
        /// for the current savingOption. It re-enables every input that StartOffice365Sync and
        /// StartGmailSync disable. GmailOption and Office365Option call it on each error path, and
        /// the Invoke branch makes it callable from a worker thread.
        /// </summary>
        private void ResetFormState()
        {
            try
            {
                if (!authPanel.InvokeRequired)
                {
                    clearLogButton.Visible = false;
                    cancelRequested = false;
                    optionsGroupBox.Visible = false;
                    nextButton.Enabled = true;
                    conversionProgressBar.Visible = false;
                    dateLabel.Visible = false;
                    percentLabel.Visible = false;
                    nextButton.Text = StringResources.StringTable.DecodeString(13333);

                    isStopped = false;
                    savingOptionComboBox.Enabled = true;

                    // Options 0, 5 and 12 hide the folder selector; every other option shows it.
                    // Options 15 to 21 may hide it again just below.
                    if ((savingOption == 0)
                        || (savingOption == 5)
                        || (savingOption == 12))
                    {
                        folderComboBox2.Visible = false;
                        folderLabel.Visible = false;
                    }
                    else
                    {
                        folderComboBox2.Visible = true;
                        folderLabel.Visible = true;
                    }

                    // Options 15 to 21 are the mailbox-login options. The old connection is
                    // dropped by nulling Client, and the layout switches from the output-directory
                    // controls to the user, password and host fields. For example, savingOption 18
                    // shows targetUserTextBox and passwordTextBox and hides directoryTextBox and
                    // actionButton.
                    if ((savingOption == 15) || (savingOption == 16) || (savingOption == 17) ||
                        (savingOption == 18) || (savingOption == 19) || (savingOption == 20) ||
                        (savingOption == 21))
                    {
                        Client = null;
                        fileFilter = StringResources.StringTable.DecodeString(2711);

                        folderComboBox2.Visible = false;
                        folderLabel.Visible = false;
                        usernameLabel.Visible = false;
                        directoryTextBox.Visible = false;
                        actionButton.Visible = false;
                        portLabel.Visible = true;
                        targetUserTextBox.Visible = true;
                        timeoutLabel.Visible = true;
                        passwordTextBox.Visible = true;
                        targetUserTextBox.Enabled = true;
                        passwordTextBox.Enabled = true;
                        imapHostTextBox.Enabled = true;
                        imapPortTextBox.Enabled = true;
                    }

                    // These run for every option, whatever branch was taken above. The directory
                    // text is cleared, so a path chosen before the reset is lost.
                    directoryTextBox.Enabled = true;
                    actionButton.Enabled = true;

                    directoryTextBox.Text = string.Empty;

                    advancedCheckBox.Enabled = true;
                    dateCheckBox.Enabled = true;
                    fromCheckBox.Enabled = true;
                    subjectCheckBox.Enabled = true;
                    toCheckBox.Enabled = true;
                    dateFromPicker.Enabled = true;
                    dateToPicker.Enabled = true;
                    fromTextBox.Enabled = true;
                    filterSubjectTextBox.Enabled = true;
                    toTextBox.Enabled = true;
                }
                else
                {
                    ClearHandler rt = new ClearHandler(ResetFormState);
                    this.Invoke(rt);
                }
            }
            catch { }
        }

        /// <summary>
        /// Validates the typed user and password, then opens an EWS connection before starting the
        /// import thread. There are three exits. Blank credentials show a field message, a failed
        /// connection shows a connection message, and any other exception shows the shared generic
        /// message; each of these then resets the form. Only a successful GetMailboxInfo reaches
        /// StartOffice365Sync.
        /// </summary>
        public void Office365Option()
        {
            string strErrMsg;
            MessageBoxButtons viewMsgBox;

            try
            {
                // Whitespace-only input counts as empty because of Trim. The message text depends
                // on the option: 15 gets one message and every other option (in practice 18) gets
                // another.
                if ((targetUserTextBox.Text.Trim() == string.Empty) || (passwordTextBox.Text.Trim() == string.Empty))
                {
                    if (savingOption == 15)
                        strErrMsg = StringResources.StringTable.DecodeString(13348);
                    else
                        strErrMsg = StringResources.StringTable.DecodeString(13453);

                    viewMsgBox = MessageBoxButtons.OK;
                    MessageBox.Show(strErrMsg, messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);

                    ResetFormState();

                    return;


                }

                try
                {
                    UpdateProgress(-1);
                    // The credential takes the raw, untrimmed text with an empty domain, so
                    // leading or trailing spaces in the fields reach the server.
                    NetworkCredential cc = new NetworkCredential(targetUserTextBox.Text, passwordTextBox.Text, "");
                    Client = EWSClient.GetEWSClient(StringResources.StringTable.DecodeString(13560), cc);
                    Client.UseSlashAsFolderSeparator = true;
                    // Fetching the mailbox info for the typed user is the step that proves the
                    // login works. A bad password or an unreachable server throws here and lands
                    // in the catch below, which shows the connection error.
                    exchangeMailbox = Client.GetMailboxInfo(targetUserTextBox.Text);

                    if (Client == null)
                    {
                        strErrMsg = StringResources.StringTable.DecodeString(13655);
                        viewMsgBox = MessageBoxButtons.OK;
                        MessageBox.Show(strErrMsg, messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);

                        ResetFormState();

                        return;

                    }
                }
                catch
                {
                    // The half-built client is discarded, so a later run never reuses a failed
                    // connection.
                    Client = null;

                    if (Client == null)
                    {
                        strErrMsg = StringResources.StringTable.DecodeString(13655);
                        viewMsgBox = MessageBoxButtons.OK;
                        MessageBox.Show(strErrMsg, messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);

                        ResetFormState();

                        return;

                    }
                }

                // Reached only after the connection succeeded; the actual import runs on a
                // separate thread.
                StartOffice365Sync();

            }
            catch (Exception)
            {
                strErrMsg = StringResources.StringTable.DecodeString(13746);
                viewMsgBox = MessageBoxButtons.OK;
                MessageBox.Show(strErrMsg, messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);

                ResetFormState();

            }
        }

        /// <summary>
        /// Builds exportThread on ImportToExchange, locks the credential and filter inputs so they
        /// cannot change during the run, then starts the thread. Next stays enabled, with its text
        /// replaced. If anything throws, the form is reset instead.
        /// </summary>
        private void StartOffice365Sync()
        {
            try
            {
                if (!authPanel.InvokeRequired)
                {
                    nextButton.Enabled = true;
                    exportThread = new Thread(new ThreadStart(ImportToExchange));


                    if (exportThread != null)
                    {
                        nextButton.Text = StringResources.StringTable.DecodeString(2327);

                        actionButton.Enabled = false;
                        targetUserTextBox.Enabled = false;
                        passwordTextBox.Enabled = false;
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

                        // The thread starts only after the controls are locked, so the worker
                        // never runs while they are still editable.
                        exportThread.Start();
                    }
                }
                else
                {
                    ResetHandler rt = new ResetHandler(StartOffice365Sync);
                    this.Invoke(rt);
                }
            }
            catch { ResetFormState(); }
        }

        /// <summary>
        /// Resolves the IMAP host, port and login for the chosen option, then tests the connection.
        /// For options other than 20 it also makes sure the target folder named in directoryTextBox
        /// exists. A failed first attempt is retried once with the login as stored in imapUserName
        /// before an error is shown. On success imapHost, imapPort, imapUserName and imapPassword
        /// are left set for MigrateImapMailbox, which StartGmailSync launches.
        /// </summary>
        public void GmailOption()
        {
            ImapClient imapClient = null;
            string strErrMsg;
            MessageBoxButtons viewMsgBox;

            try
            {

                if ((targetUserTextBox.Text.Trim() == string.Empty) || (passwordTextBox.Text.Trim() == string.Empty))
                {
                    strErrMsg = string.Empty;

                    // Each login option has its own prompt. An option outside these five leaves
                    // strErrMsg empty, so the box shows no text.
                    if (savingOption == 16)
                    {
                        strErrMsg = StringResources.StringTable.DecodeString(13819);
                    }
                    else if (savingOption == 17)
                    {
                        strErrMsg = StringResources.StringTable.DecodeString(13914);
                    }
                    else if (savingOption == 19)
                    {
                        strErrMsg = StringResources.StringTable.DecodeString(14013);
                    }
                    else if (savingOption == 20)
                    {
                        strErrMsg = StringResources.StringTable.DecodeString(14108);
                    }
                    else if (savingOption == 21)
                    {
                        strErrMsg = StringResources.StringTable.DecodeString(14213);
                    }


                    viewMsgBox = MessageBoxButtons.OK;
                    MessageBox.Show(strErrMsg, messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);

                    ResetFormState();
                    return;
                }


                string strleft = directoryTextBox.Text;


                // Only option 20 rewrites the folder path, replacing two different substrings with
                // the same replacement string.
                if (savingOption == 20)
                {
                    strleft = directoryTextBox.Text;
                    
                    strleft = strleft.Replace(StringResources.StringTable.DecodeString(4592), StringResources.StringTable.DecodeString(14308));
                    strleft = strleft.Replace(StringResources.StringTable.DecodeString(14311), StringResources.StringTable.DecodeString(14308));
                }


                try
                {
                    UpdateProgress(-1);

                    string fpathemail = string.Empty;

                    // Options 16, 17, 19 and 20 use a fixed host, a fixed port of 993 and a fixed
                    // suffix for the login. Option 21 instead takes host and port from the text
                    // boxes and uses no suffix.
                    if ((savingOption == 16) || (savingOption == 17))
                    {
                        fpathemail = StringResources.StringTable.DecodeString(14314);
                        imapHost = StringResources.StringTable.DecodeString(14335); imapPort = 993;
                    }
                    else if (savingOption == 19)
                    {
                        fpathemail = StringResources.StringTable.DecodeString(14364);
                        imapHost = StringResources.StringTable.DecodeString(14385); imapPort = 993;
                    }
                    else if (savingOption == 20)
                    {
                        fpathemail = StringResources.StringTable.DecodeString(14424);
                        imapHost = StringResources.StringTable.DecodeString(14461); imapPort = 993;
                    }
                    else if (savingOption == 21)
                    {
                        if ((imapHostTextBox.Text.Trim() == string.Empty) || (imapPortTextBox.Text.Trim() == string.Empty))
                        {
                            strErrMsg = string.Empty;
                            if (imapHostTextBox.Text.Trim() == string.Empty)
                                strErrMsg = StringResources.StringTable.DecodeString(14506);
                            else
                                strErrMsg = StringResources.StringTable.DecodeString(14563);

                            viewMsgBox = MessageBoxButtons.OK;
                            MessageBox.Show(strErrMsg, messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);
                            ResetFormState();
                            return;
                        }

                        fpathemail = "";
                        imapHost = imapHostTextBox.Text;
                        // The parse result is ignored. Text that is not a number leaves imapPort
                        // at 0, and the connection attempt then fails into the catch.
                        int.TryParse(imapPortTextBox.Text, out imapPort);
                    }

                    imapUserName = targetUserTextBox.Text;
                    imapPassword = passwordTextBox.Text;
                    string loginid = imapUserName;

                    // The suffix is appended only when the lower-cased, trimmed user name does not
                    // already contain it. The login itself keeps the original casing. For option
                    // 21 fpathemail is "", which every string contains, so the login is used
                    // exactly as typed.
                    if (imapUserName.ToLower().Trim().Contains(fpathemail) == true)
                        imapClient = new ImapClient(imapHost, imapPort, loginid, imapPassword);
                    else
                    {
                        imapClient = new ImapClient(imapHost, imapPort, loginid + fpathemail, imapPassword);
                        loginid = loginid + fpathemail;
                    }



                    // Both the command and connection timeouts are set to 15000 before the first
                    // server call, so an unreachable host fails within that bound instead of the
                    // library default.
                    imapClient.Timeout = 15000;
                    imapClient.ConnectionTimeout = 15000;


                    // Reading a fixed folder's info is the first real server round trip. It fails
                    // here on bad credentials, and the result itself is not used.
                    ImapFolderInfo fldInfo = imapClient.GetFolderInfo(StringResources.StringTable.DecodeString(3134));

                    // Option 20 skips folder creation; for the others the folder is created only
                    // when it does not exist, so repeated runs do not create duplicates.
                    if (savingOption != 20)
                    {
                        if (!imapClient.ExistFolder(strleft))
                        {
                            imapClient.CreateFolder(strleft);
                        }

                    }

                    imapClient.Dispose();
                    // The full login, suffix included, is stored back so that MigrateImapMailbox
                    // signs in with the same name that just worked.
                    imapUserName = loginid;

                }
                catch
                {
                    // Fallback attempt. imapUserName still holds the text from before the suffix
                    // was added, because the suffixed login is copied back only on success. This
                    // lets a login be tried without the automatic suffix.
                    try
                    {
                        if (imapClient != null)
                            imapClient.Dispose();

                        imapClient = new ImapClient(imapHost, imapPort, imapUserName, imapPassword);
                        imapClient.Timeout = 15000;
                        imapClient.ConnectionTimeout = 15000;

                        ImapFolderInfo fldInfo = imapClient.GetFolderInfo(StringResources.StringTable.DecodeString(3134));

                        if (savingOption != 20)
                        {
                            if (!imapClient.ExistFolder(strleft))
                            {
                                imapClient.CreateFolder(strleft);
                            }
                        }
                        imapClient.Dispose();
                    }
                    catch
                    {
                        // Both attempts failed. The client is disposed (it may be null, hence the
                        // inner catch), the chosen folder text is cleared, and an option-specific
                        // connection message is shown. Options 20 and 21 share one message.
                        try
                        {
                            imapClient.Dispose();
                        }
                        catch { }
                        directoryTextBox.Text = string.Empty;
                        viewMsgBox = MessageBoxButtons.OK;

                        if ((savingOption == 16) || (savingOption == 17))
                        {
                            MessageBox.Show(StringResources.StringTable.DecodeString(14628), messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);
                        }
                        else if (savingOption == 19)
                        {
                            MessageBox.Show(StringResources.StringTable.DecodeString(15068), messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);
                        }
                        else if ((savingOption == 20) || (savingOption == 21))
                        {
                            MessageBox.Show(StringResources.StringTable.DecodeString(15574), messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);
                        }

                        ResetFormState();
                        return;

                    }


                }

                // Reached only when one of the two attempts connected and, where needed, created
                // the folder.
                StartGmailSync();

            }
            catch
            {
                strErrMsg = StringResources.StringTable.DecodeString(13746);
                viewMsgBox = MessageBoxButtons.OK;
                MessageBox.Show(strErrMsg, messageCaption, viewMsgBox, MessageBoxIcon.Exclamation);

                ResetFormState();

            }
        }

        /// <summary>
        /// Mirrors StartOffice365Sync for the IMAP options. It also locks the host and port fields,
        /// which only option 21 edits, before starting MigrateImapMailbox on exportThread.
        /// </summary>
        private void StartGmailSync()
        {
            try
            {
                if (!authPanel.InvokeRequired)
                {
                    nextButton.Enabled = true;
                    exportThread = new Thread(new ThreadStart(MigrateImapMailbox));


                    if (exportThread != null)
                    {

                        nextButton.Text = StringResources.StringTable.DecodeString(2327);

                        actionButton.Enabled = false;
                        targetUserTextBox.Enabled = false;
                        passwordTextBox.Enabled = false;
                        imapHostTextBox.Enabled = false;
                        imapPortTextBox.Enabled = false;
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


                        exportThread.Start();
                    }
                }
                else
                {
                    CompleteHandler rt = new CompleteHandler(StartGmailSync);
                    this.Invoke(rt);
                }
            }
            catch { ResetFormState(); }
        }

        /// <summary>
        /// Dispatches on savingOption to the IMAP or EWS setup. Options outside both sets do
        /// nothing, and exceptions are swallowed, so the caller gets no error signal. When this
        /// runs off the UI thread, the reset and Start methods it reaches marshal themselves back
        /// through Invoke.
        /// </summary>
        void RunSelectedProvider(object sender, DoWorkEventArgs e)
        {
            try
            {

                if ((savingOption == 16) ||
                    (savingOption == 17) ||
                    (savingOption == 19) ||
                    (savingOption == 20) ||
                    (savingOption == 21))
                {
                    GmailOption();

                }
                else if ((savingOption == 15) ||
                         (savingOption == 18))
                {
                    Office365Option();

                }


            }
            catch { }
        }

        /// <summary>
        /// Fills directoryTextBox with an output location and sets fileFilter. If the dialog is
        /// cancelled, both are left as they were.
        /// </summary>
        private void ChooseOutputPath(object sender, EventArgs e)
        {
            string ltext3, dateFormat, directory;
            DirectoryInfo di;

            // Every option except 0 and 12 picks a folder. A new subfolder, named by appending a
            // separator string and the current timestamp, is created at once.
            // Directory.CreateDirectory does nothing if it already exists, so two picks in the
            // same time unit share it.
            if ((savingOption != 0) && (savingOption != 12))
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    DateTime dt = DateTime.Now;
                    dateFormat = dt.ToString(StringResources.StringTable.DecodeString(2678));
                    directory = folderBrowserDialog.SelectedPath;
                    directory = directory + StringResources.StringTable.DecodeString(10538) + dateFormat;
                    di = Directory.CreateDirectory(directory);

                    directoryTextBox.Text = directory;
                    fileFilter = StringResources.StringTable.DecodeString(2711);
                }
            }
            else
            {
                // Option 0 picks a single output file whose default name is a fixed prefix plus
                // the current timestamp.
                if (savingOption == 0)
                {
                    
                    DateTime dt = DateTime.Now;
                    dateFormat = dt.ToString(StringResources.StringTable.DecodeString(2678));
                    ltext3 = StringResources.StringTable.DecodeString(9921) + dateFormat;

                    saveFileDialog.FileName = ltext3;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        directoryTextBox.Text = saveFileDialog.FileName;
                        // The dialog's FileName is put back to the generated default after the
                        // chosen path is copied out. Option 12's branch does not do this.
                        saveFileDialog.FileName = ltext3;
                        fileFilter = StringResources.StringTable.DecodeString(3025);
                    }
                }
                else if (savingOption == 12)
                {
                    
                    DateTime dt = DateTime.Now;
                    dateFormat = dt.ToString(StringResources.StringTable.DecodeString(2964));
                    ltext3 = StringResources.StringTable.DecodeString(9921) + dateFormat;

                    saveFileDialog.FileName = ltext3;
                    saveFileDialog.Filter = StringResources.StringTable.DecodeString(10231);
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        directoryTextBox.Text = saveFileDialog.FileName;
                        fileFilter = StringResources.StringTable.DecodeString(3025);
                    }
                }

            }
        }

    }
}
