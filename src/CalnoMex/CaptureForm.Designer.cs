namespace CalnoMex
{
    partial class CaptureForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaptureForm));
            this.splitSettingsGrid = new System.Windows.Forms.SplitContainer();
            this.btnPlayback = new System.Windows.Forms.Button();
            this.mnu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSelectionMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditClearSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditInsertBytes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditBatchTransform = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView1char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView8char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView16char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView24char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView32char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView40char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView48char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView56char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView64char = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewCustomLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewCustom = new System.Windows.Forms.ToolStripTextBox();
            this.mnuViewSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchEditFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchNextMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchPreviousMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlayback = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlaybackRespectTimestamps = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlaybackSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPlaybackAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlaybackSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvertising = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvertisingTutorialsLocal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvertisingTutorialsOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvertisingSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdvertisingRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvertisingSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdvertisingWebsite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvertisingEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvertisingSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdvertisingAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCapture = new System.Windows.Forms.Button();
            this.grpPort2 = new System.Windows.Forms.GroupBox();
            this.cboStopBits2 = new System.Windows.Forms.ComboBox();
            this.lblStopBits2 = new System.Windows.Forms.Label();
            this.cboHandshake2 = new System.Windows.Forms.ComboBox();
            this.chkEnable2 = new System.Windows.Forms.CheckBox();
            this.lblHandshake2 = new System.Windows.Forms.Label();
            this.cboParity2 = new System.Windows.Forms.ComboBox();
            this.cboDataBits2 = new System.Windows.Forms.ComboBox();
            this.cboBaudrate2 = new System.Windows.Forms.ComboBox();
            this.cboCom2 = new System.Windows.Forms.ComboBox();
            this.lblParity2 = new System.Windows.Forms.Label();
            this.lblDataBits2 = new System.Windows.Forms.Label();
            this.lblBaudrate2 = new System.Windows.Forms.Label();
            this.lblCom2 = new System.Windows.Forms.Label();
            this.grpPort1 = new System.Windows.Forms.GroupBox();
            this.cboStopBits1 = new System.Windows.Forms.ComboBox();
            this.lblStopBits1 = new System.Windows.Forms.Label();
            this.cboHandshake1 = new System.Windows.Forms.ComboBox();
            this.chkEnable1 = new System.Windows.Forms.CheckBox();
            this.lblHandshake1 = new System.Windows.Forms.Label();
            this.cboParity1 = new System.Windows.Forms.ComboBox();
            this.cboDataBits1 = new System.Windows.Forms.ComboBox();
            this.cboBaudrate1 = new System.Windows.Forms.ComboBox();
            this.cboCom1 = new System.Windows.Forms.ComboBox();
            this.lblParity1 = new System.Windows.Forms.Label();
            this.lblDataBits1 = new System.Windows.Forms.Label();
            this.lblBaudrate1 = new System.Windows.Forms.Label();
            this.lblCom1 = new System.Windows.Forms.Label();
            this.gridData = new System.Windows.Forms.DataGridView();
            this.tmrCapture = new System.Windows.Forms.Timer(this.components);
            this.tmrPlayback = new System.Windows.Forms.Timer(this.components);
            this.status = new System.Windows.Forms.StatusStrip();
            this.statusPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusOperation = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.chkRTSEnable1 = new System.Windows.Forms.CheckBox();
            this.chkDTREnable1 = new System.Windows.Forms.CheckBox();
            this.chkDTREnable2 = new System.Windows.Forms.CheckBox();
            this.chkRTSEnable2 = new System.Windows.Forms.CheckBox();
            this.mnuViewViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.splitSettingsGrid.Panel1.SuspendLayout();
            this.splitSettingsGrid.Panel2.SuspendLayout();
            this.splitSettingsGrid.SuspendLayout();
            this.mnu.SuspendLayout();
            this.grpPort2.SuspendLayout();
            this.grpPort1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            this.status.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitSettingsGrid
            // 
            this.splitSettingsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitSettingsGrid.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitSettingsGrid.Location = new System.Drawing.Point(0, 0);
            this.splitSettingsGrid.Name = "splitSettingsGrid";
            this.splitSettingsGrid.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitSettingsGrid.Panel1
            // 
            this.splitSettingsGrid.Panel1.Controls.Add(this.btnPlayback);
            this.splitSettingsGrid.Panel1.Controls.Add(this.mnu);
            this.splitSettingsGrid.Panel1.Controls.Add(this.btnCapture);
            this.splitSettingsGrid.Panel1.Controls.Add(this.grpPort2);
            this.splitSettingsGrid.Panel1.Controls.Add(this.grpPort1);
            // 
            // splitSettingsGrid.Panel2
            // 
            this.splitSettingsGrid.Panel2.Controls.Add(this.gridData);
            this.splitSettingsGrid.Size = new System.Drawing.Size(1016, 734);
            this.splitSettingsGrid.SplitterDistance = 127;
            this.splitSettingsGrid.TabIndex = 1;
            // 
            // btnPlayback
            // 
            this.btnPlayback.Location = new System.Drawing.Point(940, 80);
            this.btnPlayback.Name = "btnPlayback";
            this.btnPlayback.Size = new System.Drawing.Size(73, 43);
            this.btnPlayback.TabIndex = 6;
            this.btnPlayback.Text = "Playback selection";
            this.btnPlayback.UseVisualStyleBackColor = true;
            this.btnPlayback.Click += new System.EventHandler(this.btnPlayback_Click);
            // 
            // mnu
            // 
            this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuSearch,
            this.mnuPlayback,
            this.mnuAdvertising});
            this.mnu.Location = new System.Drawing.Point(0, 0);
            this.mnu.Name = "mnu";
            this.mnu.Size = new System.Drawing.Size(1016, 24);
            this.mnu.TabIndex = 5;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileOpen,
            this.mnuFileSaveAs,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "File";
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuFileOpen.Size = new System.Drawing.Size(186, 22);
            this.mnuFileOpen.Text = "Open";
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            this.mnuFileSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.mnuFileSaveAs.Size = new System.Drawing.Size(186, 22);
            this.mnuFileSaveAs.Text = "Save As";
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(186, 22);
            this.mnuFileExit.Text = "Exit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditSelectionMode,
            this.mnuEditSelectAll,
            this.mnuEditClearSelection,
            this.mnuEditSep1,
            this.mnuEditExport,
            this.mnuEditDelete,
            this.mnuEditSep2,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.mnuEditSep3,
            this.mnuEditInsertBytes,
            this.mnuEditSep4,
            this.mnuEditBatchTransform});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(39, 20);
            this.mnuEdit.Text = "Edit";
            // 
            // mnuEditSelectionMode
            // 
            this.mnuEditSelectionMode.CheckOnClick = true;
            this.mnuEditSelectionMode.Name = "mnuEditSelectionMode";
            this.mnuEditSelectionMode.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.mnuEditSelectionMode.Size = new System.Drawing.Size(303, 22);
            this.mnuEditSelectionMode.Text = "Selection mode";
            this.mnuEditSelectionMode.CheckedChanged += new System.EventHandler(this.mnuEditSelectionMode_CheckedChanged);
            this.mnuEditSelectionMode.Click += new System.EventHandler(this.mnuEditSelectionMode_Click);
            // 
            // mnuEditSelectAll
            // 
            this.mnuEditSelectAll.Name = "mnuEditSelectAll";
            this.mnuEditSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnuEditSelectAll.Size = new System.Drawing.Size(303, 22);
            this.mnuEditSelectAll.Text = "Select all";
            this.mnuEditSelectAll.Click += new System.EventHandler(this.mnuEditSelectAll_Click);
            // 
            // mnuEditClearSelection
            // 
            this.mnuEditClearSelection.Name = "mnuEditClearSelection";
            this.mnuEditClearSelection.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.mnuEditClearSelection.Size = new System.Drawing.Size(303, 22);
            this.mnuEditClearSelection.Text = "Clear selection";
            this.mnuEditClearSelection.Click += new System.EventHandler(this.mnuEditClearSelection_Click);
            // 
            // mnuEditSep1
            // 
            this.mnuEditSep1.Name = "mnuEditSep1";
            this.mnuEditSep1.Size = new System.Drawing.Size(300, 6);
            // 
            // mnuEditExport
            // 
            this.mnuEditExport.Name = "mnuEditExport";
            this.mnuEditExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X)));
            this.mnuEditExport.Size = new System.Drawing.Size(303, 22);
            this.mnuEditExport.Text = "Export selection to clipboard or file...";
            this.mnuEditExport.Click += new System.EventHandler(this.mnuEditExport_Click);
            // 
            // mnuEditDelete
            // 
            this.mnuEditDelete.Name = "mnuEditDelete";
            this.mnuEditDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete)));
            this.mnuEditDelete.Size = new System.Drawing.Size(303, 22);
            this.mnuEditDelete.Text = "Delete selected bytes";
            this.mnuEditDelete.Click += new System.EventHandler(this.mnuEditDelete_Click);
            // 
            // mnuEditSep2
            // 
            this.mnuEditSep2.Name = "mnuEditSep2";
            this.mnuEditSep2.Size = new System.Drawing.Size(300, 6);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuEditCopy.Size = new System.Drawing.Size(303, 22);
            this.mnuEditCopy.Text = "Copy selection mark";
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Name = "mnuEditPaste";
            this.mnuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuEditPaste.Size = new System.Drawing.Size(303, 22);
            this.mnuEditPaste.Text = "Paste from selection mark...";
            this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // mnuEditSep3
            // 
            this.mnuEditSep3.Name = "mnuEditSep3";
            this.mnuEditSep3.Size = new System.Drawing.Size(300, 6);
            // 
            // mnuEditInsertBytes
            // 
            this.mnuEditInsertBytes.Name = "mnuEditInsertBytes";
            this.mnuEditInsertBytes.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Insert)));
            this.mnuEditInsertBytes.Size = new System.Drawing.Size(303, 22);
            this.mnuEditInsertBytes.Text = "Insert bytes...";
            this.mnuEditInsertBytes.Click += new System.EventHandler(this.mnuEditInsertBytes_Click);
            // 
            // mnuEditSep4
            // 
            this.mnuEditSep4.Name = "mnuEditSep4";
            this.mnuEditSep4.Size = new System.Drawing.Size(300, 6);
            // 
            // mnuEditBatchTransform
            // 
            this.mnuEditBatchTransform.Name = "mnuEditBatchTransform";
            this.mnuEditBatchTransform.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T)));
            this.mnuEditBatchTransform.Size = new System.Drawing.Size(303, 22);
            this.mnuEditBatchTransform.Text = "Batch transform...";
            this.mnuEditBatchTransform.Click += new System.EventHandler(this.mnuEditBatchTransform_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewViewer,
            this.mnuViewSep1,
            this.mnuView1char,
            this.mnuView8char,
            this.mnuView16char,
            this.mnuView24char,
            this.mnuView32char,
            this.mnuView40char,
            this.mnuView48char,
            this.mnuView56char,
            this.mnuView64char,
            this.mnuViewSep2,
            this.mnuViewCustomLabel,
            this.mnuViewCustom,
            this.mnuViewSep3,
            this.mnuViewNewWindow});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(44, 20);
            this.mnuView.Text = "View";
            // 
            // mnuView1char
            // 
            this.mnuView1char.Name = "mnuView1char";
            this.mnuView1char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
            this.mnuView1char.Size = new System.Drawing.Size(246, 22);
            this.mnuView1char.Text = "1 character per line";
            this.mnuView1char.Click += new System.EventHandler(this.mnuView1char_Click);
            // 
            // mnuView8char
            // 
            this.mnuView8char.Name = "mnuView8char";
            this.mnuView8char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2)));
            this.mnuView8char.Size = new System.Drawing.Size(246, 22);
            this.mnuView8char.Text = "8 characters per line";
            this.mnuView8char.Click += new System.EventHandler(this.mnuView8char_Click);
            // 
            // mnuView16char
            // 
            this.mnuView16char.Name = "mnuView16char";
            this.mnuView16char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D3)));
            this.mnuView16char.Size = new System.Drawing.Size(246, 22);
            this.mnuView16char.Text = "16 characters per line";
            this.mnuView16char.Click += new System.EventHandler(this.mnuView16char_Click);
            // 
            // mnuView24char
            // 
            this.mnuView24char.Name = "mnuView24char";
            this.mnuView24char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D4)));
            this.mnuView24char.Size = new System.Drawing.Size(246, 22);
            this.mnuView24char.Text = "24 characters per line";
            this.mnuView24char.Click += new System.EventHandler(this.mnuView24char_Click);
            // 
            // mnuView32char
            // 
            this.mnuView32char.Name = "mnuView32char";
            this.mnuView32char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D5)));
            this.mnuView32char.Size = new System.Drawing.Size(246, 22);
            this.mnuView32char.Text = "32 characters per line";
            this.mnuView32char.Click += new System.EventHandler(this.mnuView32char_Click);
            // 
            // mnuView40char
            // 
            this.mnuView40char.Name = "mnuView40char";
            this.mnuView40char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D6)));
            this.mnuView40char.Size = new System.Drawing.Size(246, 22);
            this.mnuView40char.Text = "40 characters per line";
            this.mnuView40char.Click += new System.EventHandler(this.mnuView40char_Click);
            // 
            // mnuView48char
            // 
            this.mnuView48char.Name = "mnuView48char";
            this.mnuView48char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D7)));
            this.mnuView48char.Size = new System.Drawing.Size(246, 22);
            this.mnuView48char.Text = "48 characters per line";
            this.mnuView48char.Click += new System.EventHandler(this.mnuView48char_Click);
            // 
            // mnuView56char
            // 
            this.mnuView56char.Name = "mnuView56char";
            this.mnuView56char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D8)));
            this.mnuView56char.Size = new System.Drawing.Size(246, 22);
            this.mnuView56char.Text = "56 characters per line";
            this.mnuView56char.Click += new System.EventHandler(this.mnuView56char_Click);
            // 
            // mnuView64char
            // 
            this.mnuView64char.Name = "mnuView64char";
            this.mnuView64char.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D9)));
            this.mnuView64char.Size = new System.Drawing.Size(246, 22);
            this.mnuView64char.Text = "64 characters per line";
            this.mnuView64char.Click += new System.EventHandler(this.mnuView64char_Click);
            // 
            // mnuViewSep1
            // 
            this.mnuViewSep1.Name = "mnuViewSep1";
            this.mnuViewSep1.Size = new System.Drawing.Size(243, 6);
            // 
            // mnuViewCustomLabel
            // 
            this.mnuViewCustomLabel.Name = "mnuViewCustomLabel";
            this.mnuViewCustomLabel.Size = new System.Drawing.Size(246, 22);
            this.mnuViewCustomLabel.Text = "Custom :";
            // 
            // mnuViewCustom
            // 
            this.mnuViewCustom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mnuViewCustom.Name = "mnuViewCustom";
            this.mnuViewCustom.Size = new System.Drawing.Size(100, 23);
            this.mnuViewCustom.TextChanged += new System.EventHandler(this.mnuViewCustom_TextChanged);
            // 
            // mnuViewSep2
            // 
            this.mnuViewSep2.Name = "mnuViewSep2";
            this.mnuViewSep2.Size = new System.Drawing.Size(243, 6);
            // 
            // mnuViewNewWindow
            // 
            this.mnuViewNewWindow.Name = "mnuViewNewWindow";
            this.mnuViewNewWindow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuViewNewWindow.Size = new System.Drawing.Size(246, 22);
            this.mnuViewNewWindow.Text = "New capture window...";
            this.mnuViewNewWindow.Click += new System.EventHandler(this.mnuViewNewWindow_Click);
            // 
            // mnuSearch
            // 
            this.mnuSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSearchEditFilters,
            this.mnuSearchNextMatch,
            this.mnuSearchPreviousMatch});
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.Size = new System.Drawing.Size(54, 20);
            this.mnuSearch.Text = "Search";
            // 
            // mnuSearchEditFilters
            // 
            this.mnuSearchEditFilters.Name = "mnuSearchEditFilters";
            this.mnuSearchEditFilters.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuSearchEditFilters.Size = new System.Drawing.Size(207, 22);
            this.mnuSearchEditFilters.Text = "Edit filters...";
            this.mnuSearchEditFilters.Click += new System.EventHandler(this.mnuSearchEditFilters_Click);
            // 
            // mnuSearchNextMatch
            // 
            this.mnuSearchNextMatch.Name = "mnuSearchNextMatch";
            this.mnuSearchNextMatch.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnuSearchNextMatch.Size = new System.Drawing.Size(207, 22);
            this.mnuSearchNextMatch.Text = "Next match";
            this.mnuSearchNextMatch.Click += new System.EventHandler(this.mnuSearchNextMatch_Click);
            // 
            // mnuSearchPreviousMatch
            // 
            this.mnuSearchPreviousMatch.Name = "mnuSearchPreviousMatch";
            this.mnuSearchPreviousMatch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
            this.mnuSearchPreviousMatch.Size = new System.Drawing.Size(207, 22);
            this.mnuSearchPreviousMatch.Text = "Previous match";
            this.mnuSearchPreviousMatch.Click += new System.EventHandler(this.mnuSearchPreviousMatch_Click);
            // 
            // mnuPlayback
            // 
            this.mnuPlayback.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPlaybackRespectTimestamps,
            this.mnuPlaybackSep1,
            this.mnuPlaybackAll,
            this.mnuPlaybackSelection});
            this.mnuPlayback.Name = "mnuPlayback";
            this.mnuPlayback.Size = new System.Drawing.Size(66, 20);
            this.mnuPlayback.Text = "Playback";
            // 
            // mnuPlaybackRespectTimestamps
            // 
            this.mnuPlaybackRespectTimestamps.Checked = global::CalnoMex.Properties.Settings.Default.PlaybackRespectTimestamps;
            this.mnuPlaybackRespectTimestamps.CheckOnClick = true;
            this.mnuPlaybackRespectTimestamps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuPlaybackRespectTimestamps.Name = "mnuPlaybackRespectTimestamps";
            this.mnuPlaybackRespectTimestamps.Size = new System.Drawing.Size(212, 22);
            this.mnuPlaybackRespectTimestamps.Text = "Respect timestamps";
            this.mnuPlaybackRespectTimestamps.Click += new System.EventHandler(this.mnuPlaybackRespectTimestamps_Click);
            // 
            // mnuPlaybackSep1
            // 
            this.mnuPlaybackSep1.Name = "mnuPlaybackSep1";
            this.mnuPlaybackSep1.Size = new System.Drawing.Size(209, 6);
            // 
            // mnuPlaybackAll
            // 
            this.mnuPlaybackAll.Name = "mnuPlaybackAll";
            this.mnuPlaybackAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.P)));
            this.mnuPlaybackAll.Size = new System.Drawing.Size(212, 22);
            this.mnuPlaybackAll.Text = "Playback all";
            this.mnuPlaybackAll.Click += new System.EventHandler(this.mnuPlaybackAll_Click);
            // 
            // mnuPlaybackSelection
            // 
            this.mnuPlaybackSelection.Name = "mnuPlaybackSelection";
            this.mnuPlaybackSelection.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnuPlaybackSelection.Size = new System.Drawing.Size(212, 22);
            this.mnuPlaybackSelection.Text = "Playback selection";
            this.mnuPlaybackSelection.Click += new System.EventHandler(this.mnuPlaybackSelection_Click);
            // 
            // mnuAdvertising
            // 
            this.mnuAdvertising.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuAdvertising.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdvertisingTutorialsLocal,
            this.mnuAdvertisingTutorialsOnline,
            this.mnuAdvertisingSep1,
            this.mnuAdvertisingRegister,
            this.mnuAdvertisingSep2,
            this.mnuAdvertisingWebsite,
            this.mnuAdvertisingEmail,
            this.mnuAdvertisingSep3,
            this.mnuAdvertisingAbout});
            this.mnuAdvertising.Font = new System.Drawing.Font("Arial Narrow", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAdvertising.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.mnuAdvertising.Image = global::CalnoMex.Properties.Resources.Logo_Serial;
            this.mnuAdvertising.Name = "mnuAdvertising";
            this.mnuAdvertising.Size = new System.Drawing.Size(738, 20);
            this.mnuAdvertising.Text = "Please click here for HELP // This utility software is graciously provided by Contoso Devices inc, a company specialized in all kinds of alarm reporting systems.";
            // 
            // mnuAdvertisingTutorialsLocal
            // 
            this.mnuAdvertisingTutorialsLocal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mnuAdvertisingTutorialsLocal.Image = global::CalnoMex.Properties.Resources.VideoCamera;
            this.mnuAdvertisingTutorialsLocal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuAdvertisingTutorialsLocal.Name = "mnuAdvertisingTutorialsLocal";
            this.mnuAdvertisingTutorialsLocal.Size = new System.Drawing.Size(333, 54);
            this.mnuAdvertisingTutorialsLocal.Text = "View video tutorials on computer";
            this.mnuAdvertisingTutorialsLocal.Click += new System.EventHandler(this.mnuAdvertisingTutorialsLocal_Click);
            // 
            // mnuAdvertisingTutorialsOnline
            // 
            this.mnuAdvertisingTutorialsOnline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mnuAdvertisingTutorialsOnline.Image = global::CalnoMex.Properties.Resources.VideoCamera;
            this.mnuAdvertisingTutorialsOnline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuAdvertisingTutorialsOnline.Name = "mnuAdvertisingTutorialsOnline";
            this.mnuAdvertisingTutorialsOnline.Size = new System.Drawing.Size(333, 54);
            this.mnuAdvertisingTutorialsOnline.Text = "View video tutorials online";
            this.mnuAdvertisingTutorialsOnline.Click += new System.EventHandler(this.mnuAdvertisingTutorialsOnline_Click);
            // 
            // mnuAdvertisingSep1
            // 
            this.mnuAdvertisingSep1.Name = "mnuAdvertisingSep1";
            this.mnuAdvertisingSep1.Size = new System.Drawing.Size(330, 6);
            // 
            // mnuAdvertisingRegister
            // 
            this.mnuAdvertisingRegister.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mnuAdvertisingRegister.Image = global::CalnoMex.Properties.Resources.Settings;
            this.mnuAdvertisingRegister.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuAdvertisingRegister.Name = "mnuAdvertisingRegister";
            this.mnuAdvertisingRegister.Size = new System.Drawing.Size(333, 54);
            this.mnuAdvertisingRegister.Text = "Register CalnoMex";
            this.mnuAdvertisingRegister.Click += new System.EventHandler(this.mnuAdvertisingRegister_Click);
            // 
            // mnuAdvertisingSep2
            // 
            this.mnuAdvertisingSep2.Name = "mnuAdvertisingSep2";
            this.mnuAdvertisingSep2.Size = new System.Drawing.Size(330, 6);
            // 
            // mnuAdvertisingWebsite
            // 
            this.mnuAdvertisingWebsite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mnuAdvertisingWebsite.Image = global::CalnoMex.Properties.Resources._1403_Globe;
            this.mnuAdvertisingWebsite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuAdvertisingWebsite.Name = "mnuAdvertisingWebsite";
            this.mnuAdvertisingWebsite.Size = new System.Drawing.Size(333, 54);
            this.mnuAdvertisingWebsite.Text = "Visit our website at : www.contosodevices.example";
            this.mnuAdvertisingWebsite.Click += new System.EventHandler(this.mnuAdvertisingWebsite_Click);
            // 
            // mnuAdvertisingEmail
            // 
            this.mnuAdvertisingEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAdvertisingEmail.Image = global::CalnoMex.Properties.Resources.Move;
            this.mnuAdvertisingEmail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuAdvertisingEmail.Name = "mnuAdvertisingEmail";
            this.mnuAdvertisingEmail.Size = new System.Drawing.Size(333, 54);
            this.mnuAdvertisingEmail.Text = "Contact us at : info@contosodevices.example";
            this.mnuAdvertisingEmail.Click += new System.EventHandler(this.mnuAdvertisingEmail_Click);
            // 
            // mnuAdvertisingSep3
            // 
            this.mnuAdvertisingSep3.Name = "mnuAdvertisingSep3";
            this.mnuAdvertisingSep3.Size = new System.Drawing.Size(330, 6);
            // 
            // mnuAdvertisingAbout
            // 
            this.mnuAdvertisingAbout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mnuAdvertisingAbout.Image = global::CalnoMex.Properties.Resources.Logo_Serial;
            this.mnuAdvertisingAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuAdvertisingAbout.Name = "mnuAdvertisingAbout";
            this.mnuAdvertisingAbout.Size = new System.Drawing.Size(333, 54);
            this.mnuAdvertisingAbout.Text = "About Evraro Comcap 2";
            this.mnuAdvertisingAbout.Click += new System.EventHandler(this.mnuAdvertisingAbout_Click);
            // 
            // btnCapture
            // 
            this.btnCapture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCapture.Location = new System.Drawing.Point(940, 31);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(73, 43);
            this.btnCapture.TabIndex = 3;
            this.btnCapture.Text = "Start Capture";
            this.btnCapture.UseVisualStyleBackColor = true;
            this.btnCapture.Click += new System.EventHandler(this.btnCapture_Click);
            // 
            // grpPort2
            // 
            this.grpPort2.Controls.Add(this.chkDTREnable2);
            this.grpPort2.Controls.Add(this.chkRTSEnable2);
            this.grpPort2.Controls.Add(this.cboStopBits2);
            this.grpPort2.Controls.Add(this.lblStopBits2);
            this.grpPort2.Controls.Add(this.cboHandshake2);
            this.grpPort2.Controls.Add(this.chkEnable2);
            this.grpPort2.Controls.Add(this.lblHandshake2);
            this.grpPort2.Controls.Add(this.cboParity2);
            this.grpPort2.Controls.Add(this.cboDataBits2);
            this.grpPort2.Controls.Add(this.cboBaudrate2);
            this.grpPort2.Controls.Add(this.cboCom2);
            this.grpPort2.Controls.Add(this.lblParity2);
            this.grpPort2.Controls.Add(this.lblDataBits2);
            this.grpPort2.Controls.Add(this.lblBaudrate2);
            this.grpPort2.Controls.Add(this.lblCom2);
            this.grpPort2.Location = new System.Drawing.Point(472, 26);
            this.grpPort2.Name = "grpPort2";
            this.grpPort2.Size = new System.Drawing.Size(462, 98);
            this.grpPort2.TabIndex = 1;
            this.grpPort2.TabStop = false;
            this.grpPort2.Text = "Port 2 configuration";
            // 
            // cboStopBits2
            // 
            this.cboStopBits2.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "StopBits2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboStopBits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStopBits2.FormattingEnabled = true;
            this.cboStopBits2.Items.AddRange(new object[] {
            "One",
            "Two"});
            this.cboStopBits2.Location = new System.Drawing.Point(351, 23);
            this.cboStopBits2.Name = "cboStopBits2";
            this.cboStopBits2.Size = new System.Drawing.Size(106, 21);
            this.cboStopBits2.TabIndex = 14;
            this.cboStopBits2.Text = global::CalnoMex.Properties.Settings.Default.StopBits2;
            // 
            // lblStopBits2
            // 
            this.lblStopBits2.AutoSize = true;
            this.lblStopBits2.Location = new System.Drawing.Point(277, 26);
            this.lblStopBits2.Name = "lblStopBits2";
            this.lblStopBits2.Size = new System.Drawing.Size(54, 13);
            this.lblStopBits2.TabIndex = 13;
            this.lblStopBits2.Text = "Stop bits :";
            // 
            // cboHandshake2
            // 
            this.cboHandshake2.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "Handshake2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboHandshake2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHandshake2.DropDownWidth = 159;
            this.cboHandshake2.Enabled = false;
            this.cboHandshake2.FormattingEnabled = true;
            this.cboHandshake2.Items.AddRange(new object[] {
            "None",
            "RequestToSend",
            "RequestToSendXOnXOff",
            "XOnXOff"});
            this.cboHandshake2.Location = new System.Drawing.Point(351, 51);
            this.cboHandshake2.Name = "cboHandshake2";
            this.cboHandshake2.Size = new System.Drawing.Size(106, 21);
            this.cboHandshake2.TabIndex = 10;
            this.cboHandshake2.Text = global::CalnoMex.Properties.Settings.Default.Handshake2;
            // 
            // chkEnable2
            // 
            this.chkEnable2.AutoSize = true;
            this.chkEnable2.Checked = global::CalnoMex.Properties.Settings.Default.Enable2;
            this.chkEnable2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnable2.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::CalnoMex.Properties.Settings.Default, "Enable2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkEnable2.Location = new System.Drawing.Point(13, 79);
            this.chkEnable2.Name = "chkEnable2";
            this.chkEnable2.Size = new System.Drawing.Size(201, 17);
            this.chkEnable2.TabIndex = 9;
            this.chkEnable2.Text = "Enable playback/capture on this port";
            this.chkEnable2.UseVisualStyleBackColor = true;
            this.chkEnable2.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // lblHandshake2
            // 
            this.lblHandshake2.AutoSize = true;
            this.lblHandshake2.Enabled = false;
            this.lblHandshake2.Location = new System.Drawing.Point(277, 54);
            this.lblHandshake2.Name = "lblHandshake2";
            this.lblHandshake2.Size = new System.Drawing.Size(68, 13);
            this.lblHandshake2.TabIndex = 8;
            this.lblHandshake2.Text = "Handshake :";
            // 
            // cboParity2
            // 
            this.cboParity2.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "Parity2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboParity2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParity2.FormattingEnabled = true;
            this.cboParity2.Items.AddRange(new object[] {
            "Even",
            "Mark",
            "None",
            "Odd",
            "Space"});
            this.cboParity2.Location = new System.Drawing.Point(204, 51);
            this.cboParity2.Name = "cboParity2";
            this.cboParity2.Size = new System.Drawing.Size(67, 21);
            this.cboParity2.TabIndex = 7;
            this.cboParity2.Text = global::CalnoMex.Properties.Settings.Default.Parity2;
            // 
            // cboDataBits2
            // 
            this.cboDataBits2.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "DataBits2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboDataBits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataBits2.FormattingEnabled = true;
            this.cboDataBits2.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cboDataBits2.Location = new System.Drawing.Point(204, 23);
            this.cboDataBits2.Name = "cboDataBits2";
            this.cboDataBits2.Size = new System.Drawing.Size(67, 21);
            this.cboDataBits2.TabIndex = 6;
            this.cboDataBits2.Text = global::CalnoMex.Properties.Settings.Default.DataBits2;
            // 
            // cboBaudrate2
            // 
            this.cboBaudrate2.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "Baudrate2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboBaudrate2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudrate2.FormattingEnabled = true;
            this.cboBaudrate2.Items.AddRange(new object[] {
            "110",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "57600",
            "115200",
            "128000",
            "256000"});
            this.cboBaudrate2.Location = new System.Drawing.Point(70, 51);
            this.cboBaudrate2.Name = "cboBaudrate2";
            this.cboBaudrate2.Size = new System.Drawing.Size(67, 21);
            this.cboBaudrate2.TabIndex = 5;
            this.cboBaudrate2.Text = global::CalnoMex.Properties.Settings.Default.Baudrate2;
            // 
            // cboCom2
            // 
            this.cboCom2.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "Com2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCom2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCom2.FormattingEnabled = true;
            this.cboCom2.Location = new System.Drawing.Point(70, 23);
            this.cboCom2.Name = "cboCom2";
            this.cboCom2.Size = new System.Drawing.Size(67, 21);
            this.cboCom2.TabIndex = 4;
            this.cboCom2.Text = global::CalnoMex.Properties.Settings.Default.Com2;
            // 
            // lblParity2
            // 
            this.lblParity2.AutoSize = true;
            this.lblParity2.Location = new System.Drawing.Point(143, 54);
            this.lblParity2.Name = "lblParity2";
            this.lblParity2.Size = new System.Drawing.Size(39, 13);
            this.lblParity2.TabIndex = 3;
            this.lblParity2.Text = "Parity :";
            // 
            // lblDataBits2
            // 
            this.lblDataBits2.AutoSize = true;
            this.lblDataBits2.Location = new System.Drawing.Point(143, 26);
            this.lblDataBits2.Name = "lblDataBits2";
            this.lblDataBits2.Size = new System.Drawing.Size(55, 13);
            this.lblDataBits2.TabIndex = 2;
            this.lblDataBits2.Text = "Data bits :";
            // 
            // lblBaudrate2
            // 
            this.lblBaudrate2.AutoSize = true;
            this.lblBaudrate2.Location = new System.Drawing.Point(9, 54);
            this.lblBaudrate2.Name = "lblBaudrate2";
            this.lblBaudrate2.Size = new System.Drawing.Size(56, 13);
            this.lblBaudrate2.TabIndex = 1;
            this.lblBaudrate2.Text = "Baudrate :";
            // 
            // lblCom2
            // 
            this.lblCom2.AutoSize = true;
            this.lblCom2.Location = new System.Drawing.Point(10, 26);
            this.lblCom2.Name = "lblCom2";
            this.lblCom2.Size = new System.Drawing.Size(55, 13);
            this.lblCom2.TabIndex = 0;
            this.lblCom2.Text = "Com port :";
            // 
            // grpPort1
            // 
            this.grpPort1.Controls.Add(this.chkDTREnable1);
            this.grpPort1.Controls.Add(this.chkRTSEnable1);
            this.grpPort1.Controls.Add(this.cboStopBits1);
            this.grpPort1.Controls.Add(this.lblStopBits1);
            this.grpPort1.Controls.Add(this.cboHandshake1);
            this.grpPort1.Controls.Add(this.chkEnable1);
            this.grpPort1.Controls.Add(this.lblHandshake1);
            this.grpPort1.Controls.Add(this.cboParity1);
            this.grpPort1.Controls.Add(this.cboDataBits1);
            this.grpPort1.Controls.Add(this.cboBaudrate1);
            this.grpPort1.Controls.Add(this.cboCom1);
            this.grpPort1.Controls.Add(this.lblParity1);
            this.grpPort1.Controls.Add(this.lblDataBits1);
            this.grpPort1.Controls.Add(this.lblBaudrate1);
            this.grpPort1.Controls.Add(this.lblCom1);
            this.grpPort1.Location = new System.Drawing.Point(3, 25);
            this.grpPort1.Name = "grpPort1";
            this.grpPort1.Size = new System.Drawing.Size(463, 99);
            this.grpPort1.TabIndex = 0;
            this.grpPort1.TabStop = false;
            this.grpPort1.Text = "Port 1 configuration";
            // 
            // cboStopBits1
            // 
            this.cboStopBits1.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "StopBits1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboStopBits1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStopBits1.FormattingEnabled = true;
            this.cboStopBits1.Items.AddRange(new object[] {
            "One",
            "Two"});
            this.cboStopBits1.Location = new System.Drawing.Point(351, 24);
            this.cboStopBits1.Name = "cboStopBits1";
            this.cboStopBits1.Size = new System.Drawing.Size(106, 21);
            this.cboStopBits1.TabIndex = 12;
            this.cboStopBits1.Text = global::CalnoMex.Properties.Settings.Default.StopBits1;
            // 
            // lblStopBits1
            // 
            this.lblStopBits1.AutoSize = true;
            this.lblStopBits1.Location = new System.Drawing.Point(277, 27);
            this.lblStopBits1.Name = "lblStopBits1";
            this.lblStopBits1.Size = new System.Drawing.Size(54, 13);
            this.lblStopBits1.TabIndex = 11;
            this.lblStopBits1.Text = "Stop bits :";
            // 
            // cboHandshake1
            // 
            this.cboHandshake1.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "Handshake1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboHandshake1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHandshake1.DropDownWidth = 159;
            this.cboHandshake1.Enabled = false;
            this.cboHandshake1.FormattingEnabled = true;
            this.cboHandshake1.Items.AddRange(new object[] {
            "None",
            "RequestToSend",
            "RequestToSendXOnXOff",
            "XOnXOff"});
            this.cboHandshake1.Location = new System.Drawing.Point(351, 52);
            this.cboHandshake1.Name = "cboHandshake1";
            this.cboHandshake1.Size = new System.Drawing.Size(106, 21);
            this.cboHandshake1.TabIndex = 10;
            this.cboHandshake1.Text = global::CalnoMex.Properties.Settings.Default.Handshake1;
            // 
            // chkEnable1
            // 
            this.chkEnable1.AutoSize = true;
            this.chkEnable1.Checked = global::CalnoMex.Properties.Settings.Default.Enable1;
            this.chkEnable1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnable1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::CalnoMex.Properties.Settings.Default, "Enable1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkEnable1.Location = new System.Drawing.Point(7, 79);
            this.chkEnable1.Name = "chkEnable1";
            this.chkEnable1.Size = new System.Drawing.Size(201, 17);
            this.chkEnable1.TabIndex = 9;
            this.chkEnable1.Text = "Enable playback/capture on this port";
            this.chkEnable1.UseVisualStyleBackColor = true;
            this.chkEnable1.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // lblHandshake1
            // 
            this.lblHandshake1.AutoSize = true;
            this.lblHandshake1.Enabled = false;
            this.lblHandshake1.Location = new System.Drawing.Point(277, 55);
            this.lblHandshake1.Name = "lblHandshake1";
            this.lblHandshake1.Size = new System.Drawing.Size(68, 13);
            this.lblHandshake1.TabIndex = 8;
            this.lblHandshake1.Text = "Handshake :";
            // 
            // cboParity1
            // 
            this.cboParity1.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "Parity1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboParity1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParity1.FormattingEnabled = true;
            this.cboParity1.Items.AddRange(new object[] {
            "Even",
            "Mark",
            "None",
            "Odd",
            "Space"});
            this.cboParity1.Location = new System.Drawing.Point(204, 52);
            this.cboParity1.Name = "cboParity1";
            this.cboParity1.Size = new System.Drawing.Size(67, 21);
            this.cboParity1.TabIndex = 7;
            this.cboParity1.Text = global::CalnoMex.Properties.Settings.Default.Parity1;
            // 
            // cboDataBits1
            // 
            this.cboDataBits1.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "DataBits1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboDataBits1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataBits1.FormattingEnabled = true;
            this.cboDataBits1.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cboDataBits1.Location = new System.Drawing.Point(204, 25);
            this.cboDataBits1.Name = "cboDataBits1";
            this.cboDataBits1.Size = new System.Drawing.Size(67, 21);
            this.cboDataBits1.TabIndex = 6;
            this.cboDataBits1.Text = global::CalnoMex.Properties.Settings.Default.DataBits1;
            // 
            // cboBaudrate1
            // 
            this.cboBaudrate1.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "Baudrate1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboBaudrate1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudrate1.FormattingEnabled = true;
            this.cboBaudrate1.Items.AddRange(new object[] {
            "110",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "57600",
            "115200",
            "128000",
            "256000"});
            this.cboBaudrate1.Location = new System.Drawing.Point(65, 52);
            this.cboBaudrate1.Name = "cboBaudrate1";
            this.cboBaudrate1.Size = new System.Drawing.Size(67, 21);
            this.cboBaudrate1.TabIndex = 5;
            this.cboBaudrate1.Text = global::CalnoMex.Properties.Settings.Default.Baudrate1;
            // 
            // cboCom1
            // 
            this.cboCom1.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::CalnoMex.Properties.Settings.Default, "Com1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCom1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCom1.FormattingEnabled = true;
            this.cboCom1.Location = new System.Drawing.Point(65, 25);
            this.cboCom1.Name = "cboCom1";
            this.cboCom1.Size = new System.Drawing.Size(67, 21);
            this.cboCom1.TabIndex = 4;
            this.cboCom1.Text = global::CalnoMex.Properties.Settings.Default.Com1;
            // 
            // lblParity1
            // 
            this.lblParity1.AutoSize = true;
            this.lblParity1.Location = new System.Drawing.Point(143, 55);
            this.lblParity1.Name = "lblParity1";
            this.lblParity1.Size = new System.Drawing.Size(39, 13);
            this.lblParity1.TabIndex = 3;
            this.lblParity1.Text = "Parity :";
            // 
            // lblDataBits1
            // 
            this.lblDataBits1.AutoSize = true;
            this.lblDataBits1.Location = new System.Drawing.Point(143, 28);
            this.lblDataBits1.Name = "lblDataBits1";
            this.lblDataBits1.Size = new System.Drawing.Size(55, 13);
            this.lblDataBits1.TabIndex = 2;
            this.lblDataBits1.Text = "Data bits :";
            // 
            // lblBaudrate1
            // 
            this.lblBaudrate1.AutoSize = true;
            this.lblBaudrate1.Location = new System.Drawing.Point(4, 55);
            this.lblBaudrate1.Name = "lblBaudrate1";
            this.lblBaudrate1.Size = new System.Drawing.Size(56, 13);
            this.lblBaudrate1.TabIndex = 1;
            this.lblBaudrate1.Text = "Baudrate :";
            // 
            // lblCom1
            // 
            this.lblCom1.AutoSize = true;
            this.lblCom1.Location = new System.Drawing.Point(6, 28);
            this.lblCom1.Name = "lblCom1";
            this.lblCom1.Size = new System.Drawing.Size(55, 13);
            this.lblCom1.TabIndex = 0;
            this.lblCom1.Text = "Com port :";
            // 
            // gridData
            // 
            this.gridData.AllowUserToResizeColumns = false;
            this.gridData.AllowUserToResizeRows = false;
            this.gridData.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Lucida Console", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Lucida Console", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridData.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridData.Location = new System.Drawing.Point(0, 0);
            this.gridData.MultiSelect = false;
            this.gridData.Name = "gridData";
            this.gridData.RowHeadersVisible = false;
            this.gridData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridData.Size = new System.Drawing.Size(1016, 603);
            this.gridData.TabIndex = 1;
            this.gridData.VirtualMode = true;
            this.gridData.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridData_CellMouseUp);
            this.gridData.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridData_CellMouseDown);
            this.gridData.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.gridData_CellValueNeeded);
            this.gridData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridData_CellFormatting);
            this.gridData.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellMouseEnter);
            this.gridData.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gridData_CellPainting);
            this.gridData.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.gridData_CellValuePushed);
            this.gridData.CurrentCellChanged += new System.EventHandler(this.gridData_CurrentCellChanged);
            // 
            // tmrCapture
            // 
            this.tmrCapture.Tick += new System.EventHandler(this.tmrCapture_Tick);
            // 
            // tmrPlayback
            // 
            this.tmrPlayback.Tick += new System.EventHandler(this.tmrPlayback_Tick);
            // 
            // status
            // 
            this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusPosition,
            this.statusOperation,
            this.statusProgress});
            this.status.Location = new System.Drawing.Point(0, 712);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(1016, 22);
            this.status.TabIndex = 2;
            this.status.Text = "statusStrip1";
            // 
            // statusPosition
            // 
            this.statusPosition.AutoSize = false;
            this.statusPosition.Name = "statusPosition";
            this.statusPosition.Size = new System.Drawing.Size(500, 17);
            this.statusPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusOperation
            // 
            this.statusOperation.AutoSize = false;
            this.statusOperation.Name = "statusOperation";
            this.statusOperation.Size = new System.Drawing.Size(350, 17);
            // 
            // statusProgress
            // 
            this.statusProgress.AutoSize = false;
            this.statusProgress.Name = "statusProgress";
            this.statusProgress.Size = new System.Drawing.Size(150, 16);
            // 
            // chkRTSEnable1
            // 
            this.chkRTSEnable1.AutoSize = true;
            this.chkRTSEnable1.Location = new System.Drawing.Point(249, 79);
            this.chkRTSEnable1.Name = "chkRTSEnable1";
            this.chkRTSEnable1.Size = new System.Drawing.Size(101, 17);
            this.chkRTSEnable1.TabIndex = 13;
            this.chkRTSEnable1.Text = "Enable RTS pin";
            this.chkRTSEnable1.UseVisualStyleBackColor = true;
            // 
            // chkDTREnable1
            // 
            this.chkDTREnable1.AutoSize = true;
            this.chkDTREnable1.Location = new System.Drawing.Point(356, 79);
            this.chkDTREnable1.Name = "chkDTREnable1";
            this.chkDTREnable1.Size = new System.Drawing.Size(102, 17);
            this.chkDTREnable1.TabIndex = 14;
            this.chkDTREnable1.Text = "Enable DTR pin";
            this.chkDTREnable1.UseVisualStyleBackColor = true;
            // 
            // chkDTREnable2
            // 
            this.chkDTREnable2.AutoSize = true;
            this.chkDTREnable2.Location = new System.Drawing.Point(354, 79);
            this.chkDTREnable2.Name = "chkDTREnable2";
            this.chkDTREnable2.Size = new System.Drawing.Size(102, 17);
            this.chkDTREnable2.TabIndex = 16;
            this.chkDTREnable2.Text = "Enable DTR pin";
            this.chkDTREnable2.UseVisualStyleBackColor = true;
            // 
            // chkRTSEnable2
            // 
            this.chkRTSEnable2.AutoSize = true;
            this.chkRTSEnable2.Location = new System.Drawing.Point(247, 79);
            this.chkRTSEnable2.Name = "chkRTSEnable2";
            this.chkRTSEnable2.Size = new System.Drawing.Size(101, 17);
            this.chkRTSEnable2.TabIndex = 15;
            this.chkRTSEnable2.Text = "Enable RTS pin";
            this.chkRTSEnable2.UseVisualStyleBackColor = true;
            // 
            // mnuViewViewer
            // 
            this.mnuViewViewer.CheckOnClick = true;
            this.mnuViewViewer.Name = "mnuViewViewer";
            this.mnuViewViewer.Size = new System.Drawing.Size(246, 22);
            this.mnuViewViewer.Text = "&Viewer mode (hide port settings)";
            this.mnuViewViewer.CheckedChanged += new System.EventHandler(this.mnuViewViewer_CheckedChanged);
            // 
            // mnuViewSep3
            // 
            this.mnuViewSep3.Name = "mnuViewSep3";
            this.mnuViewSep3.Size = new System.Drawing.Size(243, 6);
            // 
            // CaptureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.status);
            this.Controls.Add(this.splitSettingsGrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnu;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "CaptureForm";
            this.Text = "Evraro Comcap 2";
            this.Load += new System.EventHandler(this.CaptureForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CaptureForm_FormClosing);
            this.splitSettingsGrid.Panel1.ResumeLayout(false);
            this.splitSettingsGrid.Panel1.PerformLayout();
            this.splitSettingsGrid.Panel2.ResumeLayout(false);
            this.splitSettingsGrid.ResumeLayout(false);
            this.mnu.ResumeLayout(false);
            this.mnu.PerformLayout();
            this.grpPort2.ResumeLayout(false);
            this.grpPort2.PerformLayout();
            this.grpPort1.ResumeLayout(false);
            this.grpPort1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            this.status.ResumeLayout(false);
            this.status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitSettingsGrid;
        private System.Windows.Forms.DataGridView gridData;
        private System.Windows.Forms.GroupBox grpPort1;
        private System.Windows.Forms.Label lblParity1;
        private System.Windows.Forms.Label lblDataBits1;
        private System.Windows.Forms.Label lblBaudrate1;
        private System.Windows.Forms.Label lblCom1;
        private System.Windows.Forms.ComboBox cboBaudrate1;
        private System.Windows.Forms.ComboBox cboCom1;
        private System.Windows.Forms.ComboBox cboParity1;
        private System.Windows.Forms.ComboBox cboDataBits1;
        private System.Windows.Forms.Label lblHandshake1;
        private System.Windows.Forms.CheckBox chkEnable1;
        private System.Windows.Forms.ComboBox cboHandshake1;
        private System.Windows.Forms.GroupBox grpPort2;
        private System.Windows.Forms.ComboBox cboHandshake2;
        private System.Windows.Forms.CheckBox chkEnable2;
        private System.Windows.Forms.Label lblHandshake2;
        private System.Windows.Forms.ComboBox cboParity2;
        private System.Windows.Forms.ComboBox cboDataBits2;
        private System.Windows.Forms.ComboBox cboBaudrate2;
        private System.Windows.Forms.ComboBox cboCom2;
        private System.Windows.Forms.Label lblParity2;
        private System.Windows.Forms.Label lblDataBits2;
        private System.Windows.Forms.Label lblBaudrate2;
        private System.Windows.Forms.Label lblCom2;
        private System.Windows.Forms.Button btnCapture;
        private System.Windows.Forms.ComboBox cboStopBits1;
        private System.Windows.Forms.Label lblStopBits1;
        private System.Windows.Forms.ComboBox cboStopBits2;
        private System.Windows.Forms.Label lblStopBits2;
        private System.Windows.Forms.Timer tmrCapture;
        private System.Windows.Forms.Button btnPlayback;
        private System.Windows.Forms.Timer tmrPlayback;
        private System.Windows.Forms.StatusStrip status;
        private System.Windows.Forms.ToolStripStatusLabel statusPosition;
        private System.Windows.Forms.ToolStripStatusLabel statusOperation;
        private System.Windows.Forms.ToolStripProgressBar statusProgress;
        private System.Windows.Forms.MenuStrip mnu;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuEditSelectionMode;
        private System.Windows.Forms.ToolStripMenuItem mnuEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnuEditClearSelection;
        private System.Windows.Forms.ToolStripSeparator mnuEditSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExport;
        private System.Windows.Forms.ToolStripMenuItem mnuEditDelete;
        private System.Windows.Forms.ToolStripSeparator mnuEditSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuEditPaste;
        private System.Windows.Forms.ToolStripSeparator mnuEditSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuEditInsertBytes;
        private System.Windows.Forms.ToolStripSeparator mnuEditSep4;
        private System.Windows.Forms.ToolStripMenuItem mnuEditBatchTransform;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuView1char;
        private System.Windows.Forms.ToolStripMenuItem mnuView8char;
        private System.Windows.Forms.ToolStripMenuItem mnuView16char;
        private System.Windows.Forms.ToolStripMenuItem mnuView24char;
        private System.Windows.Forms.ToolStripMenuItem mnuView32char;
        private System.Windows.Forms.ToolStripSeparator mnuViewSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuViewCustomLabel;
        private System.Windows.Forms.ToolStripTextBox mnuViewCustom;
        private System.Windows.Forms.ToolStripSeparator mnuViewSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuViewNewWindow;
        private System.Windows.Forms.ToolStripMenuItem mnuSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchEditFilters;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchNextMatch;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchPreviousMatch;
        private System.Windows.Forms.ToolStripMenuItem mnuPlayback;
        private System.Windows.Forms.ToolStripMenuItem mnuPlaybackRespectTimestamps;
        private System.Windows.Forms.ToolStripSeparator mnuPlaybackSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuPlaybackAll;
        private System.Windows.Forms.ToolStripMenuItem mnuPlaybackSelection;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvertising;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvertisingTutorialsLocal;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvertisingTutorialsOnline;
        private System.Windows.Forms.ToolStripSeparator mnuAdvertisingSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvertisingWebsite;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvertisingEmail;
        private System.Windows.Forms.ToolStripSeparator mnuAdvertisingSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvertisingAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvertisingRegister;
        private System.Windows.Forms.ToolStripSeparator mnuAdvertisingSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuView40char;
        private System.Windows.Forms.ToolStripMenuItem mnuView48char;
        private System.Windows.Forms.ToolStripMenuItem mnuView56char;
        private System.Windows.Forms.ToolStripMenuItem mnuView64char;
        private System.Windows.Forms.CheckBox chkRTSEnable1;
        private System.Windows.Forms.CheckBox chkDTREnable1;
        private System.Windows.Forms.CheckBox chkDTREnable2;
        private System.Windows.Forms.CheckBox chkRTSEnable2;
        private System.Windows.Forms.ToolStripMenuItem mnuViewViewer;
        private System.Windows.Forms.ToolStripSeparator mnuViewSep3;
    }
}
