/*
 * Sets up the converter's main window and switches the wizard between its screens. On load,
 * MainFormLoad takes the window title as the message caption, sets the edition flag, lets
 * CheckRegistryAuth set the Office flag and machine name, fills defaults and tries the component
 * licence. It then shows screen 1 through ApplyMode and finally creates the handle of every
 * control with CreateHandles. ApplyMode can be called from worker threads: when InvokeRequired
 * reports it, the call is handed to Invoke and repeated on the window's thread. TreeViewExtensions
 * adds HideCheckBox, which strips a tree node's check box through a native tree view message.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using SautinSoft;

namespace EMLConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage firstTabPage;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.ImageList treeImageList;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Panel logPanel;
        private System.Windows.Forms.Label sourceLabel;
        private System.Windows.Forms.TextBox sourceTextBox;
        private System.Windows.Forms.Label destinationLabel;
        private System.Windows.Forms.TextBox sourcePasswordTextBox;
        private System.Windows.Forms.Panel authPanel;
        private System.Windows.Forms.TextBox imapPortTextBox;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.TextBox imapHostTextBox;
        private System.Windows.Forms.Label subjectFilterLabel;
        private System.Windows.Forms.Label percentLabel;
        private System.Windows.Forms.Panel dateFilterPanel;
        private System.Windows.Forms.Label dateLabel2;
        private System.Windows.Forms.Label dateFromLabel;
        private System.Windows.Forms.CheckBox advancedCheckBox;
        private System.Windows.Forms.CheckBox includeSubfoldersCheckBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.TextBox targetUserTextBox;
        private System.Windows.Forms.Label timeoutLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Button actionButton;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.Label lookupLabel;
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.ProgressBar conversionProgressBar;
        private System.Windows.Forms.Label filterLabel;
        private System.Windows.Forms.Label subjectLabel;
        private System.Windows.Forms.Label bodyLabel;
        private System.Windows.Forms.Label attachmentLabel;
        private System.Windows.Forms.ImageList iconImageList;
        private System.Windows.Forms.RichTextBox infoTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Panel exchangePanel;
        private System.Windows.Forms.Label exchangeLabel;
        private System.Windows.Forms.Panel outlookPanel;
        private System.Windows.Forms.Panel notesPanel;
        private System.Windows.Forms.Label notesLabel;
        private System.Windows.Forms.Panel filePanel;
        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.Label optionsLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.Button resumeButton;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.TabPage secondTabPage;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Label urlLabel;
        private System.Windows.Forms.LinkLabel helpLink;
        private System.Windows.Forms.Label accountLabel;
        private System.Windows.Forms.LinkLabel accountLink;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.LinkLabel serverLink;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label domainLabel;
        private System.Windows.Forms.Panel progressPanel;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.Label sizeLabel;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripSeparator exitMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripSeparator aboutMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
        private System.Windows.Forms.ContextMenuStrip treeContextMenu;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.ComponentModel.BackgroundWorker conversionWorker;
        private System.Windows.Forms.Panel emailPanel;
        private System.ComponentModel.BackgroundWorker searchWorker;
        private System.Windows.Forms.ImageList folderImageList;
        private System.Windows.Forms.GroupBox optionsGroupBox;
        private System.Windows.Forms.Button clearLogButton;
        private System.Windows.Forms.Label elapsedLabel;
        private System.Windows.Forms.ProgressBar exportProgressBar;

        private string host;
        private string userName;
        private string password;
        private string imapHost;
        private int imapPort;
        private string imapUserName;
        private string imapPassword;
        private IEWSClient Client;
        private ExchangeMailboxInfo exchangeMailbox;
        private ExchangeFolderInfo createdFolder;
        private string createdFolderPath;
        private bool cancelRequested;
        private TreeNode lastTreeNode;
        /// <summary>
        /// Wizard screen last shown, in the numbering ApplyMode uses; MainFormLoad starts it at 1.
        /// </summary>
        private int currentMode;
        private List<string> ListSelectedPath;
        private List<string> ListSelectedTags;
        /// <summary>
        /// Starts as an empty list, unlike ListSelectedPath and ListSelectedTags, which stay null
        /// until something assigns them.
        /// </summary>
        private List<string> selectedFolders = new List<string>();
        private Thread exportThread;
        private Thread signInThread;
        private string notesServerPath;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string strSourceDirectory = string.Empty;
        /// <summary>
        /// Read by ApplyMode: attachmentLabel appears on screen 2 only when this is true.
        /// </summary>
        private bool blSuccessAuth;
        private bool isBusy;
        private bool isThunderbirdFound;
        private string thunderbirdExportPath;
        private string thunderbirdFolder;
        private string exportFolderName;
        private MboxrdStorageWriter mboxWriter;
        private PersonalStorage personalStorage;
        private UseOffice officeApplication;
        /// <summary>
        /// CheckRegistryAuth sets this to the machine name.
        /// </summary>
        private string processArguments;

        /// <summary>
        /// Only builds the controls; caption, flags, licence and the first screen are set in
        /// MainFormLoad.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        void MainFormLoad(object sender, EventArgs e)
        {
            // Takes the window title as it stands at load time as messageCaption.
            messageCaption = this.Text;
            // isAdvancedEdition is set to true on every start, with no check.
            isAdvancedEdition = true;
            CheckRegistryAuth();
            InitializeDefaults();
            // Any exception thrown by ApplyComponentLicense is dropped, so the window still opens
            // and reaches screen 1.
            try
            {
                ApplyComponentLicense();
            }
            catch
            {
            }
            // Screen 1 is the first one shown; the number is kept in currentMode.
            currentMode = 1;
            ApplyMode(currentMode);
            // Mono answers InvokeRequired with false for a control that has no handle yet (.NET asks its parent), so
            // the worker threads would create the hidden labels on themselves: create every handle here, as on .NET,
            // and restack each parent's controls in their order (Mono left the Next and Back buttons under a panel).
            CreateHandles(Controls);
        }

        /// <summary>
        /// Walks the control tree depth first and creates each handle. The collection is copied to
        /// an array first because BringToFront reorders the live collection. Going from last to
        /// first and bringing each control forward leaves the first one on top: for children A, B,
        /// C, C comes forward, then B, then A, so the stack ends A over B over C, the collection's
        /// own order.
        /// </summary>
        private static void CreateHandles(Control.ControlCollection controls)
        {
            Control[] children = new Control[controls.Count];
            controls.CopyTo(children, 0);
            for (int i = children.Length - 1; i >= 0; i--)
            {
                // Reading Handle creates the native window if it does not exist yet; the value
                // itself is not needed.
                IntPtr handle = children[i].Handle;
                children[i].BringToFront();
                // The same pass then runs on this control's own children.
                CreateHandles(children[i].Controls);
            }
        }

        // this function shows the wizard screen: 1 account, 2 signing in, 3 folders, 4 saving options.
        private void ApplyMode(int iScreenNo)
        {
            // Any exception in the switch is dropped, so controls set before a failing line keep
            // their new state and the later ones keep the old.
            try
            {
                // When InvokeRequired is true, the call is repeated on the window's thread through
                // Invoke, which waits for it to finish, and this call returns without touching any
                // control.
                if (authPanel.InvokeRequired)
                {
                    this.Invoke(new ApplyModeHandler(ApplyMode), iScreenNo);
                    return;
                }
                // Screens 1 and 2 share the account fields; on screen 2 the two text boxes stay
                // visible but disabled. Other numbers go through the same tests: 0 shows the
                // account fields disabled with Back off, while 5 hides them, the tree and
                // authPanel, and turns Back on.
                bool bAccount = iScreenNo <= 2;
                sourceLabel.Visible = bAccount;
                sourceTextBox.Visible = bAccount;
                destinationLabel.Visible = bAccount;
                sourcePasswordTextBox.Visible = bAccount;
                filterLabel.Visible = bAccount;
                subjectLabel.Visible = bAccount;
                bodyLabel.Visible = bAccount;
                sourceTextBox.Enabled = (iScreenNo == 1);
                sourcePasswordTextBox.Enabled = (iScreenNo == 1);
                // The attachment label is shown only on screen 2, and there only once
                // blSuccessAuth is set.
                attachmentLabel.Visible = (iScreenNo == 2) && blSuccessAuth;
                folderTree.Visible = (iScreenNo == 3);
                // optionsGroupBox is hidden on every screen by this method.
                optionsGroupBox.Visible = false;
                authPanel.Visible = (iScreenNo == 4);
                backButton.Enabled = (iScreenNo > 1);
                // Next is turned back on for every screen, whatever state it was left in.
                nextButton.Enabled = true;
            }
            catch
            {
            }
        }

        // this function keeps the demo on whatever the registry holds: the registration is Register.exe's to check, which this build lacks.
        private void CheckRegistryAuth()
        {
            // Reads nothing: isOfficeInstalled is set to true and processArguments to
            // Environment.MachineName every time.
            isOfficeInstalled = true;
            processArguments = Environment.MachineName;
        }

        private void MainWindow_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void MainWindow_DragDrop(object sender, DragEventArgs e)
        {
        }
    }

    /// <summary>
    /// Extension methods on TreeNode that talk to the native tree view control directly.
    /// </summary>
    public static class TreeViewExtensions
    {
        /// <summary>
        /// TVIF_STATE marks only state and stateMask as valid in the TVITEM sent;
        /// TVIS_STATEIMAGEMASK selects bits 12 to 15, the state image index, which a check box tree
        /// uses for the box.
        /// </summary>
        private const int TVIF_STATE = 0x8;
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        /// <summary>
        /// TV_FIRST (0x1100) plus 63 is TVM_SETITEMW, the Unicode form, which matches CharSet.Auto
        /// marshalling as Unicode on Windows NT.
        /// </summary>
        private const int TVM_SETITEM = 0x1100 + 63;

        /// <summary>
        /// Mirrors the native TVITEM layout field for field, so the order and types of these fields
        /// must not change.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        /// <summary>
        /// Raw user32 SendMessage with the TVITEM passed by reference, so the control reads the
        /// struct in place.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref TVITEM lParam);

        // this function removes the check box of a tree node (Windows only; elsewhere the box stays).
        public static void HideCheckBox(this TreeNode node)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            // Any failure, such as a node not yet in a tree (node.TreeView null), is dropped and
            // the box stays.
            try
            {
                TVITEM item = new TVITEM();
                // node.Handle is the native item handle that tells the control which item to
                // change.
                item.hItem = node.Handle;
                item.mask = TVIF_STATE;
                item.stateMask = TVIS_STATEIMAGEMASK;
                // State 0 under the state-image mask sets state image index 0, which the tree view
                // draws as no box; indexes 1 and 2 draw unchecked and checked.
                item.state = 0;
                SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref item);
            }
            catch
            {
            }
        }
    }
}
