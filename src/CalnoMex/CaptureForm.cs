/*
 * Opens one capture file as a cache of byte nodes and shows it in a virtual-mode grid: a timestamp
 * column, then hex and character columns for port 1 and for port 2, with every value fetched from
 * or written to the cache on demand. Launch builds the form, and Load fills the port lists, opens
 * the cache over the file and builds the grid helper that maps grid cells to byte indexes. The
 * grid handlers, the edit, search and export commands and the capture and playback devices all
 * share m_Cache and the selection fields. Capture and playback follow one order: build the device,
 * set up both ports, start it, then let a timer poll it until it is stopped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Evraro.Registration;
using System.Reflection;
using System.Diagnostics;

namespace CalnoMex
{
    public partial class CaptureForm : Form
    {
        #region Fields

        /// <summary>
        /// Path of the open capture file. The constructor stores it, Load opens it, and Open and
        /// Save As replace it; ShouldExit reports an empty path.
        /// </summary>
        string m_CaptureFile = "";

        /// <summary>
        /// Node store for the open file. The grid handlers and RefreshGrid lock on this object, and
        /// Open and Save As replace it with a new instance, so a lock taken before a replacement is
        /// on the old object.
        /// </summary>
        CaptureCache m_Cache;
        /// <summary>
        /// Converts between grid rows and columns and byte indexes. It must be rebuilt when m_Cache
        /// is replaced and given the new width when the bytes per line change, or cell lookups land
        /// on the wrong bytes.
        /// </summary>
        GridHelper m_Helper;

        /// <summary>
        /// Current search filters. This list is handed to the filter dialog and reapplied to the
        /// cache after edits and after the cache reports a reload.
        /// </summary>
        List<SearchFilter> m_Filters = new List<SearchFilter>();

        /// <summary>
        /// A device that is non-null and reports IsStarted blocks the form from closing. Each Start
        /// button press replaces the device.
        /// </summary>
        SerialCaptureDevice m_CaptureDevice;
        SerialPlaybackDevice m_PlaybackDevice;

        /// <summary>
        /// SplitterDistance saved when viewer mode hides the settings panel, so that unchecking
        /// viewer mode restores it. It stays at -1 until the panel has been hidden once.
        /// </summary>
        int m_SplitterPreviousPosition = -1;

        /// <summary>
        /// Type codes stored in each column's Tag. A hex column adds its byte offset within the
        /// line to its base. With 16 bytes per line, Hex1 tags run from 100 to 115 and Hex2 tags
        /// from 300 to 315, so the fifth Hex2 column is tagged 304. The range tests elsewhere rely
        /// on these blocks of 100 not overlapping.
        /// </summary>
        public const int ColumnTimeStamp = 0;
        public const int ColumnHex1 = 100;
        public const int ColumnChar1 = 200;
        public const int ColumnHex2 = 300;
        public const int ColumnChar2 = 400;

        /// <summary>
        /// Bytes shown per grid row. Load replaces the value with the saved setting, and ChangeView
        /// keeps it equal to m_Helper.BytesPerLine.
        /// </summary>
        int m_GridBytesPerLine = 16;
        /// <summary>
        /// SetupGrid reads these flags to decide which column groups it builds.
        /// </summary>
        bool m_GridViewBuffer1 = true;
        bool m_GridViewBuffer2 = true;
        bool m_GridViewTimeStamp = true;
        bool m_GridViewHex = true;
        bool m_GridViewChar = true;

        bool m_RowScopeCommit = true;

        /// <summary>
        /// A single tutorial browser window, shared by the local and online tutorial items. Its
        /// FormClosed handler sets it back to null so that the next click creates a new window.
        /// </summary>
        RegistrationBrowserForm m_TutorialWindow;

        // for selection mode
        int m_SelectionStart = -1;
        /// <summary>
        /// Byte indexes of the selection, inclusive, with -1 meaning no selection. While the user
        /// drags, End may be below Start; CellFormatting orders them for painting, and turning
        /// selection mode off swaps them into order before the edit commands read them.
        /// </summary>
        int m_SelectionEnd = -1;
        /// <summary>
        /// Which port's hex block the selection belongs to. Formatting and mouse tracking ignore
        /// the other port's cells.
        /// </summary>
        bool m_SelectionPort1 = true;

        // for playback
        int m_LastPlaybackPosition = -1;

        // for double click selection and movement
        bool m_MouseButtonDown = false;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// The constructor is private, so forms are made only through Launch. The file name is only
        /// stored here; the file is opened in Load, after InitializeComponent has created the
        /// controls.
        /// </summary>
        private CaptureForm(string filename)
        {
            m_CaptureFile = filename;
            InitializeComponent();
        }

        #endregion Constructor

        #region Launch Methods

        /// <summary>
        /// Asks for a capture file and launches a form for it. Because CheckFileExists is false, a
        /// name that does not exist yet is accepted, and Load then creates the file through
        /// FileMode.OpenOrCreate. Returns false when the dialog is cancelled.
        /// </summary>
        static public bool Launch()
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Title = "Please select a new or an existing capture file";
            dlgOpen.Filter = "Text files|*.txt|All files|*.*";
            dlgOpen.CheckFileExists = false;

            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                Launch(dlgOpen.FileName);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// When a message loop is already running, such as when another capture window calls this,
        /// the new form is shown modelessly and the call returns at once. Otherwise Application.Run
        /// starts the loop with this form and blocks until it closes.
        /// </summary>
        static public void Launch(string filename)
        {
            // if it is chained from another window, we do nothing and don't block the thread
            if (Application.MessageLoop)
            {
                CaptureForm frm = new CaptureForm(filename);
                frm.Show();
                return;
            }

            // standard win32 loop instanciation process
            Application.Run(new CaptureForm(filename));
        }

        /// <summary>
        /// True when no capture file name has been set.
        /// </summary>
        public bool ShouldExit()
        {
            return (m_CaptureFile == "");
        }

        #endregion Launch Methods

        #region Form Events Functions

        /// <summary>
        /// Order matters here. The port names must be in both combo boxes before
        /// SetupDefaultPortSettings selects among them. The saved width must be read before the
        /// helper is built. The cache must exist before SetupGrid reads its node count. The no-port
        /// block runs after EnableRegistrationFeatures, so on a machine with no serial port it
        /// overrides whatever the registration check enabled.
        /// </summary>
        private void CaptureForm_Load(object sender, EventArgs e)
        {
            // Populate the COM ports list
            string[] ports = SerialPort.GetPortNames();
            foreach (string port in ports)
            {
                // Both combo boxes get the same list, so either port can be set to any port name
                // found on the machine.
                cboCom1.Items.Add(port);
                cboCom2.Items.Add(port);
            }

            SetupDefaultPortSettings();

            // last things read/written from/to the application settings
            mnuPlaybackRespectTimestamps.Checked = CalnoMex.Properties.Settings.Default.PlaybackRespectTimestamps;
            // Read before the helper and the columns are built, so the grid, m_Helper and the
            // setting start with the same width.
            m_GridBytesPerLine = CalnoMex.Properties.Settings.Default.BytesPerLine;

            // initialize the global grid tools
            m_Cache = new CaptureCache(new FileStream(m_CaptureFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite));
            // Built after the cache because the helper is given the cache. FileShare.ReadWrite on
            // the stream above lets the paste command open the same file a second time for
            // reading.
            m_Helper = new GridHelper(m_GridBytesPerLine, m_Cache);

            UpdateTitle();
            SetupGrid();

            // some final setup operations before showing the form to the user:

            // disable tutorial menu options if there are none available
            mnuAdvertisingTutorialsLocal.Enabled = Directory.Exists(Application.StartupPath + 
                (Application.StartupPath.EndsWith("\\") ? "" : "\\") + "Tutorials");

            // enable or disable some features depending on registration status
            EnableRegistrationFeatures();

            // disable the tabs if no COM port is available
            // this is very useful on PCs and laptops lacking a COM port (like Eductional Institutions, HP, Sony..etc..)
            if (cboCom1.Items.Count == 0)
            {
                // With no serial port, everything that opens a port is disabled. Setting
                // mnuViewViewer.Checked raises its CheckedChanged handler, which hides the
                // settings panel. The menu item and the splitter are then locked so that the panel
                // stays hidden.
                grpPort1.Enabled = false;
                grpPort2.Enabled = false;
                btnCapture.Enabled = false;
                btnPlayback.Enabled = false;
                mnuPlayback.Enabled = false;
                mnuViewViewer.Checked = true;
                mnuViewViewer.Enabled = false;
                splitSettingsGrid.IsSplitterFixed = true;
            }

            // Brings the new window to the front, which matters when it is opened from another
            // capture window.
            Activate();
        }
        /// <summary>
        /// Refuses to close while either device is running. Otherwise it pushes every port
        /// control's binding into the settings and saves them, so the last port choices, the bytes
        /// per line and the respect-timestamps flag are there at the next start.
        /// </summary>
        private void CaptureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // lets not close now if capturing or playback is in progress to avoid errors..
            if ((m_CaptureDevice != null && m_CaptureDevice.IsStarted) || (m_PlaybackDevice != null && m_PlaybackDevice.IsStarted))
            {
                MessageBox.Show("Please stop any running capture or playback operation before closing the software.",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancel keeps the form open; the user must stop the operation first.
                e.Cancel = true;
                return;
            }

            // Under Mono a list choice raises no TextChanged, so the bound port settings are written
            // to the settings here.
            foreach (Control grp in new Control[] { grpPort1, grpPort2 })
                foreach (Control ctl in grp.Controls)
                    foreach (Binding binding in ctl.DataBindings) binding.WriteValue();

            // write settings to the application file! don't hurt to do this, infact it is good!
            Properties.Settings.Default.Save();
        }

        #endregion Form Events Functions

        #region Grid Setup

        /// <summary>
        /// Rebuilds every column from the view flags, in this order: timestamp, n Hex1 columns,
        /// Char1, n Hex2 columns, Char2, where n is m_GridBytesPerLine. The row count is ceil(nodes
        /// / n) + 1, a spare row that stays blank because no index in it has a node. For example,
        /// 35 nodes at 16 per line give ceil(2.19) = 3 rows of data plus 1, so 4 rows.
        /// </summary>
        private void SetupGrid()
        {
            // this function :
            //  Removes all existing columns
            //  Creates them all again, one by one, based on the settings selected by the user

            gridData.Columns.Clear();

            // One template cell for each color. Honeydew is used for the hex columns, and Khaki is
            // shared by the timestamp column and both character columns.
            DataGridViewCell cellHexCol = new DataGridViewTextBoxCell();
            DataGridViewCell cellCharCol = new DataGridViewTextBoxCell();

            cellHexCol.Style.BackColor = Color.Honeydew;
            cellCharCol.Style.BackColor = Color.Khaki;

            // TimeStamp Column
            if (m_GridViewTimeStamp)
            {
                DataGridViewColumn col = new DataGridViewColumn(cellCharCol);
                // The Tag holds the column's type code from the constants above, and the handlers
                // decide what a cell shows from that code.
                col.Tag = ColumnTimeStamp;
                col.Name = "TimeStamp";
                col.HeaderText = "TimeStamp";
                gridData.Columns.Add(col);
                col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            }

            if (m_GridViewBuffer1)
            {
                // Hex1 Columns, 16
                if (m_GridViewHex)
                {
                    for (int i = 0; i < m_GridBytesPerLine; i++)
                    {
                        DataGridViewColumn col = new DataGridViewColumn(cellHexCol);
                        // Each hex column's tag is its base plus its offset in the line, so byte i
                        // of a row is in the column tagged ColumnHex1 + i.
                        col.Tag = ColumnHex1 + i;
                        col.Name = "";
                        // The header is the offset in hex: offset 10 shows "A" and offset 16 shows
                        // "10".
                        col.HeaderText = i.ToString("X");
                        gridData.Columns.Add(col);
                        col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
                    }
                }

                // Char1
                if (m_GridViewChar)
                {
                    DataGridViewColumn col = new DataGridViewColumn(cellCharCol);
                    col.Tag = ColumnChar1;
                    col.Name = "";
                    col.HeaderText = "Port1";
                    gridData.Columns.Add(col);
                    col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
                }
            }

            if (m_GridViewBuffer2)
            {
                // Hex2 Columns, 16
                if (m_GridViewHex)
                {
                    for (int i = 0; i < m_GridBytesPerLine; i++)
                    {
                        DataGridViewColumn col = new DataGridViewColumn(cellHexCol);
                        col.Tag = ColumnHex2 + i;
                        col.Name = "";
                        col.HeaderText = i.ToString("X");
                        gridData.Columns.Add(col);
                        col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
                    }
                }

                // Char2
                if (m_GridViewChar)
                {
                    DataGridViewColumn col = new DataGridViewColumn(cellCharCol);
                    col.Tag = ColumnChar2;
                    col.Name = "";
                    col.HeaderText = "Port2";
                    gridData.Columns.Add(col);
                    col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
                }
            }

            // Number of rows packing {bytes per line do read or write at a time}
            gridData.RowCount = Convert.ToInt32(Math.Ceiling((double)m_Cache.GetNumberOfNodes() / m_GridBytesPerLine)) + 1;
        }

        /// <summary>
        /// Restores the saved COM port names. If a saved port is not in the list, Port 1 falls back
        /// to the first port found and Port 2 to the second, or to the first when only one exists.
        /// For example, with COM1 and COM3 present and a saved COM7, Port 1 gets COM1 and Port 2
        /// gets COM3. The line settings are then set to 9600, 8, One, None, None no matter what was
        /// saved for them.
        /// </summary>
        private void SetupDefaultPortSettings()
        {
            // Range check COM ports

            cboCom1.SelectedItem = Properties.Settings.Default.Com1;
            cboCom2.SelectedItem = Properties.Settings.Default.Com2;

            // SelectedIndex is -1 when the saved name was not among the items.
            if (cboCom1.SelectedIndex == -1 && cboCom1.Items.Count > 0)
            {
                cboCom1.SelectedIndex = 0;
            }

            if (cboCom2.SelectedIndex == -1 && cboCom2.Items.Count > 0)
            {
                cboCom2.SelectedIndex = cboCom2.Items.Count > 1 ? 1 : 0;
            }

            // Default these to standard..
            cboBaudrate1.SelectedItem = "9600";
            cboBaudrate2.SelectedItem = "9600";
            cboDataBits1.SelectedItem = "8";
            cboDataBits2.SelectedItem = "8";
            cboStopBits1.SelectedItem = "One";
            cboStopBits2.SelectedItem = "One";
            cboParity1.SelectedItem = "None";
            cboParity2.SelectedItem = "None";
            cboHandshake1.SelectedItem = "None";
            cboHandshake2.SelectedItem = "None";

            // The RTS and DTR boxes have no settings binding, so they always start unchecked and
            // their state is not kept between runs.
            chkRTSEnable1.Checked = false;
            chkDTREnable1.Checked = false;
            chkRTSEnable2.Checked = false;
            chkDTREnable2.Checked = false;
        }

        /// <summary>
        /// Changes the bytes per line while keeping the cursor on the same byte. The byte index
        /// under the current hex cell and the port of that cell are recorded, the columns are
        /// rebuilt, and the current cell is moved to where that byte now sits. A cursor on byte 37
        /// stays on byte 37, even though the row and column of that byte change. A cursor on a
        /// timestamp or character cell is not restored.
        /// </summary>
        private void ChangeView(int chars)
        {
            int idx = -1;
            bool hex1col = false;

            if (gridData.CurrentCell != null)
            {
                int type = m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex);

                // Tag ranges: Hex2 covers 300 to 399 and Hex1 covers 100 to 199. The upper bounds
                // are the next block's base.
                if (type >= ColumnHex2 && type < ColumnChar2)
                {
                    idx = m_Helper.GetIndex(type, gridData.CurrentCell.RowIndex);
                    hex1col = false;
                }
                else if (type >= ColumnHex1 && type < ColumnChar1)
                {
                    idx = m_Helper.GetIndex(type, gridData.CurrentCell.RowIndex);
                    hex1col = true;
                }
            }
            // The form's width and the helper's width are both changed before SetupGrid. SetupGrid
            // uses the form's value, while the grid callbacks and GetCol and GetRow below use the
            // helper's.
            m_GridBytesPerLine = chars;
            m_Helper.BytesPerLine = chars;
            SetupGrid();

            if (idx != -1)
            {
                gridData.CurrentCell = gridData[m_Helper.GetCol(idx, hex1col), m_Helper.GetRow(idx)];
            }

            // Saved to the settings when the form closes.
            Properties.Settings.Default.BytesPerLine = m_GridBytesPerLine;
        }

        #endregion Grid Setup

        #region Grid Events Functions

        /// <summary>
        /// Virtual-mode callback that supplies each cell's text from the cache. A hex cell gets its
        /// node's Hex string. A character cell gets the row's bytes for that port as one string. A
        /// timestamp cell gets the timestamp of the row's first byte. Cells past the last node get
        /// no value, so they show blank and CellFormatting ignores them.
        /// </summary>
        private void gridData_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Other grid code locks the same cache object, such as RefreshGrid and CellPainting,
            // and this lock keeps their cache reads from overlapping.
            lock (m_Cache)
            {
                // first convert from packets count to bytes count
                int rowStartIndex = m_Helper.GetRowStartIndex(e.RowIndex);
                int type = m_Helper.GetColumnType(gridData, e.ColumnIndex);
                int index = m_Helper.GetIndex(type, e.RowIndex);
                int nodes = m_Cache.GetNumberOfNodes();

                // General routine begins here..
                string chars = "";

                if (m_Helper.IsInChar2(type))
                {
                    // optimized way of doing this (the greater the number of loops the better)
                    char j;
                    for (int i = rowStartIndex; i < rowStartIndex + m_GridBytesPerLine; i++)
                    {
                        // The last row may hold fewer bytes than the width. For example, 35 nodes
                        // at 16 per line give row 2 (starting at byte 32) a 3-character string.
                        if (i >= nodes) break;

                        j = m_Cache.GetNode(i).Char2;
                        // Control codes 0 to 31 and values above 127 are shown as '.', so 0x0D
                        // becomes '.' while 'A' (65) stays. 127 itself is kept.
                        if (j <= 31 || j > 127) j = '.';
                        chars += j;

                        // Assigned on every pass, so the cell ends with the whole string. A row
                        // with no bytes gets no value.
                        e.Value = chars;
                    }
                }
                else if (m_Helper.IsInHex2(type))
                {
                    if (index < nodes)
                    {
                        e.Value = m_Cache.GetNode(index).Hex2;
                    }
                }
                else if (m_Helper.IsInChar1(type))
                {
                    // optimized way of doing this (the greater the number of loops the better)
                    char j;
                    for (int i = rowStartIndex; i < rowStartIndex + m_GridBytesPerLine; i++)
                    {
                        if (i >= nodes) break;

                        j = m_Cache.GetNode(i).Char1;
                        if (j <= 31 || j > 127) j = '.';
                        chars += j;

                        e.Value = chars;
                    }
                }
                else if (m_Helper.IsInHex1(type))
                {
                    if (index < nodes)
                    {
                        e.Value = m_Cache.GetNode(index).Hex1;
                    }
                }
                else if (m_Helper.IsInTimestamp(type))
                {
                    if (m_Helper.IsIndexValid(rowStartIndex))
                    {
                        e.Value = m_Cache.GetNode(rowStartIndex).TimeStamp;
                    }
                }

                // When the cache reports that it reloaded from the file, the filters are reapplied
                // once and the flag is cleared, so the next cell request does not repeat the work.
                if (m_Cache.ReloadedFromFile)
                {
                    m_Cache.ApplyFilters(m_Filters);
                    m_Cache.ReloadedFromFile = false;
                }
            }
        }

        /// <summary>
        /// Writes a cell edit back to the cache and repaints the linked cell. A character edit is
        /// taken only when its length equals the bytes per line. A hex edit is padded to two
        /// digits, so "A" becomes "0A". A timestamp edit is padded to nine digits, so "1500"
        /// becomes "000001500".
        /// </summary>
        private void gridData_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            lock (m_Cache)
            {
                // first convert from packets count to bytes count
                int rowStartIndex = m_Helper.GetRowStartIndex(e.RowIndex);
                int type = m_Helper.GetColumnType(gridData, e.ColumnIndex);
                int nodes = m_Cache.GetNumberOfNodes();
                int index = -1;
                string chars = "";
                CaptureCacheNode node = null;

                // General routine begins here..
                if (m_Helper.IsInChar2(type))
                {
                    chars = e.Value.ToString();
                    // Edits of any other length are dropped, so a row's character string can only
                    // be changed by replacing it character for character.
                    if (chars.Length == m_GridBytesPerLine)
                    {
                        for (int i = 0; i < chars.Length; i++)
                        {
                            node = m_Cache.GetNode(rowStartIndex + i);
                            if (node.Char2 != chars[i])
                            {
                                node.Char2 = chars[i];
                                m_Cache.SaveNode(rowStartIndex + i, node);
                                // The hex columns for a port come right before its character
                                // column, so the character column's index minus the width plus i
                                // is hex column i. With 16 per line and the timestamp at column 0,
                                // Char1 is column 17, and 17 - 16 + i gives columns 1 to 16.
                                gridData.InvalidateCell(e.ColumnIndex - m_GridBytesPerLine + i, e.RowIndex);
                            }
                        }
                    }
                }
                else if (m_Helper.IsInHex2(type))
                {
                    index = m_Helper.GetIndex(type, e.RowIndex);
                    if (index < nodes)
                    {
                        node = m_Cache.GetNode(index);
                        // Only nodes whose character differs are saved, so an unchanged character
                        // costs no write.
                        node.Hex2 = e.Value.ToString().PadLeft(2, '0');
                        m_Cache.SaveNode(index, node);
                        // Steps back to the first hex column and forward by the width to reach
                        // this port's character column. For Hex2 offset 5, the column index minus
                        // 5 plus 16 lands on Char2.
                        gridData.InvalidateCell(e.ColumnIndex - (type - ColumnHex2) + m_GridBytesPerLine, e.RowIndex);
                    }
                }
                else if (m_Helper.IsInChar1(type))
                {
                    chars = e.Value.ToString();
                    if (chars.Length == m_GridBytesPerLine)
                    {
                        for (int i = 0; i < chars.Length; i++)
                        {
                            node = m_Cache.GetNode(rowStartIndex + i);
                            if (node.Char1 != chars[i])
                            {
                                node.Char1 = chars[i];
                                m_Cache.SaveNode(rowStartIndex + i, node);
                                gridData.InvalidateCell(e.ColumnIndex - m_GridBytesPerLine + i, e.RowIndex);
                            }
                        }
                    }
                }
                else if (m_Helper.IsInHex1(type))
                {
                    index = m_Helper.GetIndex(type, e.RowIndex);
                    if (index < nodes)
                    {
                        node = m_Cache.GetNode(index);
                        node.Hex1 = e.Value.ToString().PadLeft(2, '0');
                        m_Cache.SaveNode(index, node);
                        gridData.InvalidateCell(e.ColumnIndex - (type - ColumnHex1) + m_GridBytesPerLine, e.RowIndex);
                    }
                }
                else if (m_Helper.IsInTimestamp(type))
                {
                    index = rowStartIndex;
                    node = m_Cache.GetNode(index);
                    // Only the row's first node gets the new timestamp; the other bytes in the row
                    // keep their own.
                    node.TimeStamp = e.Value.ToString().PadLeft(9, '0');
                    m_Cache.SaveNode(index, node);
                }
            }
        }

        /// <summary>
        /// Styles hex cells only. The text is blue for values up to 31 and green above 127. The
        /// background has a fixed priority. While playback runs, the byte being sent is salmon, and
        /// the bytes still to be sent are left plain. Otherwise a selected byte on the selected
        /// port is dark blue with white text, and after that a byte's filter match color applies.
        /// </summary>
        private void gridData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int type = m_Helper.GetColumnType(gridData, e.ColumnIndex);
            int rowStartIndex = m_Helper.GetRowStartIndex(e.RowIndex);
            int nodes = m_Cache.GetNumberOfNodes();
            int selStart = -1, selEnd = -1;

            if (e.Value == null) return;

            // Hijack the painting all in all!
            if (m_SelectionStart > m_SelectionEnd)
            {
                selStart = m_SelectionEnd;
                selEnd = m_SelectionStart;
            }
            else
            {
                selStart = m_SelectionStart;
                selEnd = m_SelectionEnd;
            }

            if (m_Helper.IsInHex1(type) || m_Helper.IsInHex2(type))
            {
                int idx = m_Helper.GetIndex(type, e.RowIndex);
                int val = 0;

                // A blank "  " byte fails TryParse and keeps the default colors.
                if (int.TryParse(e.Value.ToString(), System.Globalization.NumberStyles.HexNumber, null, out val))
                {
                    if (val <= 31)
                    {
                        e.CellStyle.ForeColor = Color.Blue;
                    }
                    else if (val > 127)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                    }
                }

                if (m_Helper.IsInHex2(type))
                {
                    if (idx < nodes)
                    {
                        // The enabled state of the playback timer is what tells this handler that
                        // playback is running.
                        if (tmrPlayback.Enabled)
                        {
                            // playback mode has priority on other rendering
                            if (idx == m_LastPlaybackPosition)
                            {
                                e.CellStyle.BackColor = Color.DarkSalmon;
                                return;
                            }
                            else if (idx > m_LastPlaybackPosition && idx <= m_PlaybackDevice.EndPosition)
                            {
                                // do nothing, do not turn selection on so that it is visible while progress is shown
                                return;
                            }
                        }
                        else
                        {
                            // show selection, if in range
                            if (!m_SelectionPort1 && idx >= selStart && idx <= selEnd)
                            {
                                e.CellStyle.BackColor = Color.DarkBlue;
                                e.CellStyle.ForeColor = Color.White;
                                return;
                            }

                            // then show filters. colors are irrelevant as cache knows in which buffers is a replacement or filtered string
                            if (m_Cache.GetNode(idx).MatchFilter2 != null)
                            {
                                e.CellStyle.BackColor = m_Cache.GetNode(idx).MatchFilter2.Color;
                            }
                        }
                    }
                }
                else if (m_Helper.IsInHex1(type))
                {
                    if (idx < nodes)
                    {
                        if (tmrPlayback.Enabled)
                        {
                            if (idx == m_LastPlaybackPosition)
                            {
                                e.CellStyle.BackColor = Color.DarkSalmon;
                                return;
                            }
                            else if (idx > m_LastPlaybackPosition && idx <= m_PlaybackDevice.EndPosition)
                            {
                                // do nothing, do not turn selection on so that it is visible while progress is shown
                                return;
                            }
                        }
                        else
                        {
                            // show selection, if in range
                            if (m_SelectionPort1 && idx >= selStart && idx <= selEnd)
                            {
                                e.CellStyle.BackColor = Color.DarkBlue;
                                e.CellStyle.ForeColor = Color.White;
                                return;
                            }

                            // then show filters. colors are irrelevant as cache knows in which buffers is a replacement or filtered string
                            if (idx < nodes && m_Cache.GetNode(idx).MatchFilter1 != null)
                            {
                                e.CellStyle.BackColor = m_Cache.GetNode(idx).MatchFilter1.Color;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints each cell normally, then draws a vertical line on the right edge of a hex cell
        /// when the next byte's timestamp is more than CaptureCacheNode.TimeStampDelta above this
        /// byte's. Both bytes must be non-blank on that port. Setting Handled stops the grid from
        /// painting the cell a second time.
        /// </summary>
        private void gridData_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Painted before the index check, so header cells, which have negative indexes, are
            // still drawn.
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);

            Pen myPen = Pens.Black;
            bool drawEndLine = false;

            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            int type = m_Helper.GetColumnType(gridData, e.ColumnIndex);

            lock (m_Cache)
            {
                if (m_Helper.IsInHex2(type) || m_Helper.IsInHex1(type))
                {
                    // The line compares a byte with the next one, so the last node never gets one.
                    if (m_Helper.GetIndex(gridData, e.ColumnIndex, e.RowIndex) + 1 < m_Cache.GetNumberOfNodes())
                    {
                        if (m_Helper.IsInHex1(type) && m_Cache.GetNode(m_Helper.GetIndex(gridData, e.ColumnIndex, e.RowIndex) + 1).Hex1 != "  " &&
                            m_Cache.GetNode(m_Helper.GetIndex(gridData, e.ColumnIndex, e.RowIndex)).Hex1 != "  " ||
                            (m_Helper.IsInHex2(type) && m_Cache.GetNode(m_Helper.GetIndex(gridData, e.ColumnIndex, e.RowIndex) + 1).Hex2 != "  " &&
                             m_Cache.GetNode(m_Helper.GetIndex(gridData, e.ColumnIndex, e.RowIndex)).Hex2 != "  "))
                        {
                            // Timestamps are nine-digit integers. For 000001200 followed by
                            // 000001260 the difference is 60, and the line is drawn only if 60 is
                            // greater than TimeStampDelta.
                            if (int.Parse(m_Cache.GetNode(m_Helper.GetIndex(gridData, e.ColumnIndex, e.RowIndex) + 1).TimeStamp) -
                                int.Parse(m_Cache.GetNode(m_Helper.GetIndex(gridData, e.ColumnIndex, e.RowIndex)).TimeStamp) >
                                CaptureCacheNode.TimeStampDelta)
                            {
                                drawEndLine = true;
                            }
                        }
                    }
                }
            }

            if (drawEndLine)
            {
                e.Graphics.DrawLine(myPen, e.CellBounds.Right - 1, e.CellBounds.Top,
                    e.CellBounds.Right - 1, e.CellBounds.Bottom);
            }

            // Indicate that the cell has already been painted.
            e.Handled = true;
        }

        /// <summary>
        /// For a hex cell inside the data, the status bar shows the row, the column, the byte
        /// index, both ports' hex values and the timestamp. Any other cell clears it.
        /// </summary>
        private void gridData_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridData.CurrentCell == null) return;

            int type = m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex);
            int index = m_Helper.GetIndex(type, gridData.CurrentCell.RowIndex);

            if (m_Helper.IsInHex1(type) || m_Helper.IsInHex2(type))
            {
                if (index >= m_Cache.GetNumberOfNodes())
                {
                    statusPosition.Text = "";
                    return;
                }

                statusPosition.Text = "Row: " + m_Helper.GetRow(index) + ", Col: " + m_Helper.GetCol(index) + ", Byte#: " +
                    index + ", Hex1: " + m_Cache.GetNode(index).Hex1 + ", Hex2: " + m_Cache.GetNode(index).Hex2 +
                    ", Timestamp: " + m_Cache.GetNode(index).TimeStamp;
            }
            else
            {
                statusPosition.Text = "";
            }
        }

        /// <summary>
        /// Handles drag selection. While the button is held, entering a hex cell when the current
        /// cell is also hex turns selection mode on. In selection mode, each hex cell entered on
        /// the selected port becomes the selection end, and the grid is repainted. Cells of the
        /// other port and cells past the data are ignored.
        /// </summary>
        private void gridData_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // parameter validation for clicks on labels, timestamps, selection color, etc..
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;

            int type = m_Helper.GetColumnType(gridData, e.ColumnIndex);
            int rowStartIndex = m_Helper.GetRowStartIndex(e.RowIndex);
            int index = -1;
            int nodes = m_Cache.GetNumberOfNodes();

            if (m_Helper.IsInHex2(type) || m_Helper.IsInHex1(type))
            {
                if (m_MouseButtonDown)
                {
                    int currentType = m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex);
                    if (m_Helper.IsInHex2(currentType) || m_Helper.IsInHex1(currentType))
                    {
                        // Setting Checked raises mnuEditSelectionMode_CheckedChanged, which
                        // anchors the selection start at the current cell. That happens only on
                        // the first cell of a drag, because setting an already checked item does
                        // not raise the event again.
                        mnuEditSelectionMode.Checked = true;
                    }
                }

                // we support selection mode only
                if (!mnuEditSelectionMode.Checked) return;

                // accept bytes only in current selection "serial port" and ignore timestamp bytes
                if (m_Helper.IsInHex2(type) && m_SelectionPort1)
                {
                    return;
                }
                else if (m_Helper.IsInHex1(type) && !m_SelectionPort1)
                {
                    return;
                }

                index = m_Helper.GetIndex(type, e.RowIndex);
                if (index < nodes)
                {
                    m_SelectionEnd = index;
                    // The whole grid is repainted because the selection can span many rows.
                    gridData.Invalidate();
                }
            }
        }

        /// <summary>
        /// The flag lets CellMouseEnter tell a drag from a plain hover.
        /// </summary>
        private void gridData_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_MouseButtonDown = true;
        }

        /// <summary>
        /// Releasing the button ends a drag. The released cell is applied as the end one more time,
        /// and selection mode is then turned off. Unchecking it runs CheckedChanged, which swaps
        /// start and end into order, so a backward drag from byte 40 to byte 12 leaves a selection
        /// from 12 to 40.
        /// </summary>
        private void gridData_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_MouseButtonDown = false;
            if (mnuEditSelectionMode.Checked)
            {
                gridData_CellMouseEnter(sender, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));  // might as well do this for extra accuracy
                mnuEditSelectionMode.Checked = false;
            }
        }

        #endregion Grid Events Functions

        #region Search and Filter Functions

        /// <summary>
        /// Edits the filters in a dialog. On OK the cache gets the new list. If "find first match"
        /// is checked, the search starts from the first filter and the cursor moves to the match in
        /// the port whose MatchFilter field holds that filter.
        /// </summary>
        private void mnuSearchEditFilters_Click(object sender, EventArgs e)
        {
            EditFiltersForm dlgFilters = new EditFiltersForm(m_Filters);

            if (dlgFilters.ShowDialog() == DialogResult.OK)
            {
                m_Filters = dlgFilters.Filters;
                m_Cache.ApplyFilters(m_Filters);

                if (dlgFilters.chkFindFirstMatch.Checked)
                {
                    BeginLongOperation("Searching for the first match, please wait... This may take some time.");

                    // Search for the next match, while ignoring the potentially selected one
                    int matchIndex = SearchMatch(true, m_Filters[0]);

                    if (matchIndex > -1)
                    {
                        // A reference comparison. A node matched by this filter on port 1 sends
                        // the cursor to Hex1, otherwise to Hex2.
                        if (m_Cache.GetNode(matchIndex).MatchFilter1 == m_Filters[0])
                        {
                            gridData.CurrentCell = gridData[m_Helper.GetCol(matchIndex, true), m_Helper.GetRow(matchIndex)];
                        }
                        else
                        {
                            gridData.CurrentCell = gridData[m_Helper.GetCol(matchIndex, false), m_Helper.GetRow(matchIndex)];
                        }

                        EndLongOperation("A match was found and selected.");
                    }
                    else if (matchIndex == -1)
                    {
                        EndLongOperation("No further match was found.");
                    }
                    else
                    {
                        EndLongOperation("Please select a matched string pattern in the grid to use this feature.");
                    }
                }
            }

            dlgFilters.Close();
        }

        /// <summary>
        /// Moves to the match before the one under the cursor, on the same port as the current
        /// cell. SearchMatch returns -1 when there is none and -2 when the cursor is not on a
        /// matched byte.
        /// </summary>
        private void mnuSearchPreviousMatch_Click(object sender, EventArgs e)
        {
            BeginLongOperation("Searching for the previous match, please wait... This may take some time.");

            int matchIndex = SearchMatch(false);

            if (matchIndex > -1)
            {
                gridData.CurrentCell = gridData[m_Helper.GetCol(matchIndex, m_Helper.IsInHex1(m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex))), m_Helper.GetRow(matchIndex)];
                EndLongOperation("A match was found and selected.");
            }
            else if (matchIndex == -1)
            {
                EndLongOperation("No further match was found before the selected match.");
            }
            else
            {
                EndLongOperation("Please select a matched string pattern in the grid to use this feature.");
            }
        }

        /// <summary>
        /// Same as the previous-match command, but it searches forward.
        /// </summary>
        private void mnuSearchNextMatch_Click(object sender, EventArgs e)
        {
            BeginLongOperation("Searching for the next match, please wait... This may take some time.");

            int matchIndex = SearchMatch(true);

            if (matchIndex > -1)
            {
                gridData.CurrentCell = gridData[m_Helper.GetCol(matchIndex, m_Helper.IsInHex1(m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex))), m_Helper.GetRow(matchIndex)];
                EndLongOperation("A match was found and selected.");
            }
            else if (matchIndex == -1)
            {
                EndLongOperation("No further match was found after the selected match.");
            }
            else
            {
                EndLongOperation("Please select a matched string pattern in the grid to use this feature.");
            }
        }

        #region SearchMatch

        /// <summary>
        /// Returns -1 if no match is found, -2 if no match pattern is selected.
        /// </summary>
        /// <param name="forward"></param>
        /// <returns></returns>
        private int SearchMatch(bool forward)
        {
            return SearchMatch(forward, null);
        }

        /// <summary>
        /// Returns -1 if no match is found, -2 if no match pattern is selected.
        /// </summary>
        /// <param name="forward"></param>
        /// <returns></returns>
        private int SearchMatch(bool forward, SearchFilter sfilter)
        {
            // Without a current cell there is no anchor, and the result is -1.
            if (gridData.CurrentCell == null) return -1;

            int type = m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex);
            int idx = -1;
            int anchor = -1;
            int anchorPosition = -1;
            int found = -1;
            bool savedPort1 = false;
            bool savedPort2 = false;
            bool keepGoing = true;
            bool stepped = false;
            SearchFilter filter = null;

            // The filter comes from the node under the cursor, so the search follows whatever
            // match the user is on. A cursor on an unmatched byte leaves filter null and gives -2.
            if (sfilter == null)
            {
                if (m_Helper.IsInHex2(type))
                {
                    idx = m_Helper.GetIndex(type, gridData.CurrentCell.RowIndex);
                    filter = m_Cache.GetNode(idx).MatchFilter2;
                    if (filter != null)
                    {
                        // The filter's port flags are saved into savedPort1 and savedPort2, then
                        // narrowed to the port under the cursor so only that port's matches are
                        // listed. They are restored after the loop, so the stored filter keeps its
                        // own settings.
                        savedPort1 = filter.Port1;
                        savedPort2 = filter.Port2;
                        filter.Port1 = false;
                        filter.Port2 = true;
                    }
                }
                else if (m_Helper.IsInHex1(type))
                {
                    idx = m_Helper.GetIndex(type, gridData.CurrentCell.RowIndex);
                    filter = m_Cache.GetNode(idx).MatchFilter1;
                    if (filter != null)
                    {
                        savedPort1 = filter.Port1;
                        savedPort2 = filter.Port2;
                        filter.Port1 = true;
                        filter.Port2 = false;
                    }
                }
            }
            else
            {
                // A filter passed from the dialog searches both ports from byte 0.
                filter = sfilter;
                idx = 0;
                savedPort1 = filter.Port1;
                savedPort2 = filter.Port2;
                filter.Port1 = true;
                filter.Port2 = true;
            }

            // Each pass asks the cache for the list of match indexes and looks at the anchor's
            // neighbour in the list. With matches at 10, 50 and 90 and the cursor on byte 52, the
            // anchor is 50 at list position 1, so forward returns 90 and backward returns 10. When
            // the neighbour is missing, the anchor moves 7500 bytes that way, the node there is
            // read, and the list is asked for again. The loop ends once the anchor passes either
            // end of the nodes.
            if (filter != null)
            {
                while (keepGoing)
                {
                    // Asked for again on every pass, after the node read that follows each
                    // 7500-byte step.
                    List<int> list = m_Cache.ApplyFilter(filter);

                    if (sfilter == null)
                    {
                        // The code looks for the last match that starts at or before the cursor
                        // byte. anchor holds that match's byte index and anchorPosition holds
                        // its position in the list.
                        for (int i = list.Count - 1; i >= 0; i--)
                        {
                            if (list[i] <= idx)
                            {
                                anchor = list[i];
                                anchorPosition = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A search started from the filter dialog has no anchor. With
                        // anchorPosition at -1, a forward search takes the first entry in the list.
                        anchor = 0;
                        anchorPosition = -1;
                    }

                    if (anchorPosition != -1 || sfilter != null)
                    {
                        if (forward)
                        {
                            if (stepped)
                            {
                                // After a step, the anchor is put back at the head of the list, so
                                // the next entry after it is the candidate.
                                list.Insert(0, anchor);
                                anchorPosition = 0;
                            }

                            if (anchorPosition < list.Count - 1)
                            {
                                found = list[anchorPosition + 1];
                                keepGoing = false;
                            }
                            else
                            {
                                anchor += 7500;
                                if (anchor >= m_Cache.GetNumberOfNodes())
                                {
                                    keepGoing = false;
                                }
                                else
                                {
                                    m_Cache.GetNode(anchor);
                                    stepped = true;
                                }
                            }
                        }
                        else
                        {
                            if (stepped)
                            {
                                // The backward case mirrors the forward one: the anchor goes at
                                // the tail, and the entry before it is the candidate.
                                list.Add(anchor);
                                anchorPosition = list.Count - 1;
                            }

                            if (anchorPosition > 0)
                            {
                                found = list[anchorPosition - 1];
                                keepGoing = false;
                            }
                            else
                            {
                                anchor -= 7500;
                                if (anchor < 0)
                                {
                                    keepGoing = false;
                                }
                                else
                                {
                                    m_Cache.GetNode(anchor);
                                    stepped = true;
                                }
                            }
                        }
                    }
                }
                // Restored in both outcomes, so the filter keeps the ports the user gave it.
                filter.Port1 = savedPort1;
                filter.Port2 = savedPort2;
            }
            else
            {
                found = -2;
            }

            return found;
        }
        #endregion SearchMatch

        #endregion Search and Filter Functions

        #region View Functions

        /// <summary>
        /// Viewer mode hides the settings panel by moving the splitter to 0, after saving the old
        /// distance for the restore.
        /// </summary>
        private void mnuViewViewer_CheckedChanged(object sender, EventArgs e)
        {
            // toggle viewer mode (upper panel > hide and restore)
            if (mnuViewViewer.Checked)
            {
                m_SplitterPreviousPosition = splitSettingsGrid.SplitterDistance;
                splitSettingsGrid.SplitterDistance = 0;
            }
            else
            {
                splitSettingsGrid.SplitterDistance = m_SplitterPreviousPosition;
            }
        }

        /// <summary>
        /// Each preset width item only calls ChangeView. The designer maps Ctrl+1 to Ctrl+9 to the
        /// widths 1, 8, 16 up to 64.
        /// </summary>
        private void mnuView1char_Click(object sender, EventArgs e)
        {
            ChangeView(1);
        }

        private void mnuView8char_Click(object sender, EventArgs e)
        {
            ChangeView(8);
        }

        private void mnuView16char_Click(object sender, EventArgs e)
        {
            ChangeView(16);
        }

        private void mnuView24char_Click(object sender, EventArgs e)
        {
            ChangeView(24);
        }

        private void mnuView32char_Click(object sender, EventArgs e)
        {
            ChangeView(32);
        }

        private void mnuView40char_Click(object sender, EventArgs e)
        {
            ChangeView(40);
        }

        private void mnuView48char_Click(object sender, EventArgs e)
        {
            ChangeView(48);
        }

        private void mnuView56char_Click(object sender, EventArgs e)
        {
            ChangeView(56);
        }

        private void mnuView64char_Click(object sender, EventArgs e)
        {
            ChangeView(64);
        }

        /// <summary>
        /// Runs on every keystroke, so each valid value rebuilds the grid at once. Typing "24"
        /// first applies a width of 2 and then 24. Text that is empty, non-numeric, zero, negative
        /// or above 100 is ignored, and the current width stays.
        /// </summary>
        private void mnuViewCustom_TextChanged(object sender, EventArgs e)
        {
            int bytesPerLine = -1;
            bool rejected = false;

            if (!int.TryParse(mnuViewCustom.Text, out bytesPerLine))
            {
                rejected = true;
            }
            else
            {
                // The upper bound is ColumnHex1 (100). That keeps each run of hex column tags
                // inside its own block of 100: Hex1 uses 100..199 and Hex2 uses 300..399. With
                // more than 100 bytes per line, Hex1 tags would run into ColumnChar1 and the
                // column-type tests would misread them.
                if (bytesPerLine <= 0 || bytesPerLine > ColumnHex1)
                {
                    rejected = true;
                }
            }

            if (!rejected)
            {
                ChangeView(int.Parse(mnuViewCustom.Text));
            }
        }

        /// <summary>
        /// Opens another capture window for a file of the user's choice. A message loop is already
        /// running, so Launch shows it modelessly.
        /// </summary>
        private void mnuViewNewWindow_Click(object sender, EventArgs e)
        {
            Launch();
        }

        #endregion View Functions

        #region Edition Functions

        /// <summary>
        /// Inserts blank bytes, either at the current hex cell or, when the cursor option is not
        /// chosen, after the last byte. The new bytes get timestamps spaced by the increment after
        /// the previous byte, and every byte after them is shifted by the whole inserted span. For
        /// example, inserting 3 bytes after a byte stamped 1000 with an increment of 2.5 gives
        /// 1002, 1005 and 1008, because Math.Round on a decimal rounds halves to even. The
        /// following bytes each gain round(7.5) = 8.
        /// </summary>
        private void mnuEditInsertBytes_Click(object sender, EventArgs e)
        {
            InsertBytesForm dlgInsert = new InsertBytesForm();
            DialogResult result = dlgInsert.ShowDialog();
            bool ok = false;
            int count = m_Cache.GetNumberOfNodes();
            int numBytes = Convert.ToInt32(dlgInsert.updCount.Value);
            decimal increment = dlgInsert.updIncrement.Value;
            int position = -1;

            if (result == DialogResult.OK)
            {
                // The cursor option only goes ahead when the current cell is a hex cell on an
                // existing byte. Otherwise nothing is inserted.
                if (dlgInsert.rbtPositionSelection.Checked)
                {
                    int type = m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex);
                    if (m_Helper.IsInHex2(type) || m_Helper.IsInHex1(type))
                    {
                        position = m_Helper.GetIndex(type, gridData.CurrentCell.RowIndex);
                        if (m_Helper.IsInHex2(type))
                        {
                            if (position < count)
                            {
                                ok = true;
                            }
                        }
                        else
                        {
                            if (position < count)
                            {
                                ok = true;
                            }
                        }
                    }
                }
                else
                {
                    ok = true;
                }

                if (ok)
                {
                    BeginLongOperation("Inserting bytes, please wait... This may take some time.");
                    // count becomes the new total, so the loop below runs from the insertion point
                    // to the end of the enlarged data.
                    count = count + numBytes;

                    if (position != -1)
                    {
                        m_Cache.InsertNodes(position, numBytes);
                    }
                    else
                    {
                        // Appended nodes start at the old count, which is why the position is set
                        // to the new total minus numBytes.
                        m_Cache.InsertNodes(numBytes);
                        // ok, it is written, but better to be safe than sorry..
                        position = count - numBytes;
                    }

                    for (int i = position; i < count; i++)
                    {
                        CaptureCacheNode node = m_Cache.GetNode(i);

                        if (i - position < numBytes)
                        {
                            // Bytes inserted at index 0 have no earlier byte to follow, so they
                            // all get zero.
                            if (position > 0)
                            {
                                node.TimeStamp = (int.Parse(m_Cache.GetNode(position - 1).TimeStamp) + Convert.ToInt32(Math.Round(increment * (i - position + 1)))).ToString().PadLeft(9, '0');
                            }
                            else
                            {
                                node.TimeStamp = "000000000";
                            }
                        }
                        else
                        {
                            // Bytes after the inserted block keep their spacing but move later by
                            // the whole inserted span.
                            node.TimeStamp = (int.Parse(m_Cache.GetNode(i).TimeStamp) + Convert.ToInt32(Math.Round(increment * numBytes))).ToString().PadLeft(9, '0');
                        }
                        m_Cache.SaveNode(i, node);
                    }

                    EndLongOperation("Insertion completed successfully!");
                }

                // Indexes have shifted, so the filters are reapplied. ReloadedFromFile is cleared
                // so that CellValueNeeded does not apply them again.
                m_Cache.ApplyFilters(m_Filters);
                m_Cache.ReloadedFromFile = false;
            }
        }

        /// <summary>
        /// Deletes the selected bytes, start to end inclusive, so selecting 20 to 29 removes 10
        /// bytes. With timestamp correction on, the gap is closed. If the first deleted byte was
        /// stamped 5000 and the byte that moves into its place was stamped 5400, every byte from
        /// there on loses 400, so that byte becomes 5000.
        /// </summary>
        private void mnuEditDelete_Click(object sender, EventArgs e)
        {
            if (m_SelectionStart == -1 || m_SelectionEnd == -1)
            {
                MessageBox.Show("Please make a selection (hex) before deleting bytes!", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DeleteBytesForm dlg = new DeleteBytesForm();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                BeginLongOperation("Deleting bytes, please wait... This may take some time.");

                // Read before the delete, while the first deleted byte is still at this index.
                int phase = int.Parse(m_Cache.GetNode(m_SelectionStart).TimeStamp);
                m_Cache.DeleteNodes(m_SelectionStart, m_SelectionEnd - m_SelectionStart + 1);

                // IsIndexValid skips the correction when the deleted block ran to the end and no
                // byte moved into its place.
                if (dlg.chkDeleteCorrectTimestamps.Checked && m_Helper.IsIndexValid(m_SelectionStart))
                {
                    phase = int.Parse(m_Cache.GetNode(m_SelectionStart).TimeStamp) - phase;
                    for (int i = m_SelectionStart; i < m_Cache.GetNumberOfNodes(); i++)
                    {
                        CaptureCacheNode node = m_Cache.GetNode(i);
                        node.TimeStamp = (int.Parse(node.TimeStamp) - phase).ToString().PadLeft(9, '0');
                        m_Cache.SaveNode(i, node);
                    }
                }

                EndLongOperation("Delete operation completed successfully!");

                m_SelectionStart = -1;
                m_SelectionEnd = -1;
                gridData.CurrentCell = null;
                // Rebuilding at the same width updates the row count after the data has shrunk.
                ChangeView(m_GridBytesPerLine);
            }
        }

        /// <summary>
        /// Runs on both check and uncheck. First the selection is put in order, which is how a
        /// backward drag is finished. Checking then needs a current hex cell on an existing byte.
        /// That byte becomes the start, its column decides the port, and the end is -1 until the
        /// mouse moves. Edit commands treat an end of -1 as no selection.
        /// </summary>
        private void mnuEditSelectionMode_CheckedChanged(object sender, EventArgs e)
        {
            string msgError = "Please select the first cell of the selection (hex) before entering selection mode.";
            int type = -1;
            int index = -1;
            int nodes = m_Cache.GetNumberOfNodes();
            bool port1 = true;
            int temp;

            // fix selection end out of bounds..
            if (m_SelectionStart > m_SelectionEnd)
            {
                temp = m_SelectionEnd;
                m_SelectionEnd = m_SelectionStart;
                m_SelectionStart = temp;
            }

            if (!mnuEditSelectionMode.Checked)
            {
                return;
            }

            if (gridData.CurrentCell == null)
            {
                MessageBox.Show(msgError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            type = m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex);
            if (m_Helper.IsInHex2(type) || m_Helper.IsInHex1(type))
            {
                index = m_Helper.GetIndex(type, gridData.CurrentCell.RowIndex);
                if (index >= nodes)
                {
                    MessageBox.Show(msgError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (m_Helper.IsInHex2(type))
                {
                    port1 = false;
                }
                else
                {
                    port1 = true;
                }
            }
            else
            {
                MessageBox.Show(msgError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_SelectionStart = index;
            m_SelectionPort1 = port1;
            m_SelectionEnd = -1;
        }

        private void mnuEditSelectionMode_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Copies a text mark, not the bytes: a fixed tag, then the file path, start and end,
        /// separated by ';'. The paste command reads this mark and reopens the file to get the
        /// bytes, so a paste can go into another capture window.
        /// </summary>
        private void mnuEditCopy_Click(object sender, EventArgs e)
        {
            if (m_SelectionStart == -1 || m_SelectionEnd == -1)
            {
                MessageBox.Show("Please make a selection (hex) before copying to clipboard!", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string mark = "CalnoMexCaptureFile" + ";" + m_CaptureFile + ";" + m_SelectionStart.ToString() + ";" + m_SelectionEnd.ToString();

            Clipboard.SetText(mark);
        }

        /// <summary>
        /// Pastes the range named by a copied mark. The mark must have exactly four fields, name an
        /// existing file, and have end &gt;= start. A path containing ';' splits into more fields
        /// and is rejected. Bytes go over the data at the cursor, are inserted at the cursor, or
        /// are added after the last byte. Only the hex values chosen by the port options are
        /// copied, and timestamps are kept or rewritten according to the dialog.
        /// </summary>
        private void mnuEditPaste_Click(object sender, EventArgs e)
        {
            bool ok = false;
            string fileSource = "";
            int sourceStart = -1;
            int sourceEnd = -1;
            int sourceCount = -1;
            int position = -1;
            int type = -1;
            bool needInsert = false;
            int insertCount = 0;

            // Validate the clipboard for our selection mark
            if (Clipboard.ContainsText())
            {
                string data = Clipboard.GetText();
                if (data.StartsWith("CalnoMexCaptureFile"))
                {
                    string[] split = data.Split(';');
                    if (split.Length == 4)
                    {
                        fileSource = split[1];

                        if (File.Exists(fileSource) &&
                            int.TryParse(split[2], out sourceStart) &&
                            int.TryParse(split[3], out sourceEnd) &&
                            sourceEnd >= sourceStart)
                        {
                            // For example, start 20 and end 29 give 10 bytes.
                            sourceCount = sourceEnd - sourceStart + 1;
                            ok = true;
                        }
                    }
                }
            }

            if (!ok) return;

            // Open source file and cache
            // Open dialog to destination of paste
            PasteSelectionForm dlg = new PasteSelectionForm(sourceCount, fileSource);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Verify selections to see if we can proceed..
                if (dlg.rbtModeOverwrite.Checked || (dlg.rbtModeInsert.Checked && dlg.rbtModeInsertCursor.Checked))
                {
                    if (gridData.CurrentCell == null)
                    {
                        MessageBox.Show("You have not selected the current cell in the grid; unable to paste bytes.",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    type = m_Helper.GetColumnType(gridData, gridData.CurrentCell.ColumnIndex);

                    if (m_Helper.IsInHex2(type) || m_Helper.IsInHex1(type))
                    {
                        position = m_Helper.GetIndex(type, gridData.CurrentCell.RowIndex);

                        if (dlg.rbtModeOverwrite.Checked)
                        {
                            // An overwrite that runs past the end needs new nodes. For example,
                            // with 100 nodes, the cursor on byte 95 and 10 bytes to paste, 5 are
                            // added. That is refused when timestamps are preserved, because the
                            // added nodes would have no source of timestamps.
                            if (position + sourceCount > m_Cache.GetNumberOfNodes())
                            {
                                if (dlg.rbtTimestampsPreserve.Checked)
                                {
                                    // sorry cannot accomodate this..
                                    MessageBox.Show("You have selected to overwrite existing bytes and preserve their timestamp, however there is not " +
                                        "enough space in the buffer to accomodate incoming bytes so the destination buffer would have to be expanded " +
                                        "to accomodate extra bytes. The buffer cannot be expanded with the 'preserve timestamps' setting, " +
                                        "you should select the 'overwrite timestamps' setting instead. Unable to paste bytes.", Application.ProductName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                else
                                {
                                    needInsert = true;
                                    insertCount = position + sourceCount - m_Cache.GetNumberOfNodes();
                                }
                            }
                        }
                        else
                        {
                            // Insert mode puts all the source bytes in at the cursor, before the
                            // bytes already there.
                            needInsert = false;
                            insertCount = sourceCount;
                        }
                    }
                    else
                    {
                        MessageBox.Show("You have not selected a valid current cell (hex) in the grid; unable to paste bytes.",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // The remaining mode adds every source byte after the last existing one.
                    position = m_Cache.GetNumberOfNodes();
                    needInsert = true;
                    insertCount = sourceCount;
                }

                // Do the paste operation
                BeginLongOperation("Pasting data, please wait... This may take some time.");

                // needInsert picks the call that adds nodes after the last byte, and insert mode
                // uses the call that opens room at the cursor. An overwrite that fits inserts
                // nothing.
                if (insertCount > 0)
                {
                    if (needInsert)
                    {
                        m_Cache.InsertNodes(insertCount);
                    }
                    else
                    {
                        m_Cache.InsertNodes(position, insertCount);
                    }
                }

                using (FileStream sourceStream = new FileStream(fileSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) // allow to paste from current file
                {
                    CaptureCache sourceCache = new CaptureCache(sourceStream);
                    int phase = 0;
                    int newTimestamp = 0;
                    int correction = 0;

                    for (int i = sourceStart; i <= sourceEnd; i++)
                    {
                        int dest = position + (i - sourceStart);
                        CaptureCacheNode destNode;
                        CaptureCacheNode srcNode = sourceCache.GetNode(i);

                        // phase is what is subtracted from every source timestamp. At index 0 the
                        // first pasted byte becomes 0. Elsewhere it becomes the previous byte's
                        // stamp + 1. For example, after a byte stamped 2000, source stamps 7000,
                        // 7010 and 7030 give phase 4999 and become 2001, 2011 and 2031.
                        if (i == sourceStart && dlg.rbtTimestampsOverwrite.Checked)
                        {
                            if (dest == 0)
                            {
                                newTimestamp = 0;
                                phase = int.Parse(srcNode.TimeStamp);
                            }
                            else
                            {
                                newTimestamp = int.Parse(m_Cache.GetNode(dest - 1).TimeStamp);
                                phase = int.Parse(srcNode.TimeStamp) - newTimestamp - 1;
                            }
                        }

                        destNode = m_Cache.GetNode(dest);

                        if (dlg.rbtPorts1.Checked || dlg.rbtPortsAll.Checked)
                        {
                            destNode.Hex1 = srcNode.Hex1;
                        }

                        if (dlg.rbtPorts2.Checked || dlg.rbtPortsAll.Checked)
                        {
                            destNode.Hex2 = srcNode.Hex2;
                        }

                        if (dlg.rbtTimestampsOverwrite.Checked)
                        {
                            // Taken before this node's timestamp is rewritten, so it holds the gap
                            // between the old last byte and the byte after it.
                            if (i == sourceEnd && dlg.chkTimestampsOverwriteCorrectAfter.Checked &&
                                dlg.rbtModeOverwrite.Checked && m_Helper.IsIndexValid(dest + 1))
                            {
                                correction = int.Parse(m_Cache.GetNode(dest + 1).TimeStamp) - int.Parse(destNode.TimeStamp);
                            }

                            if (dlg.chkTimestampsOverwriteCorrectInserted.Checked)
                            {
                                destNode.TimeStamp = (int.Parse(srcNode.TimeStamp) - phase).ToString().PadLeft(9, '0');
                            }

                            if (i == sourceEnd && dlg.chkTimestampsOverwriteCorrectAfter.Checked)
                            {
                                if (dlg.rbtModeInsert.Checked)
                                {
                                    // In insert mode, the bytes after the block move by the span
                                    // the block now covers. In the example above, 2031 - 2000 =
                                    // 31.
                                    correction = -newTimestamp + int.Parse(destNode.TimeStamp);
                                }
                                else if (dlg.rbtModeOverwrite.Checked && m_Helper.IsIndexValid(dest + 1))
                                {
                                    // The bytes after the block move so that the next byte keeps
                                    // its old gap to the last pasted byte.
                                    correction = correction - int.Parse(m_Cache.GetNode(dest + 1).TimeStamp) + int.Parse(destNode.TimeStamp);
                                }
                            }
                        }

                        m_Cache.SaveNode(dest, destNode);
                    }

                    // Shift the timestamps of the bytes following the pasted range
                    if (dlg.chkTimestampsOverwriteCorrectAfter.Checked)
                    {
                        // Starts just after the pasted range. For an overwrite that replaced a
                        // last stamp of 5000 with 5200 while the next byte was 5050, each later
                        // byte gains 200, and the next byte becomes 5250.
                        for (int i = position + sourceEnd - sourceStart + 1; i < m_Cache.GetNumberOfNodes(); i++)
                        {
                            CaptureCacheNode n = m_Cache.GetNode(i);
                            n.TimeStamp = (int.Parse(n.TimeStamp) + correction).ToString().PadLeft(9, '0');
                            m_Cache.SaveNode(i, n);
                        }
                    }
                }

                EndLongOperation("Data pasting completed successfully!");
                dlg.Close();
                // Rebuilding at the same width picks up any added rows.
                ChangeView(m_GridBytesPerLine);
            }
            else
            {
                dlg.Close();
            }
        }

        /// <summary>
        /// Rewrites the selected bytes. A hex sequence is cycled over them in pairs of digits, so
        /// the pair for byte k is k mod (pairs). For example, "0A0B0C" over 5 bytes gives 0A, 0B,
        /// 0C, 0A, 0B, and an empty sequence blanks the bytes to "  ". A timestamp offset adds one
        /// fixed value. An interval adds its value times the byte's position, starting at 1, so an
        /// interval of 10 adds 10, 20, 30 and so on. When both are checked, the offset is applied
        /// first.
        /// </summary>
        private void mnuEditBatchTransform_Click(object sender, EventArgs e)
        {
            if (m_SelectionStart == -1 || m_SelectionEnd == -1)
            {
                MessageBox.Show("Please make a selection (hex) before batch transforming!", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            BatchTransformForm dlg = new BatchTransformForm();
            if (dlg.ShowDialog() != DialogResult.OK) return;

            string seq = SearchFilter.ForceHex(dlg.txtSequence.Text);

            BeginLongOperation("Applying transformations, please wait... This may take some time.");

            for (int i = m_SelectionStart; i <= m_SelectionEnd; i++)
            {
                CaptureCacheNode node = m_Cache.GetNode(i);

                if (dlg.chkSequence.Checked)
                {
                    string single = "  ";
                    if (seq != "")
                    {
                        // Each pair is two characters, so seq.Length / 2 is the number of byte
                        // values in the cycle.
                        single = seq.Substring(2 * ((i - m_SelectionStart) % (seq.Length / 2)), 2);
                    }
                    if (dlg.rbtPorts1.Checked || dlg.rbtPortsAll.Checked)
                    {
                        node.Hex1 = single;
                    }
                    if (dlg.rbtPorts2.Checked || dlg.rbtPortsAll.Checked)
                    {
                        node.Hex2 = single;
                    }
                }

                if (dlg.chkTimestampsOffset.Checked)
                {
                    node.TimeStamp = (int.Parse(node.TimeStamp) + dlg.updTimestampsOffset.Value).ToString().PadLeft(9, '0');
                }

                if (dlg.chkTimestampsInterval.Checked)
                {
                    node.TimeStamp = (int.Parse(node.TimeStamp) + dlg.updTimestampsInterval.Value * (i - m_SelectionStart + 1)).ToString().PadLeft(9, '0');
                }

                m_Cache.SaveNode(i, node);
            }

            EndLongOperation("Transformations applied successfully!");
            gridData.Invalidate();
        }

        #endregion Edition Functions

        #region Selection Mode Functions

        private void mnuEditClearSelection_Click(object sender, EventArgs e)
        {
            // select resets both begin and end, stopping selection when it is empty will prevent insert and delete ops
            m_SelectionStart = -1;
            m_SelectionEnd = -1;
            gridData.Invalidate();
        }

        /// <summary>
        /// Selects every byte. On an empty file the end becomes -1, and the commands then report
        /// that no selection exists.
        /// </summary>
        private void mnuEditSelectAll_Click(object sender, EventArgs e)
        {
            m_SelectionStart = 0;
            m_SelectionEnd = m_Cache.GetNumberOfNodes() - 1;
            gridData.Invalidate();
        }

        #endregion Selection Mode Functions

        #region Export Functions

        /// <summary>
        /// Exports a range to the clipboard or a file. The range is the selection when that option
        /// is chosen and a selection exists, and otherwise the whole file. Ports are coded 1, 2, or
        /// 3 for both. The format is coded 1 for the first format option, 2 for custom and 3 for
        /// the remaining option. Cancelling the save dialog stops the export without writing
        /// anything.
        /// </summary>
        private void mnuEditExport_Click(object sender, EventArgs e)
        {
            ExportForm dlg = new ExportForm();
            // The custom-format width starts at the grid's current bytes per line.
            dlg.updFormatCustomBytes.Value = m_GridBytesPerLine;
            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                // *** VALIDATIONS BEGIN

                // Destination Stream
                Stream destination = null;

                // Range
                int start = 0;
                int end = m_Cache.GetNumberOfNodes() - 1;

                // Source ports
                int portsSource = 3;

                // Format
                int format = 1;

                if (dlg.rbtRangeSelection.Checked && m_SelectionStart != -1 && m_SelectionEnd != -1)
                {
                    start = m_SelectionStart;
                    end = m_SelectionEnd;
                }

                // Destination buffer
                if (dlg.rbtDestinationClipboard.Checked)
                {
                    // The clipboard is limited to 100000 bytes in the range. A selection from 0 to
                    // 99999 is exactly the limit and is allowed.
                    if (end - start + 1 > 100000)
                    {
                        MessageBox.Show("You have selected more than 100 000 captured bytes with a clipboard " +
                            "output. We shall not export.", Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    destination = new MemoryStream();
                }
                else
                {
                    SaveFileDialog dlgSave = new SaveFileDialog();
                    // Only the format choice changes the file filter; the extension is left to the
                    // user.
                    if (dlg.rbtFormatBinary.Checked)
                    {
                        dlgSave.Filter = "All files (binary)|*.*";
                    }
                    else
                    {
                        dlgSave.Filter = "Text files|*.txt|All files|*.*";
                    }

                    if (dlgSave.ShowDialog() == DialogResult.OK)
                    {
                        destination = new FileStream(dlgSave.FileName, FileMode.Create, FileAccess.Write);
                    }
                    else
                    {
                        return;
                    }
                }

                // Source ports
                if (dlg.rbtPorts1.Checked)
                {
                    portsSource = 1;
                }
                else if (dlg.rbtPorts2.Checked)
                {
                    portsSource = 2;
                }

                // Format
                if (dlg.rbtFormatComcap.Checked)
                {
                    format = 1;
                }
                else if (dlg.rbtFormatCustom.Checked)
                {
                    format = 2;
                }
                else
                {
                    format = 3;
                }

                // *** VALIDATIONS END

                BeginLongOperation("Exporting data, please wait... This may take some time.");
                m_Cache.Export(destination, start, end, portsSource, format, dlg.chkFormatCustomTimestamp.Checked,
                    dlg.chkFormatCustomHex.Checked, dlg.chkFormatCustomChars.Checked,
                    Convert.ToInt32(dlg.updFormatCustomBytes.Value), dlg.chkFormatNormalizeTimestamps.Checked);

                EndLongOperation("Exporting operation completed successfully!");

                if (dlg.rbtDestinationClipboard.Checked)
                {
                    // The memory stream's bytes are turned into text with the cache's node
                    // encoding before they go on the clipboard.
                    byte[] bytes = ((MemoryStream)destination).ToArray();
                    Clipboard.SetText(CaptureCacheNode.DefaultEncoding.GetString(bytes));
                }

                destination.Close();
            }
        }

        #endregion Export Functions

        #region File

        /// <summary>
        /// Switches the window to another file. The old cache is closed, and a new cache and helper
        /// are built at the current width. SetupGrid runs even on cancel and rebuilds the columns
        /// against the current cache.
        /// </summary>
        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Title = "Please select a new or an existing capture file";
            dlgOpen.Filter = "Text files|*.txt|All files|*.*";
            dlgOpen.CheckFileExists = false;

            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                m_CaptureFile = dlgOpen.FileName;
                m_Cache.Close();
                m_Cache = new CaptureCache(new FileStream(m_CaptureFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite));
                m_Helper = new GridHelper(m_GridBytesPerLine, m_Cache);
                UpdateTitle();
            }

            SetupGrid();
        }

        /// <summary>
        /// Continues work on a copy. The cache is closed before File.Copy, so no stream from this
        /// form is open on the file while it is copied. The form then reopens the new file, and the
        /// old file keeps the data it had at that point.
        /// </summary>
        private void mnuFileSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.Title = "Please select the new capture file name";
            dlgSave.Filter = "Text files|*.txt|All files|*.*";
            dlgSave.OverwritePrompt = true;

            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                BeginLongOperation("Duplicating capture data...");
                m_Cache.Close();
                m_Cache = null;
                m_Helper = null;
                File.Copy(m_CaptureFile, dlgSave.FileName, true);
                m_CaptureFile = dlgSave.FileName;
                m_Cache = new CaptureCache(new FileStream(m_CaptureFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite));
                m_Helper = new GridHelper(m_GridBytesPerLine, m_Cache);
                UpdateTitle();
                EndLongOperation("Save As operation completed successfully!");
            }

            SetupGrid();
        }

        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion File

        #region Capture

        /// <summary>
        /// Toggles capture. On start, a new device is built over the cache, both ports are set up
        /// from the combo boxes, and the device is started. Then editing is locked and the timer
        /// begins polling. The combo items are enum member names, so Enum.Parse turns
        /// "RequestToSend" into Handshake.RequestToSend. On stop, the device is stopped and drained
        /// before editing is unlocked.
        /// </summary>
        private void btnCapture_Click(object sender, EventArgs e)
        {
            if (m_CaptureDevice == null || !m_CaptureDevice.IsStarted)
            {
                // starting capture procedure
                m_CaptureDevice = new SerialCaptureDevice(m_Cache);
                m_CaptureDevice.SetupPort1(chkEnable1.Checked, cboCom1.SelectedItem.ToString(), int.Parse(cboBaudrate1.SelectedItem.ToString()),
                    int.Parse(cboDataBits1.SelectedItem.ToString()), (Parity)Enum.Parse(typeof(Parity), cboParity1.SelectedItem.ToString()),
                    (StopBits)Enum.Parse(typeof(StopBits), cboStopBits1.SelectedItem.ToString()), (Handshake)Enum.Parse(typeof(Handshake), cboHandshake1.SelectedItem.ToString()), chkRTSEnable1.Checked, chkDTREnable1.Checked);
                m_CaptureDevice.SetupPort2(chkEnable2.Checked, cboCom2.SelectedItem.ToString(), int.Parse(cboBaudrate2.SelectedItem.ToString()),
                    int.Parse(cboDataBits2.SelectedItem.ToString()), (Parity)Enum.Parse(typeof(Parity), cboParity2.SelectedItem.ToString()),
                    (StopBits)Enum.Parse(typeof(StopBits), cboStopBits2.SelectedItem.ToString()), (Handshake)Enum.Parse(typeof(Handshake), cboHandshake2.SelectedItem.ToString()), chkRTSEnable2.Checked, chkDTREnable2.Checked);

                try
                {
                    // Only UnauthorizedAccessException is caught here; the message tells the user
                    // that a port may be in use by another program.
                    m_CaptureDevice.Start();
                }
                catch (UnauthorizedAccessException)
                {
                    m_CaptureDevice.Stop();

                    MessageBox.Show("Unable to open at least one of the COM ports selected, " +
                        "make sure they are not used by another program!", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                SetReadOnlyMode(true);

                btnPlayback.Enabled = false;
                // From here on, tmrCapture_Tick pulls captured data into the grid. The designer
                // sets no Interval, so the Windows Forms default of 100 ms applies.
                tmrCapture.Enabled = true;
                btnCapture.BackColor = Color.Red;
                btnCapture.Text = "Stop capture";
            }
            else
            {
                // stopping capture procedure
                m_CaptureDevice.Stop();
                tmrCapture.Enabled = false;

                // FLUSH THE BUFFER ENTIRELY
                while (m_CaptureDevice.Capture())
                {
                    // After Stop, Capture() is called until it returns false, so data received
                    // before the stop still reaches the grid.
                    RefreshGrid();
                }

                btnCapture.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                btnCapture.UseVisualStyleBackColor = true;
                btnCapture.Text = "Start capture";

                SetReadOnlyMode(false);
                // Playback comes back only when registration is valid.
                btnPlayback.Enabled = RegistrationLocal.IsValid();
            }
        }

        /// <summary>
        /// Recomputes the row count the same way SetupGrid does. When a row has been added, the
        /// grid takes the new count, scrolls to the bottom and repaints everything. Otherwise only
        /// the last row with bytes is repainted.
        /// </summary>
        private void RefreshGrid()
        {
            int previousCount = gridData.RowCount;
            int newCount;

            lock (m_Cache)
            {
                newCount = Convert.ToInt32(Math.Ceiling((double)m_Cache.GetNumberOfNodes() / m_GridBytesPerLine)) + 1;
            }

            // refresh row count, cache changed enough to justify having an extra row
            if (previousCount != newCount)
            {
                // For example, going from 32 to 33 nodes at 16 per line changes the count from 3
                // to 4, since ceil(2.06) = 3, plus the spare row.
                gridData.RowCount = newCount;
                gridData.FirstDisplayedScrollingRowIndex = gridData.RowCount - 1;
                gridData.Invalidate();
            }
            else
            {
                // The last row that holds bytes is the one before the spare trailing row.
                gridData.InvalidateRow(newCount - 2);
            }
        }

        /// <summary>
        /// Refreshes only when Capture() returns true, so idle ticks cost no repaint.
        /// </summary>
        private void tmrCapture_Tick(object sender, EventArgs e)
        {
            if (m_CaptureDevice.Capture())
            {
                RefreshGrid();
            }
        }

        #endregion Capture

        #region Playback

        /// <summary>
        /// Toggles playback of the selection. The device gets the selected range, both port setups,
        /// the timestamp option and a completion handler. The progress bar runs from start to end +
        /// 1, and editing and capture are locked until completion. A second press stops the device
        /// and runs the completion handler itself.
        /// </summary>
        private void btnPlayback_Click(object sender, EventArgs e)
        {
            if (m_PlaybackDevice == null || !m_PlaybackDevice.IsStarted)
            {
                // starting playback procedure

                // verify selection
                if (m_SelectionStart == -1 || m_SelectionEnd == -1)
                {
                    MessageBox.Show("Please select a range to playback or use the Playback All command from the Playback menu.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                m_PlaybackDevice = new SerialPlaybackDevice(m_Cache, m_SelectionStart, m_SelectionEnd);
                m_PlaybackDevice.SetupPort1(chkEnable1.Checked, cboCom1.SelectedItem.ToString(), int.Parse(cboBaudrate1.SelectedItem.ToString()),
                    int.Parse(cboDataBits1.SelectedItem.ToString()), (Parity)Enum.Parse(typeof(Parity), cboParity1.SelectedItem.ToString()),
                    (StopBits)Enum.Parse(typeof(StopBits), cboStopBits1.SelectedItem.ToString()), (Handshake)Enum.Parse(typeof(Handshake),
                    cboHandshake1.SelectedItem.ToString()));
                m_PlaybackDevice.SetupPort2(chkEnable2.Checked, cboCom2.SelectedItem.ToString(), int.Parse(cboBaudrate2.SelectedItem.ToString()),
                    int.Parse(cboDataBits2.SelectedItem.ToString()), (Parity)Enum.Parse(typeof(Parity), cboParity2.SelectedItem.ToString()),
                    (StopBits)Enum.Parse(typeof(StopBits), cboStopBits2.SelectedItem.ToString()), (Handshake)Enum.Parse(typeof(Handshake),
                    cboHandshake2.SelectedItem.ToString()));
                // Read from the menu item when playback starts, so toggling it later does not
                // affect a playback already running.
                m_PlaybackDevice.RespectTimestamps = mnuPlaybackRespectTimestamps.Checked;
                m_PlaybackDevice.PlaybackCompleted += new EventHandler(playbackDevice_PlaybackCompleted);

                try
                {
                    m_PlaybackDevice.Start();
                }
                catch (UnauthorizedAccessException)
                {
                    m_PlaybackDevice.Stop();

                    MessageBox.Show("Unable to open at least one of the COM ports selected, " +
                        "make sure they are not used by another program!", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                SetReadOnlyMode(true);

                btnCapture.Enabled = false;
                statusProgress.Minimum = m_SelectionStart;
                statusProgress.Maximum = m_SelectionEnd + 1;
                statusProgress.Value = m_SelectionStart;

                // clear the selection now, no use to keep it, will help us distinguish playback vs selection too..
                m_SelectionStart = -1;
                m_SelectionEnd = -1;

                tmrPlayback.Enabled = true;
                btnPlayback.BackColor = Color.Red;
                btnPlayback.Text = "Stop playback";
            }
            else
            {
                // stopping playback procedure
                m_PlaybackDevice.Stop();    // stops the capturing thread
                // Called from the form's thread, Invoke in the handler runs at once. The handler's
                // "completed" text is then replaced by the cancel message on the next line.
                playbackDevice_PlaybackCompleted(sender, e);
                statusOperation.Text = "Playback has been cancelled!";
            }
        }

        /// <summary>
        /// Resets the playback controls and unlocks editing. The event can be raised by the device
        /// from outside the form's thread, and Invoke runs the body on the form's thread, where the
        /// controls may be touched.
        /// </summary>
        private void playbackDevice_PlaybackCompleted(object sender, EventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                tmrPlayback.Enabled = false;
                btnPlayback.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                btnPlayback.UseVisualStyleBackColor = true;
                btnPlayback.Text = "Playback selected";

                SetReadOnlyMode(false);
                btnCapture.Enabled = true;
                statusOperation.Text = "Playback completed successfully!";
                statusProgress.Value = statusProgress.Minimum;
                gridData.Invalidate();
            }));
        }

        /// <summary>
        /// Locks the controls that could change the data or the port settings while capture or
        /// playback runs. When unlocking, the edit commands and the Playback menu come back only if
        /// registration is valid.
        /// </summary>
        private void SetReadOnlyMode(bool readOnly)
        {
            // bool readOnly, when true means that we disable controls for editing mode

            mnuEditDelete.Enabled = !readOnly && RegistrationLocal.IsValid();
            mnuEditPaste.Enabled = !readOnly && RegistrationLocal.IsValid();
            mnuEditInsertBytes.Enabled = !readOnly && RegistrationLocal.IsValid();
            mnuEditBatchTransform.Enabled = !readOnly && RegistrationLocal.IsValid();

            grpPort1.Enabled = !readOnly;
            grpPort2.Enabled = !readOnly;

            mnuPlayback.Enabled = !readOnly && RegistrationLocal.IsValid();
            mnuFile.Enabled = !readOnly;

            mnuAdvertisingRegister.Enabled = !readOnly;
        }

        /// <summary>
        /// Follows the device's position on every tick: it updates the status text and the progress
        /// bar, and marks the current byte through CellFormatting. While the mouse pointer rests on
        /// the status text, the grid scrolls to keep the playback row on top. Otherwise the grid is
        /// repainted only when that row is on screen.
        /// </summary>
        private void tmrPlayback_Tick(object sender, EventArgs e)
        {
            int row = -1;

            m_LastPlaybackPosition = m_PlaybackDevice.Position;

            statusOperation.Text = "Transmitting bytes... Begin: " + m_PlaybackDevice.StartPosition.ToString() +
                ", Current: " + m_LastPlaybackPosition + ", End: " + m_PlaybackDevice.EndPosition;
            statusProgress.Value = m_LastPlaybackPosition;

            // The row of the byte being sent is used both for scrolling and for the visibility
            // check.
            row = m_Helper.GetRow(m_LastPlaybackPosition);

            if (statusOperation.Bounds.Contains(
                    status.PointToClient(System.Windows.Forms.Cursor.Position)))
            {
                gridData.FirstDisplayedScrollingRowIndex = row;
                gridData.InvalidateRow(row);
            }
            else
            {
                if (gridData.Rows[row].Displayed)
                {
                    gridData.Invalidate();
                }
            }
        }

        /// <summary>
        /// Uses the same toggle as the button, so while playback runs this stops it.
        /// </summary>
        private void mnuPlaybackSelection_Click(object sender, EventArgs e)
        {
            btnPlayback.PerformClick();
        }

        /// <summary>
        /// Selects every byte and presses the playback button. If playback is already running, the
        /// press stops it, and the whole-file selection is left in place.
        /// </summary>
        private void mnuPlaybackAll_Click(object sender, EventArgs e)
        {
            m_SelectionStart = 0;
            m_SelectionEnd = m_Cache.GetNumberOfNodes() - 1;

            btnPlayback.PerformClick();
        }

        #endregion Playback

        #region StatusBar

        /// <summary>
        /// Refresh repaints at once, so the message and the wait cursor appear before the long
        /// operation blocks the form's thread.
        /// </summary>
        private void BeginLongOperation(string status)
        {
            statusOperation.Text = status;
            Cursor = Cursors.WaitCursor;
            Refresh();
        }

        private void EndLongOperation(string status)
        {
            statusOperation.Text = status;
            Cursor = Cursors.Default;
            Refresh();
        }

        #endregion StatusBar

        #region Controls

        /// <summary>
        /// Both port check boxes share this handler. With neither port enabled, capture and
        /// playback are both disabled. With at least one enabled, capture is always allowed and
        /// playback needs a valid registration.
        /// </summary>
        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            bool warn = false;
            // Capture and playback need at least one port enabled, and playback a registration.
            if (!chkEnable1.Checked && !chkEnable2.Checked)
            {
                warn = true;
            }

            btnCapture.Enabled = !warn;
            btnPlayback.Enabled = !warn && RegistrationLocal.IsValid();
        }

        /// <summary>
        /// CheckOnClick has already toggled the item when Click runs, so the new state is what gets
        /// stored.
        /// </summary>
        private void mnuPlaybackRespectTimestamps_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.PlaybackRespectTimestamps = mnuPlaybackRespectTimestamps.Checked;
        }

        #endregion Controls

        #region Help and Advertising (About)

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            AboutForm dlg = new AboutForm();
            dlg.ShowDialog();
        }

        #endregion Help

        #region Utility Functions

        /// <summary>
        /// The title carries the file's name without its folder, followed by the registration
        /// state.
        /// </summary>
        private void UpdateTitle()
        {
            this.Text = "Evraro Comcap 2 - " + new FileInfo(m_CaptureFile).Name;
            if (RegistrationLocal.IsValid())
            {
                this.Text += " - Registered";
            }
            else
            {
                this.Text += " - UNREGISTERED";
            }
        }

        #endregion Utility Functions

        #region Advertising (Help)

        private void mnuAdvertisingAbout_Click(object sender, EventArgs e)
        {
            AboutForm dlg = new AboutForm();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Hands the URL or mailto address to the shell through Process.Start. Any exception is
        /// reported with the address and returns false.
        /// </summary>
        private bool OpenURL(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error while opening : " + Environment.NewLine + Environment.NewLine + url,
                    "Evraro Comcap 2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The local and online tutorial items share one window. If either is already open, that
        /// window is shown again, whatever source it was opened with. The path is built the same
        /// way as in Load, which enables this item only when the Tutorials folder exists.
        /// </summary>
        private void mnuAdvertisingTutorialsLocal_Click(object sender, EventArgs e)
        {
            if(m_TutorialWindow == null)
            {
                m_TutorialWindow = new RegistrationBrowserForm(Application.StartupPath + 
                    (Application.StartupPath.EndsWith("\\") ? "" : "\\") + "Tutorials\\default.html");
                m_TutorialWindow.FormClosed += (csender, ce) =>
                {
                    m_TutorialWindow = null;
                };
            }

            m_TutorialWindow.Show();
        }

        private void mnuAdvertisingTutorialsOnline_Click(object sender, EventArgs e)
        {
            if (m_TutorialWindow == null)
            {
                m_TutorialWindow = new RegistrationBrowserForm("http://www.contosodevices.example/misc/tutorials/calnomex/");
                m_TutorialWindow.FormClosed += (csender, ce) =>
                {
                    m_TutorialWindow = null;
                };
            }

            m_TutorialWindow.Show();
        }

        /// <summary>
        /// After the registration dialog, the registration-gated features are checked again so that
        /// a new registration takes effect without a restart.
        /// </summary>
        private void mnuAdvertisingRegister_Click(object sender, EventArgs e)
        {
            RegistrationLocal.ShowRegistrationDialog();
            EnableRegistrationFeatures();
        }

        private void mnuAdvertisingWebsite_Click(object sender, EventArgs e)
        {
            OpenURL("http://www.contosodevices.example/");
        }

        private void mnuAdvertisingEmail_Click(object sender, EventArgs e)
        {
            OpenURL("mailto:info@contosodevices.example");
        }

        /// <summary>
        /// Turns the registration-gated views, search, playback and the editing and export commands
        /// on or off together, based on a single IsValid check.
        /// </summary>
        private void EnableRegistrationFeatures()
        {
            bool enable = RegistrationLocal.IsValid();

            mnuView.Enabled = enable;
            mnuSearch.Enabled = enable;
            mnuPlayback.Enabled = enable;
            btnPlayback.Enabled = enable;
            mnuEditExport.Enabled = enable;
            mnuEditDelete.Enabled = enable;
            mnuEditCopy.Enabled = enable;
            mnuEditPaste.Enabled = enable;
            mnuEditInsertBytes.Enabled = enable;
            mnuEditBatchTransform.Enabled = enable;
        }

        #endregion Advertising
    }
}
