namespace EMLConverterWizard
{
	partial class MainWindow
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.mainTabControl = new System.Windows.Forms.TabControl();
			this.firstTabPage = new System.Windows.Forms.TabPage();
			this.nextButton = new System.Windows.Forms.Button();
			this.treeImageList = new System.Windows.Forms.ImageList(this.components);
			this.backButton = new System.Windows.Forms.Button();
			this.logPanel = new System.Windows.Forms.Panel();
			this.sourceLabel = new System.Windows.Forms.Label();
			this.sourceTextBox = new System.Windows.Forms.TextBox();
			this.destinationLabel = new System.Windows.Forms.Label();
			this.sourcePasswordTextBox = new System.Windows.Forms.TextBox();
			this.authPanel = new System.Windows.Forms.Panel();
			this.imapPortTextBox = new System.Windows.Forms.TextBox();
			this.pathLabel = new System.Windows.Forms.Label();
			this.imapHostTextBox = new System.Windows.Forms.TextBox();
			this.subjectFilterLabel = new System.Windows.Forms.Label();
			this.percentLabel = new System.Windows.Forms.Label();
			this.dateFilterPanel = new System.Windows.Forms.Panel();
			this.dateLabel2 = new System.Windows.Forms.Label();
			this.fromCheckBox = new System.Windows.Forms.CheckBox();
			this.dateFromLabel = new System.Windows.Forms.Label();
			this.fromTextBox = new System.Windows.Forms.TextBox();
			this.dateCheckBox = new System.Windows.Forms.CheckBox();
			this.toTextBox = new System.Windows.Forms.TextBox();
			this.dateToPicker = new System.Windows.Forms.DateTimePicker();
			this.filterSubjectTextBox = new System.Windows.Forms.TextBox();
			this.dateFromPicker = new System.Windows.Forms.DateTimePicker();
			this.subjectCheckBox = new System.Windows.Forms.CheckBox();
			this.toCheckBox = new System.Windows.Forms.CheckBox();
			this.advancedCheckBox = new System.Windows.Forms.CheckBox();
			this.includeSubfoldersCheckBox = new System.Windows.Forms.CheckBox();
			this.folderComboBox2 = new System.Windows.Forms.ComboBox();
			this.folderLabel = new System.Windows.Forms.Label();
			this.portLabel = new System.Windows.Forms.Label();
			this.targetUserTextBox = new System.Windows.Forms.TextBox();
			this.timeoutLabel = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.actionButton = new System.Windows.Forms.Button();
			this.usernameLabel = new System.Windows.Forms.Label();
			this.lookupLabel = new System.Windows.Forms.Label();
			this.savingOptionComboBox = new System.Windows.Forms.ComboBox();
			this.directoryTextBox = new System.Windows.Forms.TextBox();
			this.dateLabel = new System.Windows.Forms.Label();
			this.conversionProgressBar = new System.Windows.Forms.ProgressBar();
			this.filterLabel = new System.Windows.Forms.Label();
			this.subjectLabel = new System.Windows.Forms.Label();
			this.bodyLabel = new System.Windows.Forms.Label();
			this.attachmentLabel = new System.Windows.Forms.Label();
			this.folderTree = new System.Windows.Forms.TreeView();
			this.iconImageList = new System.Windows.Forms.ImageList(this.components);
			this.infoTextBox = new System.Windows.Forms.RichTextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.exchangePanel = new System.Windows.Forms.Panel();
			this.exchangeLabel = new System.Windows.Forms.Label();
			this.outlookPanel = new System.Windows.Forms.Panel();
			this.notesPanel = new System.Windows.Forms.Panel();
			this.notesLabel = new System.Windows.Forms.Label();
			this.filePanel = new System.Windows.Forms.Panel();
			this.fileLabel = new System.Windows.Forms.Label();
			this.optionsPanel = new System.Windows.Forms.Panel();
			this.optionsLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.treePanel = new System.Windows.Forms.Panel();
			this.resumeButton = new System.Windows.Forms.Button();
			this.pauseButton = new System.Windows.Forms.Button();
			this.secondTabPage = new System.Windows.Forms.TabPage();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.urlLabel = new System.Windows.Forms.Label();
			this.helpLink = new System.Windows.Forms.LinkLabel();
			this.accountLabel = new System.Windows.Forms.Label();
			this.accountLink = new System.Windows.Forms.LinkLabel();
			this.serverLabel = new System.Windows.Forms.Label();
			this.serverLink = new System.Windows.Forms.LinkLabel();
			this.userLabel = new System.Windows.Forms.Label();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.domainLabel = new System.Windows.Forms.Label();
			this.progressPanel = new System.Windows.Forms.Panel();
			this.fromLabel = new System.Windows.Forms.Label();
			this.sizeLabel = new System.Windows.Forms.Label();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.conversionWorker = new System.ComponentModel.BackgroundWorker();
			this.emailPanel = new System.Windows.Forms.Panel();
			this.searchWorker = new System.ComponentModel.BackgroundWorker();
			this.folderImageList = new System.Windows.Forms.ImageList(this.components);
			this.optionsGroupBox = new System.Windows.Forms.GroupBox();
			this.clearLogButton = new System.Windows.Forms.Button();
			this.elapsedLabel = new System.Windows.Forms.Label();
			this.exportProgressBar = new System.Windows.Forms.ProgressBar();
			this.mainTabControl.SuspendLayout();
			this.firstTabPage.SuspendLayout();
			this.logPanel.SuspendLayout();
			this.authPanel.SuspendLayout();
			this.dateFilterPanel.SuspendLayout();
			this.exchangePanel.SuspendLayout();
			this.treePanel.SuspendLayout();
			this.secondTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.progressPanel.SuspendLayout();
			this.optionsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainTabControl
			// 
			this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mainTabControl.Controls.Add(this.firstTabPage);
			this.mainTabControl.Controls.Add(this.secondTabPage);
			this.mainTabControl.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.mainTabControl.ImageList = this.treeImageList;
			this.mainTabControl.ItemSize = new System.Drawing.Size(94, 21);
			this.mainTabControl.Location = new System.Drawing.Point(9, 122);
			this.mainTabControl.Margin = new System.Windows.Forms.Padding(4);
			this.mainTabControl.Multiline = true;
			this.mainTabControl.Name = StringResources.StringTable.DecodeString(3727);
			this.mainTabControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.mainTabControl.SelectedIndex = 0;
			this.mainTabControl.ShowToolTips = true;
			this.mainTabControl.Size = new System.Drawing.Size(1232, 688);
			this.mainTabControl.TabIndex = 18;
			this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.OnStepNextClicked);
			// 
			// firstTabPage
			// 
			this.firstTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
			this.firstTabPage.Controls.Add(this.nextButton);
			this.firstTabPage.Controls.Add(this.backButton);
			this.firstTabPage.Controls.Add(this.logPanel);
			this.firstTabPage.Controls.Add(this.infoTextBox);
			this.firstTabPage.Controls.Add(this.browseButton);
			this.firstTabPage.Controls.Add(this.exchangePanel);
			this.firstTabPage.Controls.Add(this.statusLabel);
			this.firstTabPage.Controls.Add(this.treePanel);
			this.firstTabPage.ImageKey = StringResources.StringTable.DecodeString(3740);
			this.firstTabPage.Location = new System.Drawing.Point(4, 25);
			this.firstTabPage.Margin = new System.Windows.Forms.Padding(4);
			this.firstTabPage.Name = StringResources.StringTable.DecodeString(3753);
			this.firstTabPage.Padding = new System.Windows.Forms.Padding(4);
			this.firstTabPage.Size = new System.Drawing.Size(1224, 659);
			this.firstTabPage.TabIndex = 0;
			this.firstTabPage.Text = StringResources.StringTable.DecodeString(3772);
			this.firstTabPage.ToolTipText = StringResources.StringTable.DecodeString(3787);
			this.firstTabPage.Click += new System.EventHandler(this.OnLoadFormEvent);
			// 
			// nextButton
			// 
			this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.nextButton.BackColor = System.Drawing.Color.Transparent;
			this.nextButton.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Bold);
			this.nextButton.ImageKey = StringResources.StringTable.DecodeString(3844);
			this.nextButton.ImageList = this.treeImageList;
			this.nextButton.Location = new System.Drawing.Point(1063, 596);
			this.nextButton.Margin = new System.Windows.Forms.Padding(4);
			this.nextButton.Name = StringResources.StringTable.DecodeString(3853);
			this.nextButton.Size = new System.Drawing.Size(131, 39);
			this.nextButton.TabIndex = 0;
			this.nextButton.Text = StringResources.StringTable.DecodeString(1982);
			this.nextButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.nextButton.UseVisualStyleBackColor = false;
			this.nextButton.Click += new System.EventHandler(this.StartConversion);
			// 
			// treeImageList
			// 
			this.treeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.treeImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.treeImageList.TransparentColor = System.Drawing.Color.White;
			// 
			// backButton
			// 
			this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.backButton.BackColor = System.Drawing.Color.Transparent;
			this.backButton.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.backButton.ForeColor = System.Drawing.Color.Black;
			this.backButton.ImageKey = StringResources.StringTable.DecodeString(3844);
			this.backButton.ImageList = this.treeImageList;
			this.backButton.Location = new System.Drawing.Point(920, 596);
			this.backButton.Margin = new System.Windows.Forms.Padding(4);
			this.backButton.Name = StringResources.StringTable.DecodeString(3874);
			this.backButton.Size = new System.Drawing.Size(131, 39);
			this.backButton.TabIndex = 1;
			this.backButton.Text = StringResources.StringTable.DecodeString(3903);
			this.backButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.backButton.UseVisualStyleBackColor = false;
			this.backButton.Click += new System.EventHandler(this.ConfirmGoBack);
			// 
			// logPanel
			// 
			this.logPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.logPanel.BackColor = System.Drawing.Color.White;
			this.logPanel.Controls.Add(this.sourceLabel);
			this.logPanel.Controls.Add(this.sourceTextBox);
			this.logPanel.Controls.Add(this.destinationLabel);
			this.logPanel.Controls.Add(this.sourcePasswordTextBox);
			this.logPanel.Controls.Add(this.authPanel);
			this.logPanel.Controls.Add(this.filterLabel);
			this.logPanel.Controls.Add(this.subjectLabel);
			this.logPanel.Controls.Add(this.bodyLabel);
			this.logPanel.Controls.Add(this.attachmentLabel);
			this.logPanel.Controls.Add(this.folderTree);
			this.logPanel.Location = new System.Drawing.Point(0, 0);
			this.logPanel.Margin = new System.Windows.Forms.Padding(4);
			this.logPanel.Name = StringResources.StringTable.DecodeString(3928);
			this.logPanel.Size = new System.Drawing.Size(1213, 569);
			this.logPanel.TabIndex = 22;
			this.logPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnOverlayPaint);
			// 
			// sourceLabel
			// 
			this.sourceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sourceLabel.AutoSize = true;
			this.sourceLabel.BackColor = System.Drawing.Color.Transparent;
			this.sourceLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.sourceLabel.ForeColor = System.Drawing.Color.Black;
			this.sourceLabel.Location = new System.Drawing.Point(37, 59);
			this.sourceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.sourceLabel.Name = StringResources.StringTable.DecodeString(3961);
			this.sourceLabel.Size = new System.Drawing.Size(162, 23);
			this.sourceLabel.TabIndex = 124;
			this.sourceLabel.Text = StringResources.StringTable.DecodeString(3994);
			// 
			// sourceTextBox
			// 
			this.sourceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sourceTextBox.BackColor = System.Drawing.Color.White;
			this.sourceTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.sourceTextBox.Location = new System.Drawing.Point(217, 59);
			this.sourceTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.sourceTextBox.Name = StringResources.StringTable.DecodeString(4025);
			this.sourceTextBox.Size = new System.Drawing.Size(821, 27);
			this.sourceTextBox.TabIndex = 0;
			// 
			// destinationLabel
			// 
			this.destinationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.destinationLabel.AutoSize = true;
			this.destinationLabel.BackColor = System.Drawing.Color.Transparent;
			this.destinationLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.destinationLabel.ForeColor = System.Drawing.Color.Black;
			this.destinationLabel.Location = new System.Drawing.Point(80, 114);
			this.destinationLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.destinationLabel.Name = StringResources.StringTable.DecodeString(4054);
			this.destinationLabel.Size = new System.Drawing.Size(116, 23);
			this.destinationLabel.TabIndex = 122;
			this.destinationLabel.Text = StringResources.StringTable.DecodeString(4081);
			// 
			// sourcePasswordTextBox
			// 
			this.sourcePasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sourcePasswordTextBox.BackColor = System.Drawing.Color.White;
			this.sourcePasswordTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.sourcePasswordTextBox.Location = new System.Drawing.Point(217, 113);
			this.sourcePasswordTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.sourcePasswordTextBox.Name = StringResources.StringTable.DecodeString(4102);
			this.sourcePasswordTextBox.Size = new System.Drawing.Size(821, 27);
			this.sourcePasswordTextBox.TabIndex = 123;
			this.sourcePasswordTextBox.UseSystemPasswordChar = true;
			// 
			// authPanel
			// 
			this.authPanel.BackColor = System.Drawing.Color.White;
			this.authPanel.Controls.Add(this.imapPortTextBox);
			this.authPanel.Controls.Add(this.pathLabel);
			this.authPanel.Controls.Add(this.imapHostTextBox);
			this.authPanel.Controls.Add(this.subjectFilterLabel);
			this.authPanel.Controls.Add(this.percentLabel);
			this.authPanel.Controls.Add(this.dateFilterPanel);
			this.authPanel.Controls.Add(this.advancedCheckBox);
			this.authPanel.Controls.Add(this.includeSubfoldersCheckBox);
			this.authPanel.Controls.Add(this.folderComboBox2);
			this.authPanel.Controls.Add(this.folderLabel);
			this.authPanel.Controls.Add(this.portLabel);
			this.authPanel.Controls.Add(this.targetUserTextBox);
			this.authPanel.Controls.Add(this.timeoutLabel);
			this.authPanel.Controls.Add(this.passwordTextBox);
			this.authPanel.Controls.Add(this.actionButton);
			this.authPanel.Controls.Add(this.usernameLabel);
			this.authPanel.Controls.Add(this.lookupLabel);
			this.authPanel.Controls.Add(this.savingOptionComboBox);
			this.authPanel.Controls.Add(this.directoryTextBox);
			this.authPanel.Controls.Add(this.dateLabel);
			this.authPanel.Controls.Add(this.conversionProgressBar);
			this.authPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.authPanel.Location = new System.Drawing.Point(0, 0);
			this.authPanel.Margin = new System.Windows.Forms.Padding(4);
			this.authPanel.Name = StringResources.StringTable.DecodeString(4133);
			this.authPanel.Size = new System.Drawing.Size(1213, 569);
			this.authPanel.TabIndex = 0;
			// 
			// imapPortTextBox
			// 
			this.imapPortTextBox.BackColor = System.Drawing.Color.White;
			this.imapPortTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.imapPortTextBox.Location = new System.Drawing.Point(914, 160);
			this.imapPortTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.imapPortTextBox.Name = StringResources.StringTable.DecodeString(4156);
			this.imapPortTextBox.Size = new System.Drawing.Size(242, 27);
			this.imapPortTextBox.TabIndex = 5;
			this.imapPortTextBox.Text = StringResources.StringTable.DecodeString(4183);
			this.imapPortTextBox.Visible = false;
			this.imapPortTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnDigitsKeyPress);
			// 
			// pathLabel
			// 
			this.pathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pathLabel.AutoSize = true;
			this.pathLabel.BackColor = System.Drawing.Color.Transparent;
			this.pathLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.pathLabel.ForeColor = System.Drawing.Color.Black;
			this.pathLabel.Location = new System.Drawing.Point(734, 162);
			this.pathLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.pathLabel.Name = StringResources.StringTable.DecodeString(4190);
			this.pathLabel.Size = new System.Drawing.Size(152, 23);
			this.pathLabel.TabIndex = 134;
			this.pathLabel.Text = StringResources.StringTable.DecodeString(4213);
			this.pathLabel.Visible = false;
			// 
			// imapHostTextBox
			// 
			this.imapHostTextBox.BackColor = System.Drawing.Color.White;
			this.imapHostTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.imapHostTextBox.Location = new System.Drawing.Point(251, 160);
			this.imapHostTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.imapHostTextBox.Name = StringResources.StringTable.DecodeString(4242);
			this.imapHostTextBox.Size = new System.Drawing.Size(353, 27);
			this.imapHostTextBox.TabIndex = 5;
			this.imapHostTextBox.Visible = false;
			// 
			// subjectFilterLabel
			// 
			this.subjectFilterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.subjectFilterLabel.AutoSize = true;
			this.subjectFilterLabel.BackColor = System.Drawing.Color.Transparent;
			this.subjectFilterLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.subjectFilterLabel.ForeColor = System.Drawing.Color.Black;
			this.subjectFilterLabel.Location = new System.Drawing.Point(109, 162);
			this.subjectFilterLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.subjectFilterLabel.Name = StringResources.StringTable.DecodeString(4265);
			this.subjectFilterLabel.Size = new System.Drawing.Size(124, 23);
			this.subjectFilterLabel.TabIndex = 132;
			this.subjectFilterLabel.Text = StringResources.StringTable.DecodeString(4284);
			this.subjectFilterLabel.Visible = false;
			// 
			// percentLabel
			// 
			this.percentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.percentLabel.AutoSize = true;
			this.percentLabel.BackColor = System.Drawing.Color.Transparent;
			this.percentLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.percentLabel.ForeColor = System.Drawing.Color.Black;
			this.percentLabel.Location = new System.Drawing.Point(907, 511);
			this.percentLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.percentLabel.Name = StringResources.StringTable.DecodeString(4307);
			this.percentLabel.Size = new System.Drawing.Size(181, 18);
			this.percentLabel.TabIndex = 131;
			this.percentLabel.Text = StringResources.StringTable.DecodeString(4352);
			this.percentLabel.Visible = false;
			// 
			// dateFilterPanel
			// 
			this.dateFilterPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dateFilterPanel.BackColor = System.Drawing.Color.AliceBlue;
			this.dateFilterPanel.Controls.Add(this.dateLabel2);
			this.dateFilterPanel.Controls.Add(this.fromCheckBox);
			this.dateFilterPanel.Controls.Add(this.dateFromLabel);
			this.dateFilterPanel.Controls.Add(this.fromTextBox);
			this.dateFilterPanel.Controls.Add(this.dateCheckBox);
			this.dateFilterPanel.Controls.Add(this.toTextBox);
			this.dateFilterPanel.Controls.Add(this.dateToPicker);
			this.dateFilterPanel.Controls.Add(this.filterSubjectTextBox);
			this.dateFilterPanel.Controls.Add(this.dateFromPicker);
			this.dateFilterPanel.Controls.Add(this.subjectCheckBox);
			this.dateFilterPanel.Controls.Add(this.toCheckBox);
			this.dateFilterPanel.Location = new System.Drawing.Point(33, 266);
			this.dateFilterPanel.Margin = new System.Windows.Forms.Padding(4);
			this.dateFilterPanel.Name = StringResources.StringTable.DecodeString(4395);
			this.dateFilterPanel.Size = new System.Drawing.Size(1140, 218);
			this.dateFilterPanel.TabIndex = 130;
			// 
			// dateLabel2
			// 
			this.dateLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dateLabel2.AutoSize = true;
			this.dateLabel2.BackColor = System.Drawing.Color.Transparent;
			this.dateLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.dateLabel2.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dateLabel2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.dateLabel2.Location = new System.Drawing.Point(24, 182);
			this.dateLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.dateLabel2.Name = StringResources.StringTable.DecodeString(4434);
			this.dateLabel2.Size = new System.Drawing.Size(252, 20);
			this.dateLabel2.TabIndex = 145;
			this.dateLabel2.Text = StringResources.StringTable.DecodeString(4469);
			this.dateLabel2.Click += new System.EventHandler(this.OnHelpLinkClicked);
			// 
			// fromCheckBox
			// 
			this.fromCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fromCheckBox.AutoSize = true;
			this.fromCheckBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.fromCheckBox.Location = new System.Drawing.Point(25, 46);
			this.fromCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this.fromCheckBox.Name = StringResources.StringTable.DecodeString(4539);
			this.fromCheckBox.Size = new System.Drawing.Size(75, 27);
			this.fromCheckBox.TabIndex = 3;
			this.fromCheckBox.Text = StringResources.StringTable.DecodeString(4564);
			this.fromCheckBox.UseVisualStyleBackColor = true;
			// 
			// dateFromLabel
			// 
			this.dateFromLabel.AutoSize = true;
			this.dateFromLabel.BackColor = System.Drawing.Color.Transparent;
			this.dateFromLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dateFromLabel.ForeColor = System.Drawing.Color.Black;
			this.dateFromLabel.Location = new System.Drawing.Point(521, 7);
			this.dateFromLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.dateFromLabel.Name = StringResources.StringTable.DecodeString(4573);
			this.dateFromLabel.Size = new System.Drawing.Size(19, 23);
			this.dateFromLabel.TabIndex = 2;
			this.dateFromLabel.Text = StringResources.StringTable.DecodeString(4592);
			// 
			// fromTextBox
			// 
			this.fromTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fromTextBox.BackColor = System.Drawing.Color.White;
			this.fromTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.fromTextBox.Location = new System.Drawing.Point(184, 46);
			this.fromTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.fromTextBox.Name = StringResources.StringTable.DecodeString(4595);
			this.fromTextBox.Size = new System.Drawing.Size(836, 30);
			this.fromTextBox.TabIndex = 5;
			// 
			// dateCheckBox
			// 
			this.dateCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dateCheckBox.AutoSize = true;
			this.dateCheckBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dateCheckBox.Location = new System.Drawing.Point(25, 6);
			this.dateCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this.dateCheckBox.Name = StringResources.StringTable.DecodeString(4618);
			this.dateCheckBox.Size = new System.Drawing.Size(131, 27);
			this.dateCheckBox.TabIndex = 0;
			this.dateCheckBox.Text = StringResources.StringTable.DecodeString(4643);
			this.dateCheckBox.UseVisualStyleBackColor = true;
			// 
			// toTextBox
			// 
			this.toTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.toTextBox.BackColor = System.Drawing.Color.White;
			this.toTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.toTextBox.Location = new System.Drawing.Point(184, 85);
			this.toTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.toTextBox.Name = StringResources.StringTable.DecodeString(4664);
			this.toTextBox.Size = new System.Drawing.Size(836, 30);
			this.toTextBox.TabIndex = 7;
			// 
			// dateToPicker
			// 
			this.dateToPicker.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dateToPicker.Location = new System.Drawing.Point(543, 4);
			this.dateToPicker.Margin = new System.Windows.Forms.Padding(4);
			this.dateToPicker.Name = StringResources.StringTable.DecodeString(4683);
			this.dateToPicker.Size = new System.Drawing.Size(332, 30);
			this.dateToPicker.TabIndex = 136;
			// 
			// filterSubjectTextBox
			// 
			this.filterSubjectTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.filterSubjectTextBox.BackColor = System.Drawing.Color.White;
			this.filterSubjectTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.filterSubjectTextBox.Location = new System.Drawing.Point(184, 127);
			this.filterSubjectTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.filterSubjectTextBox.Name = StringResources.StringTable.DecodeString(4716);
			this.filterSubjectTextBox.Size = new System.Drawing.Size(836, 30);
			this.filterSubjectTextBox.TabIndex = 9;
			// 
			// dateFromPicker
			// 
			this.dateFromPicker.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dateFromPicker.Location = new System.Drawing.Point(184, 5);
			this.dateFromPicker.Margin = new System.Windows.Forms.Padding(4);
			this.dateFromPicker.Name = StringResources.StringTable.DecodeString(4745);
			this.dateFromPicker.Size = new System.Drawing.Size(332, 30);
			this.dateFromPicker.TabIndex = 1;
			// 
			// subjectCheckBox
			// 
			this.subjectCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.subjectCheckBox.AutoSize = true;
			this.subjectCheckBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.subjectCheckBox.Location = new System.Drawing.Point(25, 124);
			this.subjectCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this.subjectCheckBox.Name = StringResources.StringTable.DecodeString(4782);
			this.subjectCheckBox.Size = new System.Drawing.Size(95, 27);
			this.subjectCheckBox.TabIndex = 8;
			this.subjectCheckBox.Text = StringResources.StringTable.DecodeString(4813);
			this.subjectCheckBox.UseVisualStyleBackColor = true;
			// 
			// toCheckBox
			// 
			this.toCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.toCheckBox.AutoSize = true;
			this.toCheckBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(4526), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.toCheckBox.Location = new System.Drawing.Point(25, 84);
			this.toCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this.toCheckBox.Name = StringResources.StringTable.DecodeString(4828);
			this.toCheckBox.Size = new System.Drawing.Size(53, 27);
			this.toCheckBox.TabIndex = 6;
			this.toCheckBox.Text = StringResources.StringTable.DecodeString(4849);
			this.toCheckBox.UseVisualStyleBackColor = true;
			// 
			// advancedCheckBox
			// 
			this.advancedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.advancedCheckBox.AutoSize = true;
			this.advancedCheckBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.advancedCheckBox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.advancedCheckBox.Location = new System.Drawing.Point(31, 236);
			this.advancedCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this.advancedCheckBox.Name = StringResources.StringTable.DecodeString(4854);
			this.advancedCheckBox.Size = new System.Drawing.Size(494, 27);
			this.advancedCheckBox.TabIndex = 6;
			this.advancedCheckBox.Text = StringResources.StringTable.DecodeString(4883);
			this.advancedCheckBox.UseVisualStyleBackColor = true;
			this.advancedCheckBox.CheckedChanged += new System.EventHandler(this.OnAdvancedCheckedChanged);
			// 
			// includeSubfoldersCheckBox
			// 
			this.includeSubfoldersCheckBox.AutoSize = true;
			this.includeSubfoldersCheckBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.includeSubfoldersCheckBox.ForeColor = System.Drawing.Color.DarkGreen;
			this.includeSubfoldersCheckBox.Location = new System.Drawing.Point(251, 107);
			this.includeSubfoldersCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.includeSubfoldersCheckBox.Name = StringResources.StringTable.DecodeString(4966);
			this.includeSubfoldersCheckBox.Size = new System.Drawing.Size(401, 22);
			this.includeSubfoldersCheckBox.TabIndex = 123;
			this.includeSubfoldersCheckBox.Text = StringResources.StringTable.DecodeString(5003);
			this.includeSubfoldersCheckBox.UseVisualStyleBackColor = true;
			this.includeSubfoldersCheckBox.CheckedChanged += new System.EventHandler(this.UpdateTextFromSource);
			// 
			// folderComboBox2
			// 
			this.folderComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.folderComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.folderComboBox2.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.folderComboBox2.FormattingEnabled = true;
			this.folderComboBox2.Items.AddRange(new object[] {
            StringResources.StringTable.DecodeString(5094),
            StringResources.StringTable.DecodeString(5149),
            StringResources.StringTable.DecodeString(5218),
            StringResources.StringTable.DecodeString(5287),
            StringResources.StringTable.DecodeString(5356),
            StringResources.StringTable.DecodeString(5443),
            StringResources.StringTable.DecodeString(5488),
            StringResources.StringTable.DecodeString(5545),
            StringResources.StringTable.DecodeString(5614),
            StringResources.StringTable.DecodeString(5683)});
			this.folderComboBox2.Location = new System.Drawing.Point(251, 159);
			this.folderComboBox2.Margin = new System.Windows.Forms.Padding(4);
			this.folderComboBox2.Name = StringResources.StringTable.DecodeString(5712);
			this.folderComboBox2.Size = new System.Drawing.Size(907, 26);
			this.folderComboBox2.TabIndex = 122;
			this.folderComboBox2.SelectedIndexChanged += new System.EventHandler(this.StoreSelectedIndex);
			// 
			// folderLabel
			// 
			this.folderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.folderLabel.AutoSize = true;
			this.folderLabel.BackColor = System.Drawing.Color.Transparent;
			this.folderLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.folderLabel.ForeColor = System.Drawing.Color.Black;
			this.folderLabel.Location = new System.Drawing.Point(24, 162);
			this.folderLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.folderLabel.Name = StringResources.StringTable.DecodeString(5749);
			this.folderLabel.Size = new System.Drawing.Size(211, 23);
			this.folderLabel.TabIndex = 121;
			this.folderLabel.Text = StringResources.StringTable.DecodeString(5764);
			// 
			// portLabel
			// 
			this.portLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.portLabel.AutoSize = true;
			this.portLabel.BackColor = System.Drawing.Color.Transparent;
			this.portLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.portLabel.ForeColor = System.Drawing.Color.Black;
			this.portLabel.Location = new System.Drawing.Point(23, 58);
			this.portLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.portLabel.Name = StringResources.StringTable.DecodeString(5805);
			this.portLabel.Size = new System.Drawing.Size(208, 23);
			this.portLabel.TabIndex = 120;
			this.portLabel.Text = StringResources.StringTable.DecodeString(5844);
			this.portLabel.Visible = false;
			// 
			// targetUserTextBox
			// 
			this.targetUserTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.targetUserTextBox.BackColor = System.Drawing.Color.White;
			this.targetUserTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.targetUserTextBox.Location = new System.Drawing.Point(251, 59);
			this.targetUserTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.targetUserTextBox.Name = StringResources.StringTable.DecodeString(5883);
			this.targetUserTextBox.Size = new System.Drawing.Size(907, 27);
			this.targetUserTextBox.TabIndex = 1;
			this.targetUserTextBox.Visible = false;
			// 
			// timeoutLabel
			// 
			this.timeoutLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.timeoutLabel.AutoSize = true;
			this.timeoutLabel.BackColor = System.Drawing.Color.Transparent;
			this.timeoutLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.timeoutLabel.ForeColor = System.Drawing.Color.Black;
			this.timeoutLabel.Location = new System.Drawing.Point(113, 114);
			this.timeoutLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.timeoutLabel.Name = StringResources.StringTable.DecodeString(5926);
			this.timeoutLabel.Size = new System.Drawing.Size(116, 23);
			this.timeoutLabel.TabIndex = 118;
			this.timeoutLabel.Text = StringResources.StringTable.DecodeString(4081);
			this.timeoutLabel.Visible = false;
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.passwordTextBox.BackColor = System.Drawing.Color.White;
			this.passwordTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.passwordTextBox.Location = new System.Drawing.Point(251, 114);
			this.passwordTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.passwordTextBox.Name = StringResources.StringTable.DecodeString(5961);
			this.passwordTextBox.Size = new System.Drawing.Size(907, 27);
			this.passwordTextBox.TabIndex = 4;
			this.passwordTextBox.UseSystemPasswordChar = true;
			this.passwordTextBox.Visible = false;
			// 
			// actionButton
			// 
			this.actionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.actionButton.BackColor = System.Drawing.Color.Transparent;
			this.actionButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.actionButton.FlatAppearance.BorderSize = 0;
			this.actionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.actionButton.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(6000), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.actionButton.ForeColor = System.Drawing.Color.White;
			this.actionButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringTable.DecodeString(6043))));
			this.actionButton.Location = new System.Drawing.Point(1169, 69);
			this.actionButton.Margin = new System.Windows.Forms.Padding(4);
			this.actionButton.Name = StringResources.StringTable.DecodeString(6070);
			this.actionButton.Size = new System.Drawing.Size(37, 36);
			this.actionButton.TabIndex = 3;
			this.actionButton.UseVisualStyleBackColor = false;
			this.actionButton.Click += new System.EventHandler(this.ChooseOutputPath);
			// 
			// usernameLabel
			// 
			this.usernameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.usernameLabel.AutoSize = true;
			this.usernameLabel.BackColor = System.Drawing.Color.Transparent;
			this.usernameLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.usernameLabel.ForeColor = System.Drawing.Color.Black;
			this.usernameLabel.Location = new System.Drawing.Point(48, 75);
			this.usernameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.usernameLabel.Name = StringResources.StringTable.DecodeString(6085);
			this.usernameLabel.Size = new System.Drawing.Size(183, 23);
			this.usernameLabel.TabIndex = 115;
			this.usernameLabel.Text = StringResources.StringTable.DecodeString(6098);
			// 
			// lookupLabel
			// 
			this.lookupLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lookupLabel.AutoSize = true;
			this.lookupLabel.BackColor = System.Drawing.Color.Transparent;
			this.lookupLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lookupLabel.ForeColor = System.Drawing.Color.Black;
			this.lookupLabel.Location = new System.Drawing.Point(4, 18);
			this.lookupLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lookupLabel.Name = StringResources.StringTable.DecodeString(6135);
			this.lookupLabel.Size = new System.Drawing.Size(234, 23);
			this.lookupLabel.TabIndex = 114;
			this.lookupLabel.Text = StringResources.StringTable.DecodeString(6148);
			// 
			// savingOptionComboBox
			// 
			this.savingOptionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.savingOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.savingOptionComboBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.savingOptionComboBox.FormattingEnabled = true;
			this.savingOptionComboBox.Items.AddRange(new object[] {
            StringResources.StringTable.DecodeString(6195),
            StringResources.StringTable.DecodeString(6202),
            StringResources.StringTable.DecodeString(6209),
            StringResources.StringTable.DecodeString(6216),
            StringResources.StringTable.DecodeString(6225),
            StringResources.StringTable.DecodeString(6234),
            StringResources.StringTable.DecodeString(6241),
            StringResources.StringTable.DecodeString(6250),
            StringResources.StringTable.DecodeString(6257),
            StringResources.StringTable.DecodeString(6264),
            StringResources.StringTable.DecodeString(6271),
            StringResources.StringTable.DecodeString(6278),
            StringResources.StringTable.DecodeString(6313),
            StringResources.StringTable.DecodeString(6336),
            StringResources.StringTable.DecodeString(6349),
            StringResources.StringTable.DecodeString(6372),
            StringResources.StringTable.DecodeString(6393),
            StringResources.StringTable.DecodeString(6404),
            StringResources.StringTable.DecodeString(6419),
            StringResources.StringTable.DecodeString(6442),
            StringResources.StringTable.DecodeString(6453),
            StringResources.StringTable.DecodeString(6474)});
			this.savingOptionComboBox.Location = new System.Drawing.Point(251, 17);
			this.savingOptionComboBox.Margin = new System.Windows.Forms.Padding(4);
			this.savingOptionComboBox.Name = StringResources.StringTable.DecodeString(6483);
			this.savingOptionComboBox.Size = new System.Drawing.Size(595, 26);
			this.savingOptionComboBox.TabIndex = 0;
			this.savingOptionComboBox.SelectedIndexChanged += new System.EventHandler(this.ApplySavingOption);
			// 
			// directoryTextBox
			// 
			this.directoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.directoryTextBox.BackColor = System.Drawing.Color.White;
			this.directoryTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.directoryTextBox.Location = new System.Drawing.Point(251, 74);
			this.directoryTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.directoryTextBox.Name = StringResources.StringTable.DecodeString(6520);
			this.directoryTextBox.ReadOnly = true;
			this.directoryTextBox.Size = new System.Drawing.Size(907, 27);
			this.directoryTextBox.TabIndex = 2;
			// 
			// dateLabel
			// 
			this.dateLabel.AutoSize = true;
			this.dateLabel.BackColor = System.Drawing.Color.Transparent;
			this.dateLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dateLabel.ForeColor = System.Drawing.Color.Black;
			this.dateLabel.Location = new System.Drawing.Point(44, 511);
			this.dateLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.dateLabel.Name = StringResources.StringTable.DecodeString(6535);
			this.dateLabel.Size = new System.Drawing.Size(262, 18);
			this.dateLabel.TabIndex = 112;
			this.dateLabel.Text = StringResources.StringTable.DecodeString(6574);
			this.dateLabel.Visible = false;
			// 
			// conversionProgressBar
			// 
			this.conversionProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.conversionProgressBar.BackColor = System.Drawing.Color.Red;
			this.conversionProgressBar.ForeColor = System.Drawing.Color.Red;
			this.conversionProgressBar.Location = new System.Drawing.Point(45, 532);
			this.conversionProgressBar.Margin = new System.Windows.Forms.Padding(4);
			this.conversionProgressBar.Name = StringResources.StringTable.DecodeString(6647);
			this.conversionProgressBar.Size = new System.Drawing.Size(1128, 10);
			this.conversionProgressBar.Step = 1;
			this.conversionProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.conversionProgressBar.TabIndex = 111;
			this.conversionProgressBar.Visible = false;
			// 
			// filterLabel
			// 
			this.filterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.filterLabel.AutoSize = true;
			this.filterLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.filterLabel.Location = new System.Drawing.Point(13, 23);
			this.filterLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.filterLabel.Name = StringResources.StringTable.DecodeString(6684);
			this.filterLabel.Size = new System.Drawing.Size(438, 20);
			this.filterLabel.TabIndex = 20;
			this.filterLabel.Text = StringResources.StringTable.DecodeString(6709);
			this.filterLabel.Click += new System.EventHandler(this.OnPageLoaded);
			// 
			// subjectLabel
			// 
			this.subjectLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.subjectLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.subjectLabel.ForeColor = System.Drawing.Color.Green;
			this.subjectLabel.Location = new System.Drawing.Point(217, 196);
			this.subjectLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.subjectLabel.Name = StringResources.StringTable.DecodeString(6800);
			this.subjectLabel.Size = new System.Drawing.Size(823, 80);
			this.subjectLabel.TabIndex = 125;
			this.subjectLabel.Text = StringResources.StringTable.DecodeString(6833);
			// 
			// bodyLabel
			// 
			this.bodyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bodyLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bodyLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.bodyLabel.ForeColor = System.Drawing.Color.Blue;
			this.bodyLabel.Location = new System.Drawing.Point(213, 281);
			this.bodyLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.bodyLabel.Name = StringResources.StringTable.DecodeString(7113);
			this.bodyLabel.Size = new System.Drawing.Size(800, 27);
			this.bodyLabel.TabIndex = 0;
			this.bodyLabel.Text = StringResources.StringTable.DecodeString(7128);
			this.bodyLabel.Click += new System.EventHandler(this.OnOpenLinkClicked);
			// 
			// attachmentLabel
			// 
			this.attachmentLabel.AutoSize = true;
			this.attachmentLabel.BackColor = System.Drawing.Color.White;
			this.attachmentLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.attachmentLabel.ForeColor = System.Drawing.Color.Black;
			this.attachmentLabel.Location = new System.Drawing.Point(217, 372);
			this.attachmentLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.attachmentLabel.Name = StringResources.StringTable.DecodeString(7221);
			this.attachmentLabel.Size = new System.Drawing.Size(117, 18);
			this.attachmentLabel.TabIndex = 127;
			this.attachmentLabel.Text = StringResources.StringTable.DecodeString(7246);
			this.attachmentLabel.Visible = false;
			// 
			// folderTree
			// 
			this.folderTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.folderTree.CheckBoxes = true;
			this.folderTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.folderTree.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.folderTree.FullRowSelect = true;
			this.folderTree.ImageIndex = 6;
			this.folderTree.ImageList = this.iconImageList;
			this.folderTree.ImeMode = System.Windows.Forms.ImeMode.On;
			this.folderTree.Indent = 15;
			this.folderTree.Location = new System.Drawing.Point(0, 0);
			this.folderTree.Margin = new System.Windows.Forms.Padding(4);
			this.folderTree.Name = StringResources.StringTable.DecodeString(7275);
			this.folderTree.SelectedImageIndex = 0;
			this.folderTree.Size = new System.Drawing.Size(1213, 569);
			this.folderTree.TabIndex = 24;
			this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeNodeSelected);
			this.folderTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.OnDrawTreeNode);
			// 
			// iconImageList
			// 
			this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringResources.StringTable.DecodeString(7300))));
			this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.iconImageList.Images.SetKeyName(0, StringResources.StringTable.DecodeString(7345));
			this.iconImageList.Images.SetKeyName(1, StringResources.StringTable.DecodeString(7364));
			this.iconImageList.Images.SetKeyName(2, StringResources.StringTable.DecodeString(7393));
			this.iconImageList.Images.SetKeyName(3, StringResources.StringTable.DecodeString(7418));
			this.iconImageList.Images.SetKeyName(4, StringResources.StringTable.DecodeString(7441));
			this.iconImageList.Images.SetKeyName(5, StringResources.StringTable.DecodeString(7474));
			this.iconImageList.Images.SetKeyName(6, StringResources.StringTable.DecodeString(7495));
			this.iconImageList.Images.SetKeyName(7, StringResources.StringTable.DecodeString(7516));
			this.iconImageList.Images.SetKeyName(8, StringResources.StringTable.DecodeString(7537));
			this.iconImageList.Images.SetKeyName(9, StringResources.StringTable.DecodeString(7556));
			this.iconImageList.Images.SetKeyName(10, StringResources.StringTable.DecodeString(7579));
			this.iconImageList.Images.SetKeyName(11, StringResources.StringTable.DecodeString(7596));
			this.iconImageList.Images.SetKeyName(12, StringResources.StringTable.DecodeString(7613));
			this.iconImageList.Images.SetKeyName(13, StringResources.StringTable.DecodeString(7640));
			this.iconImageList.Images.SetKeyName(14, StringResources.StringTable.DecodeString(7659));
			this.iconImageList.Images.SetKeyName(15, StringResources.StringTable.DecodeString(7680));
			this.iconImageList.Images.SetKeyName(16, StringResources.StringTable.DecodeString(7703));
			this.iconImageList.Images.SetKeyName(17, StringResources.StringTable.DecodeString(7724));
			this.iconImageList.Images.SetKeyName(18, StringResources.StringTable.DecodeString(7753));
			this.iconImageList.Images.SetKeyName(19, StringResources.StringTable.DecodeString(7772));
			this.iconImageList.Images.SetKeyName(20, StringResources.StringTable.DecodeString(7793));
			this.iconImageList.Images.SetKeyName(21, StringResources.StringTable.DecodeString(7814));
			// 
			// infoTextBox
			// 
			this.infoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.infoTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
			this.infoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.infoTextBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.infoTextBox.Location = new System.Drawing.Point(21, 16);
			this.infoTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.infoTextBox.Name = StringResources.StringTable.DecodeString(7839);
			this.infoTextBox.ReadOnly = true;
			this.infoTextBox.Size = new System.Drawing.Size(1184, 319);
			this.infoTextBox.TabIndex = 21;
			this.infoTextBox.Text = "";
			this.infoTextBox.Visible = false;
			this.infoTextBox.TextChanged += new System.EventHandler(this.OnIdleTick);
			// 
			// browseButton
			// 
			this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.browseButton.BackColor = System.Drawing.Color.Transparent;
			this.browseButton.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseButton.ImageKey = StringResources.StringTable.DecodeString(3740);
			this.browseButton.ImageList = this.treeImageList;
			this.browseButton.Location = new System.Drawing.Point(19, 596);
			this.browseButton.Margin = new System.Windows.Forms.Padding(4);
			this.browseButton.Name = StringResources.StringTable.DecodeString(7864);
			this.browseButton.Size = new System.Drawing.Size(56, 39);
			this.browseButton.TabIndex = 2;
			this.browseButton.Text = StringResources.StringTable.DecodeString(7885);
			this.browseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.browseButton.UseVisualStyleBackColor = false;
			this.browseButton.Click += new System.EventHandler(this.OpenHelpLink);
			// 
			// exchangePanel
			// 
			this.exchangePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.exchangePanel.BackColor = System.Drawing.SystemColors.Info;
			this.exchangePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.exchangePanel.Controls.Add(this.exchangeLabel);
			this.exchangePanel.Controls.Add(this.outlookPanel);
			this.exchangePanel.Controls.Add(this.notesPanel);
			this.exchangePanel.Controls.Add(this.notesLabel);
			this.exchangePanel.Controls.Add(this.filePanel);
			this.exchangePanel.Controls.Add(this.fileLabel);
			this.exchangePanel.Controls.Add(this.optionsPanel);
			this.exchangePanel.Controls.Add(this.optionsLabel);
			this.exchangePanel.Location = new System.Drawing.Point(1197, 71);
			this.exchangePanel.Margin = new System.Windows.Forms.Padding(4);
			this.exchangePanel.Name = StringResources.StringTable.DecodeString(7890);
			this.exchangePanel.Size = new System.Drawing.Size(13, 487);
			this.exchangePanel.TabIndex = 16;
			this.exchangePanel.Visible = false;
			this.exchangePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnFooterPaint);
			// 
			// exchangeLabel
			// 
			this.exchangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.exchangeLabel.AutoSize = true;
			this.exchangeLabel.Location = new System.Drawing.Point(33, 458);
			this.exchangeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.exchangeLabel.Name = StringResources.StringTable.DecodeString(76);
			this.exchangeLabel.Size = new System.Drawing.Size(90, 20);
			this.exchangeLabel.TabIndex = 22;
			this.exchangeLabel.Text = StringResources.StringTable.DecodeString(7907);
			this.exchangeLabel.Click += new System.EventHandler(this.OnValidateRequested);
			// 
			// outlookPanel
			// 
			this.outlookPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.outlookPanel.BackColor = System.Drawing.Color.Blue;
			this.outlookPanel.Location = new System.Drawing.Point(11, 457);
			this.outlookPanel.Margin = new System.Windows.Forms.Padding(4);
			this.outlookPanel.Name = StringResources.StringTable.DecodeString(7926);
			this.outlookPanel.Size = new System.Drawing.Size(20, 18);
			this.outlookPanel.TabIndex = 21;
			this.outlookPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnGridPaint);
			// 
			// notesPanel
			// 
			this.notesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.notesPanel.BackColor = System.Drawing.SystemColors.Control;
			this.notesPanel.Location = new System.Drawing.Point(11, 388);
			this.notesPanel.Margin = new System.Windows.Forms.Padding(4);
			this.notesPanel.Name = StringResources.StringTable.DecodeString(7939);
			this.notesPanel.Size = new System.Drawing.Size(5, 2);
			this.notesPanel.TabIndex = 18;
			this.notesPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnBorderPaint);
			// 
			// notesLabel
			// 
			this.notesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.notesLabel.AutoSize = true;
			this.notesLabel.Location = new System.Drawing.Point(33, 430);
			this.notesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.notesLabel.Name = StringResources.StringTable.DecodeString(7952);
			this.notesLabel.Size = new System.Drawing.Size(138, 20);
			this.notesLabel.TabIndex = 20;
			this.notesLabel.Text = StringResources.StringTable.DecodeString(7967);
			this.notesLabel.Click += new System.EventHandler(this.OnSourceChanged);
			// 
			// filePanel
			// 
			this.filePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.filePanel.BackColor = System.Drawing.Color.Red;
			this.filePanel.Location = new System.Drawing.Point(11, 428);
			this.filePanel.Margin = new System.Windows.Forms.Padding(4);
			this.filePanel.Name = StringResources.StringTable.DecodeString(7998);
			this.filePanel.Size = new System.Drawing.Size(20, 18);
			this.filePanel.TabIndex = 19;
			this.filePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
			// 
			// fileLabel
			// 
			this.fileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fileLabel.AutoSize = true;
			this.fileLabel.Location = new System.Drawing.Point(32, 400);
			this.fileLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.fileLabel.Name = StringResources.StringTable.DecodeString(8011);
			this.fileLabel.Size = new System.Drawing.Size(177, 20);
			this.fileLabel.TabIndex = 18;
			this.fileLabel.Text = StringResources.StringTable.DecodeString(8026);
			this.fileLabel.Click += new System.EventHandler(this.OnResizeEnd);
			// 
			// optionsPanel
			// 
			this.optionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.optionsPanel.BackColor = System.Drawing.Color.Gray;
			this.optionsPanel.Location = new System.Drawing.Point(11, 400);
			this.optionsPanel.Margin = new System.Windows.Forms.Padding(4);
			this.optionsPanel.Name = StringResources.StringTable.DecodeString(8065);
			this.optionsPanel.Size = new System.Drawing.Size(20, 18);
			this.optionsPanel.TabIndex = 17;
			this.optionsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHeaderPaint);
			// 
			// optionsLabel
			// 
			this.optionsLabel.AutoSize = true;
			this.optionsLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(8078), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.optionsLabel.Location = new System.Drawing.Point(5, 7);
			this.optionsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.optionsLabel.Name = StringResources.StringTable.DecodeString(8119);
			this.optionsLabel.Size = new System.Drawing.Size(123, 17);
			this.optionsLabel.TabIndex = 0;
			this.optionsLabel.Text = StringResources.StringTable.DecodeString(8134);
			this.optionsLabel.Click += new System.EventHandler(this.OnVisibleChanged);
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Location = new System.Drawing.Point(13, 16);
			this.statusLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.statusLabel.Name = StringResources.StringTable.DecodeString(8167);
			this.statusLabel.Size = new System.Drawing.Size(0, 20);
			this.statusLabel.TabIndex = 3;
			this.statusLabel.Click += new System.EventHandler(this.OnTextChanged);
			// 
			// treePanel
			// 
			this.treePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.treePanel.BackColor = System.Drawing.Color.AliceBlue;
			this.treePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treePanel.Controls.Add(this.resumeButton);
			this.treePanel.Controls.Add(this.pauseButton);
			this.treePanel.Location = new System.Drawing.Point(4, 576);
			this.treePanel.Margin = new System.Windows.Forms.Padding(4);
			this.treePanel.Name = StringResources.StringTable.DecodeString(8196);
			this.treePanel.Size = new System.Drawing.Size(1209, 76);
			this.treePanel.TabIndex = 27;
			// 
			// resumeButton
			// 
			this.resumeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringTable.DecodeString(8209))));
			this.resumeButton.Location = new System.Drawing.Point(195, 17);
			this.resumeButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.resumeButton.Name = StringResources.StringTable.DecodeString(8236);
			this.resumeButton.Size = new System.Drawing.Size(196, 39);
			this.resumeButton.TabIndex = 0;
			this.resumeButton.Text = StringResources.StringTable.DecodeString(8251);
			this.resumeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.resumeButton.UseVisualStyleBackColor = true;
			this.resumeButton.Click += new System.EventHandler(this.RunExternalTool);
			// 
			// pauseButton
			// 
			this.pauseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pauseButton.BackColor = System.Drawing.Color.Transparent;
			this.pauseButton.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.pauseButton.ImageKey = StringResources.StringTable.DecodeString(3740);
			this.pauseButton.Location = new System.Drawing.Point(79, 17);
			this.pauseButton.Margin = new System.Windows.Forms.Padding(4);
			this.pauseButton.Name = StringResources.StringTable.DecodeString(8286);
			this.pauseButton.Size = new System.Drawing.Size(104, 39);
			this.pauseButton.TabIndex = 1;
			this.pauseButton.Text = StringResources.StringTable.DecodeString(8301);
			this.pauseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.pauseButton.UseVisualStyleBackColor = false;
			this.pauseButton.Click += new System.EventHandler(this.OpenLink);
			// 
			// secondTabPage
			// 
			this.secondTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
			this.secondTabPage.Controls.Add(this.logoPictureBox);
			this.secondTabPage.Controls.Add(this.urlLabel);
			this.secondTabPage.Controls.Add(this.helpLink);
			this.secondTabPage.Controls.Add(this.accountLabel);
			this.secondTabPage.Controls.Add(this.accountLink);
			this.secondTabPage.Controls.Add(this.serverLabel);
			this.secondTabPage.Controls.Add(this.serverLink);
			this.secondTabPage.Controls.Add(this.userLabel);
			this.secondTabPage.Controls.Add(this.passwordLabel);
			this.secondTabPage.Controls.Add(this.domainLabel);
			this.secondTabPage.ImageKey = StringResources.StringTable.DecodeString(8318);
			this.secondTabPage.Location = new System.Drawing.Point(4, 25);
			this.secondTabPage.Margin = new System.Windows.Forms.Padding(4);
			this.secondTabPage.Name = StringResources.StringTable.DecodeString(8327);
			this.secondTabPage.Size = new System.Drawing.Size(1224, 659);
			this.secondTabPage.TabIndex = 2;
			this.secondTabPage.Text = StringResources.StringTable.DecodeString(8344);
			this.secondTabPage.ToolTipText = StringResources.StringTable.DecodeString(8355);
			this.secondTabPage.Click += new System.EventHandler(this.OnSelectionChanged);
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringTable.DecodeString(8418))));
			this.logoPictureBox.Location = new System.Drawing.Point(43, 46);
			this.logoPictureBox.Margin = new System.Windows.Forms.Padding(4);
			this.logoPictureBox.Name = StringResources.StringTable.DecodeString(8453);
			this.logoPictureBox.Size = new System.Drawing.Size(91, 89);
			this.logoPictureBox.TabIndex = 23;
			this.logoPictureBox.TabStop = false;
			// 
			// urlLabel
			// 
			this.urlLabel.AutoSize = true;
			this.urlLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.urlLabel.Location = new System.Drawing.Point(47, 155);
			this.urlLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.urlLabel.Name = StringResources.StringTable.DecodeString(8476);
			this.urlLabel.Size = new System.Drawing.Size(93, 17);
			this.urlLabel.TabIndex = 22;
			this.urlLabel.Text = StringResources.StringTable.DecodeString(8489);
			// 
			// helpLink
			// 
			this.helpLink.AutoSize = true;
			this.helpLink.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.helpLink.Location = new System.Drawing.Point(149, 154);
			this.helpLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.helpLink.Name = StringResources.StringTable.DecodeString(8516);
			this.helpLink.Size = new System.Drawing.Size(380, 18);
			this.helpLink.TabIndex = 21;
			this.helpLink.TabStop = true;
			this.helpLink.Text = StringResources.StringTable.DecodeString(3638);
			this.helpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnHelpLinkOpened);
			// 
			// accountLabel
			// 
			this.accountLabel.AutoSize = true;
			this.accountLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.accountLabel.Location = new System.Drawing.Point(47, 197);
			this.accountLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.accountLabel.Name = StringResources.StringTable.DecodeString(8537);
			this.accountLabel.Size = new System.Drawing.Size(92, 17);
			this.accountLabel.TabIndex = 20;
			this.accountLabel.Text = StringResources.StringTable.DecodeString(8550);
			// 
			// accountLink
			// 
			this.accountLink.AutoSize = true;
			this.accountLink.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.accountLink.Location = new System.Drawing.Point(149, 196);
			this.accountLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.accountLink.Name = StringResources.StringTable.DecodeString(8573);
			this.accountLink.Size = new System.Drawing.Size(186, 18);
			this.accountLink.TabIndex = 19;
			this.accountLink.TabStop = true;
			this.accountLink.Text = StringResources.StringTable.DecodeString(8594);
			this.accountLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSupportLinkOpened);
			// 
			// serverLabel
			// 
			this.serverLabel.AutoSize = true;
			this.serverLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.serverLabel.Location = new System.Drawing.Point(47, 176);
			this.serverLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.serverLabel.Name = StringResources.StringTable.DecodeString(16);
			this.serverLabel.Size = new System.Drawing.Size(91, 17);
			this.serverLabel.TabIndex = 18;
			this.serverLabel.Text = StringResources.StringTable.DecodeString(8637);
			// 
			// serverLink
			// 
			this.serverLink.AutoSize = true;
			this.serverLink.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.serverLink.Location = new System.Drawing.Point(149, 175);
			this.serverLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.serverLink.Name = StringResources.StringTable.DecodeString(8660);
			this.serverLink.Size = new System.Drawing.Size(208, 18);
			this.serverLink.TabIndex = 15;
			this.serverLink.TabStop = true;
			this.serverLink.Text = StringResources.StringTable.DecodeString(8681);
			this.serverLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnBuyLinkOpened);
			// 
			// userLabel
			// 
			this.userLabel.AutoSize = true;
			this.userLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.userLabel.Location = new System.Drawing.Point(143, 106);
			this.userLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.userLabel.Name = StringResources.StringTable.DecodeString(8730);
			this.userLabel.Size = new System.Drawing.Size(319, 20);
			this.userLabel.TabIndex = 17;
			this.userLabel.Text = StringResources.StringTable.DecodeString(8743);
			// 
			// passwordLabel
			// 
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.passwordLabel.Location = new System.Drawing.Point(144, 80);
			this.passwordLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.passwordLabel.Name = StringResources.StringTable.DecodeString(8812);
			this.passwordLabel.Size = new System.Drawing.Size(120, 20);
			this.passwordLabel.TabIndex = 16;
			this.passwordLabel.Text = StringResources.StringTable.DecodeString(8825);
			this.passwordLabel.Click += new System.EventHandler(this.OnLoadCompleted);
			// 
			// domainLabel
			// 
			this.domainLabel.AutoSize = true;
			this.domainLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.domainLabel.ForeColor = System.Drawing.Color.FromArgb(56, 79, 117);
			this.domainLabel.Location = new System.Drawing.Point(141, 53);
			this.domainLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.domainLabel.Name = StringResources.StringTable.DecodeString(8852);
			this.domainLabel.Size = new System.Drawing.Size(284, 25);
			this.domainLabel.TabIndex = 14;
			this.domainLabel.Text = StringResources.StringTable.DecodeString(1659);
			// 
			// progressPanel
			// 
			this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressPanel.AutoSize = true;
			this.progressPanel.BackColor = System.Drawing.Color.DodgerBlue;
			this.progressPanel.Controls.Add(this.fromLabel);
			this.progressPanel.Controls.Add(this.sizeLabel);
			this.progressPanel.Location = new System.Drawing.Point(1, 2);
			this.progressPanel.Margin = new System.Windows.Forms.Padding(4);
			this.progressPanel.Name = StringResources.StringTable.DecodeString(8865);
			this.progressPanel.Size = new System.Drawing.Size(1255, 94);
			this.progressPanel.TabIndex = 19;
			this.progressPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnBackgroundPaint);
			// 
			// fromLabel
			// 
			this.fromLabel.AutoSize = true;
			this.fromLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.fromLabel.ForeColor = System.Drawing.Color.White;
			this.fromLabel.Location = new System.Drawing.Point(23, 64);
			this.fromLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.fromLabel.Name = StringResources.StringTable.DecodeString(8878);
			this.fromLabel.Size = new System.Drawing.Size(495, 20);
			this.fromLabel.TabIndex = 1;
			this.fromLabel.Text = StringResources.StringTable.DecodeString(8893);
			// 
			// sizeLabel
			// 
			this.sizeLabel.AutoSize = true;
			this.sizeLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.sizeLabel.ForeColor = System.Drawing.Color.White;
			this.sizeLabel.Location = new System.Drawing.Point(17, 25);
			this.sizeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.sizeLabel.Name = StringResources.StringTable.DecodeString(9000);
			this.sizeLabel.Size = new System.Drawing.Size(427, 41);
			this.sizeLabel.TabIndex = 0;
			this.sizeLabel.Text = StringResources.StringTable.DecodeString(1659);
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.Name = StringResources.StringTable.DecodeString(9015);
			this.fileMenuItem.Size = new System.Drawing.Size(32, 19);
			this.fileMenuItem.Click += new System.EventHandler(this.OnMouseLeaveArea);
			// 
			// fileMenuSeparator
			// 
			this.fileMenuSeparator.Name = StringResources.StringTable.DecodeString(9062);
			this.fileMenuSeparator.Size = new System.Drawing.Size(210, 6);
			this.fileMenuSeparator.Click += new System.EventHandler(this.OnEnabledChanged);
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Name = StringResources.StringTable.DecodeString(9101);
			this.exitMenuItem.Size = new System.Drawing.Size(32, 19);
			this.exitMenuItem.Click += new System.EventHandler(this.OnCheckedChanged);
			// 
			// exitMenuSeparator
			// 
			this.exitMenuSeparator.Name = StringResources.StringTable.DecodeString(9142);
			this.exitMenuSeparator.Size = new System.Drawing.Size(210, 6);
			this.exitMenuSeparator.Click += new System.EventHandler(this.OnStepBackClicked);
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.Name = StringResources.StringTable.DecodeString(9181);
			this.helpMenuItem.Size = new System.Drawing.Size(32, 19);
			this.helpMenuItem.Click += new System.EventHandler(this.OnMouseEnterArea);
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Name = StringResources.StringTable.DecodeString(9246);
			this.aboutMenuItem.Size = new System.Drawing.Size(32, 19);
			this.aboutMenuItem.Click += new System.EventHandler(this.OnSplitterMoved);
			// 
			// aboutMenuSeparator
			// 
			this.aboutMenuSeparator.Name = StringResources.StringTable.DecodeString(9339);
			this.aboutMenuSeparator.Size = new System.Drawing.Size(210, 6);
			this.aboutMenuSeparator.Click += new System.EventHandler(this.OnTimerTick);
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.Name = StringResources.StringTable.DecodeString(9378);
			this.settingsMenuItem.Size = new System.Drawing.Size(32, 19);
			this.settingsMenuItem.Click += new System.EventHandler(this.OnCancelClicked);
			// 
			// languageMenuItem
			// 
			this.languageMenuItem.Name = StringResources.StringTable.DecodeString(9455);
			this.languageMenuItem.Size = new System.Drawing.Size(32, 19);
			this.languageMenuItem.Click += new System.EventHandler(this.OnPageShown);
			// 
			// treeContextMenu
			// 
			this.treeContextMenu.Name = StringResources.StringTable.DecodeString(9510);
			this.treeContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.treeContextMenu.ShowImageMargin = false;
			this.treeContextMenu.Size = new System.Drawing.Size(36, 4);
			this.treeContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnFormClosing);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = StringResources.StringTable.DecodeString(9525);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = StringResources.StringTable.DecodeString(9556);
			// 
			// conversionWorker
			// 
			this.conversionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunSelectedProvider);
			// 
			// emailPanel
			// 
			this.emailPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.emailPanel.AutoSize = true;
			this.emailPanel.BackColor = System.Drawing.Color.Gold;
			this.emailPanel.Location = new System.Drawing.Point(1, 96);
			this.emailPanel.Margin = new System.Windows.Forms.Padding(4);
			this.emailPanel.Name = StringResources.StringTable.DecodeString(9587);
			this.emailPanel.Size = new System.Drawing.Size(1255, 6);
			this.emailPanel.TabIndex = 21;
			// 
			// searchWorker
			// 
			this.searchWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnFillTreeDoWork);
			this.searchWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnFillTreeCompleted);
			// 
			// folderImageList
			// 
			this.folderImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringResources.StringTable.DecodeString(9600))));
			this.folderImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.folderImageList.Images.SetKeyName(0, StringResources.StringTable.DecodeString(7345));
			this.folderImageList.Images.SetKeyName(1, StringResources.StringTable.DecodeString(7364));
			this.folderImageList.Images.SetKeyName(2, StringResources.StringTable.DecodeString(7393));
			this.folderImageList.Images.SetKeyName(3, StringResources.StringTable.DecodeString(7418));
			this.folderImageList.Images.SetKeyName(4, StringResources.StringTable.DecodeString(7441));
			this.folderImageList.Images.SetKeyName(5, StringResources.StringTable.DecodeString(7474));
			this.folderImageList.Images.SetKeyName(6, StringResources.StringTable.DecodeString(7495));
			this.folderImageList.Images.SetKeyName(7, StringResources.StringTable.DecodeString(7516));
			this.folderImageList.Images.SetKeyName(8, StringResources.StringTable.DecodeString(7537));
			this.folderImageList.Images.SetKeyName(9, StringResources.StringTable.DecodeString(7556));
			this.folderImageList.Images.SetKeyName(10, StringResources.StringTable.DecodeString(7579));
			this.folderImageList.Images.SetKeyName(11, StringResources.StringTable.DecodeString(7596));
			this.folderImageList.Images.SetKeyName(12, StringResources.StringTable.DecodeString(7613));
			this.folderImageList.Images.SetKeyName(13, StringResources.StringTable.DecodeString(7640));
			this.folderImageList.Images.SetKeyName(14, StringResources.StringTable.DecodeString(7659));
			this.folderImageList.Images.SetKeyName(15, StringResources.StringTable.DecodeString(7680));
			this.folderImageList.Images.SetKeyName(16, StringResources.StringTable.DecodeString(7703));
			this.folderImageList.Images.SetKeyName(17, StringResources.StringTable.DecodeString(7724));
			this.folderImageList.Images.SetKeyName(18, StringResources.StringTable.DecodeString(7345));
			this.folderImageList.Images.SetKeyName(19, StringResources.StringTable.DecodeString(7753));
			// 
			// optionsGroupBox
			// 
			this.optionsGroupBox.BackColor = System.Drawing.Color.AliceBlue;
			this.optionsGroupBox.Controls.Add(this.clearLogButton);
			this.optionsGroupBox.Controls.Add(this.elapsedLabel);
			this.optionsGroupBox.Controls.Add(this.exportProgressBar);
			this.optionsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.optionsGroupBox.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.optionsGroupBox.Location = new System.Drawing.Point(323, 340);
			this.optionsGroupBox.Margin = new System.Windows.Forms.Padding(4);
			this.optionsGroupBox.Name = StringResources.StringTable.DecodeString(9651);
			this.optionsGroupBox.Padding = new System.Windows.Forms.Padding(4);
			this.optionsGroupBox.Size = new System.Drawing.Size(605, 144);
			this.optionsGroupBox.TabIndex = 130;
			this.optionsGroupBox.TabStop = false;
			this.optionsGroupBox.Text = StringResources.StringTable.DecodeString(9670);
			this.optionsGroupBox.Visible = false;
			// 
			// clearLogButton
			// 
			this.clearLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clearLogButton.BackColor = System.Drawing.Color.FromArgb(56, 79, 117);
			this.clearLogButton.FlatAppearance.BorderSize = 0;
			this.clearLogButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.clearLogButton.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(6000), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.clearLogButton.ForeColor = System.Drawing.Color.White;
			this.clearLogButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.clearLogButton.Location = new System.Drawing.Point(240, 94);
			this.clearLogButton.Margin = new System.Windows.Forms.Padding(5);
			this.clearLogButton.Name = StringResources.StringTable.DecodeString(9737);
			this.clearLogButton.Size = new System.Drawing.Size(125, 37);
			this.clearLogButton.TabIndex = 85;
			this.clearLogButton.Text = StringResources.StringTable.DecodeString(2327);
			this.clearLogButton.UseVisualStyleBackColor = false;
			this.clearLogButton.Visible = false;
			this.clearLogButton.Click += new System.EventHandler(this.OnConfirmSkipClicked);
			// 
			// elapsedLabel
			// 
			this.elapsedLabel.AutoSize = true;
			this.elapsedLabel.Font = new System.Drawing.Font(StringResources.StringTable.DecodeString(1), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.elapsedLabel.Location = new System.Drawing.Point(44, 31);
			this.elapsedLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.elapsedLabel.Name = StringResources.StringTable.DecodeString(9758);
			this.elapsedLabel.Size = new System.Drawing.Size(94, 20);
			this.elapsedLabel.TabIndex = 83;
			this.elapsedLabel.Text = StringResources.StringTable.DecodeString(9777);
			// 
			// exportProgressBar
			// 
			this.exportProgressBar.BackColor = System.Drawing.Color.Red;
			this.exportProgressBar.ForeColor = System.Drawing.Color.Red;
			this.exportProgressBar.Location = new System.Drawing.Point(45, 58);
			this.exportProgressBar.Margin = new System.Windows.Forms.Padding(4);
			this.exportProgressBar.Name = StringResources.StringTable.DecodeString(9796);
			this.exportProgressBar.Size = new System.Drawing.Size(504, 12);
			this.exportProgressBar.Step = 1;
			this.exportProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.exportProgressBar.TabIndex = 60;
			// 
			// MainWindow
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1251, 822);
			this.Controls.Add(this.optionsGroupBox);
			this.Controls.Add(this.emailPanel);
			this.Controls.Add(this.progressPanel);
			this.Controls.Add(this.mainTabControl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResources.StringTable.DecodeString(114))));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimumSize = new System.Drawing.Size(1261, 851);
			this.Name = StringResources.StringTable.DecodeString(9821);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = StringResources.StringTable.DecodeString(1659);
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.HandleFormLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfirmAndKillProcesses);
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.ResizeBegin += new System.EventHandler(this.MainWindow_ResizeBegin);
			this.ResizeEnd += new System.EventHandler(this.MainWindow_ResizeEnd);
			this.SizeChanged += new System.EventHandler(this.MainWindow_SizeChanged);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainWindow_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainWindow_DragEnter);
			this.mainTabControl.ResumeLayout(false);
			this.firstTabPage.ResumeLayout(false);
			this.firstTabPage.PerformLayout();
			this.logPanel.ResumeLayout(false);
			this.logPanel.PerformLayout();
			this.authPanel.ResumeLayout(false);
			this.authPanel.PerformLayout();
			this.dateFilterPanel.ResumeLayout(false);
			this.dateFilterPanel.PerformLayout();
			this.exchangePanel.ResumeLayout(false);
			this.exchangePanel.PerformLayout();
			this.treePanel.ResumeLayout(false);
			this.secondTabPage.ResumeLayout(false);
			this.secondTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.progressPanel.ResumeLayout(false);
			this.progressPanel.PerformLayout();
			this.optionsGroupBox.ResumeLayout(false);
			this.optionsGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
