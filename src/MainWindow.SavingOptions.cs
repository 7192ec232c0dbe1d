/*
 * Reconfigures the wizard's output controls whenever a saving option is chosen, and reports
 * authentication, progress and count updates that may arrive from other threads. ApplySavingOption
 * reads savingOptionComboBox's index into savingOption and, by index, sets up one of four targets:
 * a single file with a save dialog (0 and 12), account fields (15 to 21), a profile folder found
 * under the roaming application data folder (14), or a dated export folder on the desktop (any
 * other index). Each status method takes an int code and re-invokes itself on the form's thread
 * with Invoke when needed. Each also swallows any exception, so a failed update never reaches the
 * caller. ApplyComponentLicense passes license data from the string table to the Aspose.Email
 * License class.
 */
#region Using Directives

using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aspose.Email;
using StringResources;

#endregion

namespace EMLConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles a change of saving option. It first resets the state shared across options: the
        /// target path is cleared, the action button is re-enabled and the subfolder box is
        /// unchecked, so nothing from the previous option carries over. Every branch then sets
        /// fileFilter and directoryTextBox, except option 14 when its lookup fails.
        /// </summary>
        private void ApplySavingOption(object sender, EventArgs e)
        {
            directoryTextBox.Text = "";
            actionButton.Enabled = true;

            includeSubfoldersCheckBox.Checked = false;
            savingOption = savingOptionComboBox.SelectedIndex;

            // Index 0 targets a single output file. The local path box and the action button are
            // shown, and every account and folder control is hidden.
            if (savingOption == 0)
            {
                usernameLabel.Visible = true;
                directoryTextBox.Visible = true;
                actionButton.Visible = true;
                portLabel.Visible = false;
                targetUserTextBox.Visible = false;
                timeoutLabel.Visible = false;
                passwordTextBox.Visible = false;
                subjectFilterLabel.Visible = false;
                pathLabel.Visible = false;
                imapHostTextBox.Visible = false;
                imapPortTextBox.Visible = false;
                includeSubfoldersCheckBox.Visible = false;
                folderComboBox2.Visible = false;
                folderLabel.Visible = false;
                // The desktop path also becomes the dialog's starting folder, and below it is
                // extended into a full default file path.
                directoryTextBox.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                saveFileDialog.InitialDirectory = directoryTextBox.Text;
                fileFilter = StringTable.DecodeString(3025);
                // A string-table format passed to DateTime.ToString stamps the default name with
                // the local time at which the option was picked.
                string strDate = DateTime.Now.ToString(StringTable.DecodeString(2678));
                string strFileName = StringTable.DecodeString(9921) + strDate;
                saveFileDialog.FileName = strFileName;
                saveFileDialog.Filter = StringTable.DecodeString(9525);
                // The visible path is the desktop, a separator entry, the same file name given to
                // the dialog and an extension entry, so the text box and the dialog name agree.
                directoryTextBox.Text = directoryTextBox.Text + StringTable.DecodeString(2749) + strFileName + StringTable.DecodeString(9934);



            }
            else
            {
                // Indices 15 to 21 need account input rather than a local path. The path controls
                // are hidden, and portLabel's caption is picked per index from its own
                // string-table entry.
                if (savingOption == 15 || savingOption == 16 || savingOption == 17 || savingOption == 18 || savingOption == 19 || savingOption == 20 || savingOption == 21)
                {

                    if (savingOption == 15)
                        portLabel.Text = StringTable.DecodeString(9943);
                    else if (savingOption == 16)
                        portLabel.Text = StringTable.DecodeString(9988);
                    else if (savingOption == 17)
                        portLabel.Text = StringTable.DecodeString(10037);
                    else if (savingOption == 18)
                        portLabel.Text = StringTable.DecodeString(5844);
                    else if (savingOption == 19)
                        portLabel.Text = StringTable.DecodeString(10090);
                    else if (savingOption == 20)
                        portLabel.Text = StringTable.DecodeString(10137);
                    else if (savingOption == 21)
                        portLabel.Text = StringTable.DecodeString(10184);
                    fileFilter = StringTable.DecodeString(2711);

                    includeSubfoldersCheckBox.Visible = false;
                    folderComboBox2.Visible = false;
                    folderLabel.Visible = false;
                    usernameLabel.Visible = false;
                    directoryTextBox.Visible = false;
                    actionButton.Visible = false;


                    portLabel.Visible = true;
                    targetUserTextBox.Visible = true;
                    timeoutLabel.Visible = true;
                    passwordTextBox.Visible = true;

                    // directoryTextBox is hidden here, but it still gets a timestamp so it isn't
                    // left empty after the reset above.
                    directoryTextBox.Text = DateTime.Now.ToString(StringTable.DecodeString(2678));


                    // Only index 21 shows the extra host and port inputs. The else branch hides
                    // them again when switching from 21 to another index in this range.
                    if (savingOption == 21)
                    {
                        subjectFilterLabel.Visible = true;
                        pathLabel.Visible = true;
                        imapHostTextBox.Visible = true;
                        imapPortTextBox.Visible = true;
                    }
                    else
                    {
                        subjectFilterLabel.Visible = false;
                        pathLabel.Visible = false;
                        imapHostTextBox.Visible = false;
                        imapPortTextBox.Visible = false;
                    }
                }
                else if (savingOption == 12)
                {
                    usernameLabel.Visible = true;
                    directoryTextBox.Visible = true;
                    actionButton.Visible = true;

                    portLabel.Visible = false;
                    targetUserTextBox.Visible = false;
                    timeoutLabel.Visible = false;
                    passwordTextBox.Visible = false;
                    subjectFilterLabel.Visible = false;
                    pathLabel.Visible = false;
                    imapHostTextBox.Visible = false;
                    imapPortTextBox.Visible = false;
                    includeSubfoldersCheckBox.Visible = false;
                    folderComboBox2.Visible = false;
                    folderLabel.Visible = false;

                    directoryTextBox.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

                    saveFileDialog.InitialDirectory = directoryTextBox.Text;

                    fileFilter = StringTable.DecodeString(3025);

                    string strDate = DateTime.Now.ToString(StringTable.DecodeString(2964));

                    string strFileName = StringTable.DecodeString(9921) + strDate;

                    saveFileDialog.FileName = strFileName;


                    saveFileDialog.Filter = StringTable.DecodeString(10231);

                    directoryTextBox.Text = directoryTextBox.Text + StringTable.DecodeString(2749) + strFileName + StringTable.DecodeString(10262);

                }
                else
                {

                    // The remaining indices write into a folder. The naming combo box and folder
                    // controls are shown by default, and the checks below then narrow what stays
                    // visible.
                    folderComboBox2.Visible = true;
                    folderLabel.Visible = true;
                    usernameLabel.Visible = true;
                    directoryTextBox.Visible = true;
                    actionButton.Visible = true;

                    portLabel.Visible = false;
                    targetUserTextBox.Visible = false;
                    timeoutLabel.Visible = false;
                    passwordTextBox.Visible = false;
                    subjectFilterLabel.Visible = false;
                    pathLabel.Visible = false;
                    imapHostTextBox.Visible = false;
                    imapPortTextBox.Visible = false;



                    // Index 14 reads from an existing profile instead of choosing an output path.
                    // The action button and naming controls are hidden, and isThunderbirdFound
                    // stays false until a profile is located.
                    if (savingOption == 14)
                    {
                        includeSubfoldersCheckBox.Visible = false;
                        isThunderbirdFound = false;
                        actionButton.Visible = false;
                        folderComboBox2.Visible = false;
                        folderLabel.Visible = false;

                        string strAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                        strAppDataPath += StringTable.DecodeString(10271);

                        // Without the base folder there is nothing to search, so a warning is
                        // shown and the method returns before fileFilter or the path is set.
                        if (!Directory.Exists(strAppDataPath))
                        {
                            MessageBox.Show(StringTable.DecodeString(2776), messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        fileFilter = StringTable.DecodeString(2711);

                        DirectoryInfo appDataDirectory = new DirectoryInfo(strAppDataPath);
                        string strProfilePath = string.Empty;

                        // Only the first subdirectory whose name ends with the suffix entry is
                        // taken. The order comes from the file system's enumeration, so when
                        // several folders match, this code does not decide which one wins.
                        foreach (DirectoryInfo directory in appDataDirectory.EnumerateDirectories())
                        {
                            if (directory.Name.EndsWith(StringTable.DecodeString(10314)))
                            {
                                strProfilePath = directory.FullName;
                                break;
                            }
                        }

                        // An empty strProfilePath means no folder matched. On success a fixed
                        // subpath is appended, and the result is stored in both thunderbirdFolder
                        // and the text box. On failure the text box keeps the empty value from the
                        // reset.
                        if (strProfilePath.Length > 0)
                        {
                            isThunderbirdFound = true;
                            strProfilePath += StringTable.DecodeString(10331);
                            thunderbirdFolder = strProfilePath;
                            directoryTextBox.Text = thunderbirdFolder;
                        }
                        else
                        {
                            MessageBox.Show(StringTable.DecodeString(10370), messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        // Indices 4 and 13 hide the naming combo box and its label, while all
                        // other indices here keep them. The subfolder box stays hidden either way.
                        if (savingOption != 4 && savingOption != 13)
                        {

                            folderComboBox2.Visible = true;
                            folderLabel.Visible = true;
                            includeSubfoldersCheckBox.Visible = false;

                        }
                        else
                        {

                            folderComboBox2.Visible = false;
                            folderLabel.Visible = false;
                            includeSubfoldersCheckBox.Visible = false;

                        }

                        if (includeSubfoldersCheckBox.Checked == true)
                        {
                            int intPosition = strSourceDirectory.LastIndexOf('\\');

                            if(intPosition != -1)
                            {
                                directoryTextBox.Text = strSourceDirectory.Substring(0, intPosition);
                            }
                            else
                               directoryTextBox.Text = strSourceDirectory;

                            fileFilter = StringTable.DecodeString(2711);
                            actionButton.Enabled = false;
                        }
                        else
                        {

                            // The default export folder is the desktop path followed by entry
                            // 10538 and the formatted local time, so picks made at different times
                            // give different folder names.
                            string strDate = DateTime.Now.ToString(StringTable.DecodeString(2678));

                            string strExportPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

                            strExportPath += StringTable.DecodeString(10538) + strDate;

                            directoryTextBox.Text = strExportPath;

                            fileFilter = StringTable.DecodeString(2711);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies folderComboBox2's selected index into nameFormat. When nothing is selected, -1 is
        /// copied as is.
        /// </summary>
        private void StoreSelectedIndex(object sender, EventArgs e)
        {
            nameFormat = folderComboBox2.SelectedIndex;
        }



        /// <summary>
        /// Shows the authentication outcome on attachmentLabel. Codes 0 and -1 each show their own
        /// message. Code 1 sets blSuccessAuth and isBusy to true and changes the text. Any other
        /// code changes nothing beyond the visibility set by the first block.
        /// </summary>
        private void ShowAuthStatus(int status)
        {
            try
            {
                // On the form's thread the label is made visible before any code-specific text is
                // set. This is what makes the status 1 text appear, because that branch never sets
                // Visible itself.
                if (attachmentLabel.InvokeRequired)
                    this.Invoke(new ShowAuthStatusHandler(ShowAuthStatus), status);
                else
                    attachmentLabel.Visible = true;
            }
            catch
            {
            }
            try
            {
                if (attachmentLabel.InvokeRequired)
                    this.Invoke(new ShowAuthStatusHandler(ShowAuthStatus), status);
                else
                {
                    if (status == 0)
                    {
                        attachmentLabel.Visible = true;
                        attachmentLabel.Text = StringTable.DecodeString(10553);
                    }
                    else if (status == 1)
                    {
                        blSuccessAuth = true;
                        attachmentLabel.Text = StringTable.DecodeString(10608);
                        isBusy = true;
                    }
                    else if (status == -1)
                    {
                        attachmentLabel.Visible = true;
                        attachmentLabel.Text = StringTable.DecodeString(10707);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the progress bar and dateLabel, moves the bar for positive codes, and writes a
        /// status message that includes exportFolderName. The bar and the label are updated in
        /// separate try blocks, so a failure in one does not stop the other.
        /// </summary>
        private void UpdateProgress(int status)
        {

            try
            {
                if (authPanel.InvokeRequired)
                {
                    this.Invoke(new ProgressHandler(UpdateProgress), status);
                }
                else
                {
                    conversionProgressBar.Visible = true;
                    dateLabel.Visible = true;

                    // Only positive codes move the bar. A value outside the bar's Minimum to
                    // Maximum range makes ProgressBar throw ArgumentOutOfRangeException; the empty
                    // catch absorbs it, so the label block below still runs.
                    if (status > 0)
                    {
                        conversionProgressBar.Value = status;
                    }
                }

            }
            catch
            {
            }


            try
            {
                if (dateLabel.InvokeRequired)
                {
                    this.Invoke(new ProgressHandler(UpdateProgress), status);
                }
                else
                {
                    if (status == -1)
                    {
                        dateLabel.Visible = true;
                        dateLabel.Text = StringTable.DecodeString(10796);
                    }
                    else if (status == 0)
                    {
                        dateLabel.Visible = true;
                        dateLabel.Text = StringTable.DecodeString(10857);
                    }
                    else if (status == 1)
                    {
                        // Status 1 builds the same kind of message as the final branch, but ends
                        // with entry 10915 instead of 10942.
                        dateLabel.Visible = true;
                        string strMessage = string.Empty;
                        strMessage = strMessage + exportFolderName + StringTable.DecodeString(10908) + status.ToString() + StringTable.DecodeString(10915);

                        dateLabel.Text = strMessage;
                    }
                    else
                    {


                        // Any other code except -2 shows exportFolderName, entry 10908, the number
                        // and entry 10942. For example, status 7 gives exportFolderName + entry
                        // 10908 + "7" + entry 10942. Code -2 leaves the label unchanged.
                        if (status != -2)
                        {
                            dateLabel.Visible = true;
                            string strMessage = string.Empty;
                            strMessage = strMessage + exportFolderName + StringTable.DecodeString(10908) + status.ToString() + StringTable.DecodeString(10942);

                            dateLabel.Text = strMessage;
                        }
                    }

                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Code 0 hides percentLabel, and -2 leaves it as it is. Every other code, negatives such
        /// as -1 included, shows entry 4352 followed by the number; for example, 42 gives entry
        /// 4352 + "42". The status 1 branch and the final branch produce text in the same way.
        /// </summary>
        private void UpdateStatusLabel(int status)
        {

            try
            {
                if (percentLabel.InvokeRequired)
                {
                    this.Invoke(new CountHandler(UpdateStatusLabel), status);
                }
                else
                {
                    if (status == 0)
                    {
                        percentLabel.Visible = false;
                    }
                    else if (status == 1)
                    {
                        percentLabel.Visible = true;
                        string strMessage = string.Empty;
                        strMessage = StringTable.DecodeString(4352) + status.ToString();

                        percentLabel.Text = strMessage;
                    }
                    else
                    {


                        if (status != -2)
                        {
                            percentLabel.Visible = true;
                            string strMessage = string.Empty;
                            strMessage = StringTable.DecodeString(4352) + status.ToString();

                            percentLabel.Text = strMessage;
                        }
                    }

                }

            }
            catch
            {
            }
        }



        /// <summary>
        /// Reports overall conversion state on conversionProgressBar and dateLabel, with the same
        /// two-block layout as UpdateProgress. The first block is keyed on authPanel and the second
        /// on dateLabel.
        /// </summary>
        private void UpdateConversionStatus(int status)
        {
            try
            {
                if (authPanel.InvokeRequired)
                {
                    this.Invoke(new TotalCountHandler(UpdateConversionStatus), status);
                }
                else
                {
                    // Codes -1 and -2 end the display: each shows its own message and hides the
                    // bar. The second block handles them the same way, so the result is the same
                    // whichever block runs.
                    if (status == -1)
                    {
                        dateLabel.Visible = true;
                        dateLabel.Text = StringTable.DecodeString(10971);
                        conversionProgressBar.Visible = false;
                    }
                    else if (status == -2)
                    {
                        dateLabel.Visible = true;
                        dateLabel.Text = StringTable.DecodeString(11050);
                        conversionProgressBar.Visible = false;
                    }
                    else
                    {
                        conversionProgressBar.Visible = true;
                        dateLabel.Visible = true;

                        // Codes of 0 or above show the bar, but only positive ones set Value.
                        // Out-of-range values are absorbed by the catch.
                        if (status > 0)
                        {
                            conversionProgressBar.Value = status;
                        }
                    }
                }
            }
            catch
            {
            }

            try
            {
                if (dateLabel.InvokeRequired)
                {
                    this.Invoke(new TotalCountHandler(UpdateConversionStatus), status);
                }
                else
                {
                    if (status == -1)
                    {
                        dateLabel.Visible = true;
                        dateLabel.Text = StringTable.DecodeString(10971);
                        conversionProgressBar.Visible = false;
                    }
                    else if (status == -2)
                    {
                        dateLabel.Visible = true;
                        dateLabel.Text = StringTable.DecodeString(11050);
                        conversionProgressBar.Visible = false;
                    }
                    else if (status == 0)
                    {
                        dateLabel.Visible = true;
                        dateLabel.Text = StringTable.DecodeString(10857);
                    }
                    else if (status == 1)
                    {
                        // Status 1 shows a fixed pair of entries without the number.
                        dateLabel.Visible = true;
                        string strMessage = string.Empty;
                        strMessage = strMessage + StringTable.DecodeString(11125) + StringTable.DecodeString(11172);

                        dateLabel.Text = strMessage;
                    }
                    else
                    {
                        // Codes above 1 show entry 11187, the count and entry 11236; for example,
                        // 25 gives entry 11187 + "25" + entry 11236. Negative codes other than -1
                        // and -2 leave the text unchanged.
                        if (status > 1)
                        {
                            dateLabel.Visible = true;
                            string strMessage = string.Empty;
                            strMessage = strMessage + StringTable.DecodeString(11187) + status.ToString() + StringTable.DecodeString(11236);

                            dateLabel.Text = strMessage;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads license data for Aspose.Email from the string table rather than from a file. The
        /// text is UTF-8 encoded into an in-memory stream, which License.SetLicense reads. Nothing
        /// here catches exceptions, so if SetLicense rejects the data, the exception reaches the
        /// caller.
        /// </summary>
        private void ApplyComponentLicense()
        {
            string plainText = StringTable.DecodeString(11249);

            byte[] arrDataBytes = Encoding.UTF8.GetBytes(plainText);

            MemoryStream stream = new MemoryStream(arrDataBytes);

            License license = new License();
            license.SetLicense(stream);
        }

    }
}
