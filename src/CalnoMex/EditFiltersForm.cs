/*
 * Shows a dialog for editing a list of search filters in a grid, where each row holds a begin
 * sequence, an end sequence, two port flags and a color kept as the background of the Color cell.
 * The constructor fills the grid from the caller's list and keeps a reference to that same list.
 * OK rebuilds the list in place from the grid rows whose Begin is not empty. Load also replaces
 * the list's contents, so its result stays even if the dialog is then cancelled. Save writes the
 * grid to a file through SearchFilter.Save, and Load reads it back through SearchFilter.Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace CalnoMex
{
    public class EditFiltersForm : Form
    {
        #region Form controls

        private IContainer components;
        private GroupBox grpFilters;
        private Button btnMoveUp;
        private Button btnMoveDown;
        private Label lblKeywords;
        private DataGridView grdKeywords;
        private Button btnLoad;
        private Button btnClear;
        private Button btnSave;
        private Button btnCancel;
        private Button btnOK;
        private DataGridViewTextBoxColumn colBegin;
        private DataGridViewTextBoxColumn colEnd;
        private DataGridViewCheckBoxColumn colPort1;
        private DataGridViewCheckBoxColumn colPort2;
        private DataGridViewTextBoxColumn colColor;
        private Label lblNote;
        /// <summary>
        /// Public, so code outside the form can read or set it; it starts checked and is written as
        /// the first line of a saved file and restored from it on load.
        /// </summary>
        public CheckBox chkFindFirstMatch;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFiltersForm));
            this.grpFilters = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.lblKeywords = new System.Windows.Forms.Label();
            this.grdKeywords = new System.Windows.Forms.DataGridView();
            this.colBegin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPort1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPort2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkFindFirstMatch = new System.Windows.Forms.CheckBox();
            this.grpFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdKeywords)).BeginInit();
            this.SuspendLayout();
            // 
            // grpFilters
            // 
            this.grpFilters.Controls.Add(this.chkFindFirstMatch);
            this.grpFilters.Controls.Add(this.lblNote);
            this.grpFilters.Controls.Add(this.btnMoveUp);
            this.grpFilters.Controls.Add(this.btnMoveDown);
            this.grpFilters.Controls.Add(this.lblKeywords);
            this.grpFilters.Controls.Add(this.grdKeywords);
            this.grpFilters.Location = new System.Drawing.Point(12, 12);
            this.grpFilters.Name = "grpFilters";
            this.grpFilters.Size = new System.Drawing.Size(409, 237);
            this.grpFilters.TabIndex = 17;
            this.grpFilters.TabStop = false;
            this.grpFilters.Text = "Filters (begin sequence, end sequence, enable for ports and color)";
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(9, 185);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(396, 44);
            this.lblNote.TabIndex = 12;
            this.lblNote.Text = "Note : write the begin and end sequences in hexadecimal format. You may precede t" +
                "he begin and end sequences with an apostrophe (\') to enter a character string in" +
                "stead.";
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Image = global::CalnoMex.Properties.Resources.EvraroDisplay_Arrow_Up;
            this.btnMoveUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnMoveUp.Location = new System.Drawing.Point(12, 55);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(56, 48);
            this.btnMoveUp.TabIndex = 11;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Image = global::CalnoMex.Properties.Resources.EvraroDisplay_Arrow_Down;
            this.btnMoveDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnMoveDown.Location = new System.Drawing.Point(12, 109);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(56, 51);
            this.btnMoveDown.TabIndex = 10;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // lblKeywords
            // 
            this.lblKeywords.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblKeywords.Location = new System.Drawing.Point(14, 19);
            this.lblKeywords.Name = "lblKeywords";
            this.lblKeywords.Size = new System.Drawing.Size(42, 33);
            this.lblKeywords.TabIndex = 9;
            this.lblKeywords.Text = "Filters :";
            // 
            // grdKeywords
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdKeywords.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdKeywords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdKeywords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBegin,
            this.colEnd,
            this.colPort1,
            this.colPort2,
            this.colColor});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdKeywords.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdKeywords.Location = new System.Drawing.Point(74, 19);
            this.grdKeywords.MultiSelect = false;
            this.grdKeywords.Name = "grdKeywords";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdKeywords.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdKeywords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdKeywords.Size = new System.Drawing.Size(323, 141);
            this.grdKeywords.TabIndex = 8;
            this.grdKeywords.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdKeywords_CellEndEdit);
            this.grdKeywords.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdKeywords_CellClick);
            this.grdKeywords.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdKeywords_CellContentClick);
            // 
            // colBegin
            // 
            this.colBegin.HeaderText = "Begin";
            this.colBegin.Name = "colBegin";
            this.colBegin.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBegin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBegin.Width = 60;
            // 
            // colEnd
            // 
            this.colEnd.HeaderText = "End";
            this.colEnd.Name = "colEnd";
            this.colEnd.Width = 60;
            // 
            // colPort1
            // 
            this.colPort1.HeaderText = "Port1";
            this.colPort1.Name = "colPort1";
            this.colPort1.Width = 40;
            // 
            // colPort2
            // 
            this.colPort2.HeaderText = "Port2";
            this.colPort2.Name = "colPort2";
            this.colPort2.Width = 40;
            // 
            // colColor
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Yellow;
            this.colColor.DefaultCellStyle = dataGridViewCellStyle4;
            this.colColor.HeaderText = "Color";
            this.colColor.MaxInputLength = 0;
            this.colColor.Name = "colColor";
            this.colColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colColor.Width = 80;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(74, 255);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(56, 23);
            this.btnLoad.TabIndex = 18;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(12, 255);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(56, 23);
            this.btnClear.TabIndex = 19;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(136, 255);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(56, 23);
            this.btnSave.TabIndex = 20;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(346, 255);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(265, 255);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 21;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkFindFirstMatch
            // 
            this.chkFindFirstMatch.AutoSize = true;
            this.chkFindFirstMatch.Checked = true;
            this.chkFindFirstMatch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFindFirstMatch.Location = new System.Drawing.Point(12, 165);
            this.chkFindFirstMatch.Name = "chkFindFirstMatch";
            this.chkFindFirstMatch.Size = new System.Drawing.Size(265, 17);
            this.chkFindFirstMatch.TabIndex = 13;
            this.chkFindFirstMatch.Text = "&Automatically jump to the first match of the first filter";
            this.chkFindFirstMatch.UseVisualStyleBackColor = true;
            // 
            // EditFiltersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.grpFilters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditFiltersForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit filters";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditFiltersForm_FormClosing);
            this.grpFilters.ResumeLayout(false);
            this.grpFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdKeywords)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds the caller's own list, not a copy: btnOK_Click and btnLoad_Click clear and refill
        /// it in place, and Filters returns this same reference.
        /// </summary>
        private List<SearchFilter> m_Filters;

        public EditFiltersForm(List<SearchFilter> filters)
        {
            InitializeComponent();

            m_Filters = filters;
            foreach (SearchFilter filter in filters)
            {
                // Rows.Add returns the index of the new row, which is used to give its Color cell
                // the filter's color as a background; that cell's text stays empty.
                grdKeywords.Rows[
                    grdKeywords.Rows.Add(
                        filter.Begin,
                        filter.End,
                        filter.Port1,
                        filter.Port2,
                        "")
                ].Cells["colColor"].Style.BackColor = filter.Color;
            }
        }

        private void grdKeywords_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 4 is colColor, and a RowIndex of -1 is the header row. SelectionBackColor is
            // set as well so that a selected cell still shows the chosen color and not the
            // highlight.
            if (e.RowIndex >= 0 && e.ColumnIndex == 4)
            {
                ColorDialog dlg = new ColorDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    grdKeywords[e.ColumnIndex, e.RowIndex].Style.BackColor = dlg.Color;
                    grdKeywords[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = dlg.Color;
                }
            }
        }

        private void grdKeywords_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Begin column, index 0, is checked: clearing Begin on an existing row
            // deletes the whole row. The uncommitted new row at the bottom is skipped because it
            // cannot be removed.
            if (e.RowIndex >= 0 && e.ColumnIndex <= 0)
            {
                if (grdKeywords[e.ColumnIndex, e.RowIndex].Value == null ||
                    grdKeywords[e.ColumnIndex, e.RowIndex].Value.ToString() == "")
                {
                    if (!grdKeywords.Rows[e.RowIndex].IsNewRow)
                    {
                        grdKeywords.Rows.RemoveAt(e.RowIndex);
                    }
                }
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // Rows.Count includes the new row at the bottom. For example, with three filters Count
            // is 4, so only rows 0 and 1 can move down, and the last filter is never swapped with
            // the new row.
            if (grdKeywords.SelectedCells.Count > 0 &&
                grdKeywords.SelectedCells[0].RowIndex >= 0 &&
                grdKeywords.SelectedCells[0].RowIndex < grdKeywords.Rows.Count - 2)
            {
                // Every index is read again from SelectedCells[0]. The selection stays on the same
                // cell until it is moved below, so all reads and writes in the swap refer to the
                // same pair of rows.
                object begin = grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex].Value;
                object end = grdKeywords[1, grdKeywords.SelectedCells[0].RowIndex].Value;
                object port1 = grdKeywords[2, grdKeywords.SelectedCells[0].RowIndex].Value;
                object port2 = grdKeywords[3, grdKeywords.SelectedCells[0].RowIndex].Value;
                // Only the Color cell's own style BackColor is swapped; its text is always empty.
                Color color = grdKeywords[4, grdKeywords.SelectedCells[0].RowIndex].Style.BackColor;

                grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex].Value = grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex + 1].Value;
                grdKeywords[1, grdKeywords.SelectedCells[0].RowIndex].Value = grdKeywords[1, grdKeywords.SelectedCells[0].RowIndex + 1].Value;
                grdKeywords[2, grdKeywords.SelectedCells[0].RowIndex].Value = grdKeywords[2, grdKeywords.SelectedCells[0].RowIndex + 1].Value;
                grdKeywords[3, grdKeywords.SelectedCells[0].RowIndex].Value = grdKeywords[3, grdKeywords.SelectedCells[0].RowIndex + 1].Value;
                grdKeywords[4, grdKeywords.SelectedCells[0].RowIndex].Style.BackColor = grdKeywords[4, grdKeywords.SelectedCells[0].RowIndex + 1].Style.BackColor;

                grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex + 1].Value = begin;
                grdKeywords[1, grdKeywords.SelectedCells[0].RowIndex + 1].Value = end;
                grdKeywords[2, grdKeywords.SelectedCells[0].RowIndex + 1].Value = port1;
                grdKeywords[3, grdKeywords.SelectedCells[0].RowIndex + 1].Value = port2;
                grdKeywords[4, grdKeywords.SelectedCells[0].RowIndex + 1].Style.BackColor = color;

                // Once the cell in the next row is selected (MultiSelect is off), SelectedCells[0]
                // points at the moved row, so the next line acts on its new index.
                grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex + 1].Selected = true;
                grdKeywords.Rows[grdKeywords.SelectedCells[0].RowIndex].Selected = true;
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // RowIndex must be above 0 to have a row above it and below Count - 1 so the new row
            // cannot move up. For example, with Count 4, rows 1 and 2 qualify.
            if (grdKeywords.SelectedCells.Count > 0 &&
                grdKeywords.SelectedCells[0].RowIndex > 0 &&
                grdKeywords.SelectedCells[0].RowIndex < grdKeywords.Rows.Count - 1)
            {
                object begin = grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex].Value;
                object end = grdKeywords[1, grdKeywords.SelectedCells[0].RowIndex].Value;
                object port1 = grdKeywords[2, grdKeywords.SelectedCells[0].RowIndex].Value;
                object port2 = grdKeywords[3, grdKeywords.SelectedCells[0].RowIndex].Value;
                Color color = grdKeywords[4, grdKeywords.SelectedCells[0].RowIndex].Style.BackColor;

                grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex].Value = grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex - 1].Value;
                grdKeywords[1, grdKeywords.SelectedCells[0].RowIndex].Value = grdKeywords[1, grdKeywords.SelectedCells[0].RowIndex - 1].Value;
                grdKeywords[2, grdKeywords.SelectedCells[0].RowIndex].Value = grdKeywords[2, grdKeywords.SelectedCells[0].RowIndex - 1].Value;
                grdKeywords[3, grdKeywords.SelectedCells[0].RowIndex].Value = grdKeywords[3, grdKeywords.SelectedCells[0].RowIndex - 1].Value;
                grdKeywords[4, grdKeywords.SelectedCells[0].RowIndex].Style.BackColor = grdKeywords[4, grdKeywords.SelectedCells[0].RowIndex - 1].Style.BackColor;

                grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex - 1].Value = begin;
                grdKeywords[1, grdKeywords.SelectedCells[0].RowIndex - 1].Value = end;
                grdKeywords[2, grdKeywords.SelectedCells[0].RowIndex - 1].Value = port1;
                grdKeywords[3, grdKeywords.SelectedCells[0].RowIndex - 1].Value = port2;
                grdKeywords[4, grdKeywords.SelectedCells[0].RowIndex - 1].Style.BackColor = color;

                grdKeywords[0, grdKeywords.SelectedCells[0].RowIndex - 1].Selected = true;
                grdKeywords.Rows[grdKeywords.SelectedCells[0].RowIndex].Selected = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The list is emptied and refilled rather than replaced, so whoever passed it in sees
            // the edited filters. Rows with an empty Begin, such as the new row, are left out.
            m_Filters.Clear();
            foreach (DataGridViewRow row in grdKeywords.Rows)
            {
                if (row.Cells["colBegin"].Value != null && row.Cells["colBegin"].Value.ToString() != "")
                {
                    SearchFilter filter = new SearchFilter();

                    if (row.Cells["colBegin"].Value != null) { filter.Begin = row.Cells["colBegin"].Value.ToString(); }
                    if (row.Cells["colEnd"].Value != null) { filter.End = row.Cells["colEnd"].Value.ToString(); }
                    // A port cell is null when its checkbox was never set, as on a row the user
                    // typed in; the filter then keeps its default value.
                    if (row.Cells["colPort1"].Value != null) { filter.Port1 = (bool)row.Cells["colPort1"].Value; }
                    if (row.Cells["colPort2"].Value != null) { filter.Port2 = (bool)row.Cells["colPort2"].Value; }
                    // ToArgb is 0 when the cell has no color of its own (Color.Empty), as on a row
                    // the user added. The inherited style then gives the column default, which is
                    // yellow.
                    if (row.Cells["colColor"].Style.BackColor.ToArgb() == 0) { filter.Color = row.Cells["colColor"].InheritedStyle.BackColor; }
                    else { filter.Color = row.Cells["colColor"].Style.BackColor; }

                    m_Filters.Add(filter);
                }
            }

            // btnOK already has DialogResult OK. Setting it again here, after the list is rebuilt,
            // ends a modal ShowDialog with OK.
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        private void EditFiltersForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only the grid is emptied; m_Filters stays as it was until OK or Load changes it.
            grdKeywords.Rows.Clear();
        }

        /// <summary>
        /// Returns the same list object that was passed to the constructor.
        /// </summary>
        public List<SearchFilter> Filters
        {
            get
            {
                return m_Filters;
            }
        }

        private void grdKeywords_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Filter = "Evraro Comcap filter files (.jcf)|*.jcf";
            dlg.Title = "Please select Evraro Comcap filter file";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The file is written with the same encoding that btnLoad_Click reads with. The
                // first line holds the FindFirstMatch flag, and each filter of the grid, read as
                // btnOK_Click reads it, then writes its own lines.
                StreamWriter sw = new StreamWriter(dlg.FileName, false, CaptureCacheNode.DefaultEncoding);

                // The prefix is exactly 15 characters long, which btnLoad_Click skips with
                // Substring(15). bool.ToString writes True or False, which bool.Parse accepts on
                // reading.
                sw.WriteLine("FindFirstMatch=" + chkFindFirstMatch.Checked.ToString());

                foreach (DataGridViewRow row in grdKeywords.Rows)
                {
                    if (row.Cells["colBegin"].Value != null && row.Cells["colBegin"].Value.ToString() != "")
                    {
                        SearchFilter filter = new SearchFilter();

                        filter.Begin = row.Cells["colBegin"].Value.ToString();
                        if (row.Cells["colEnd"].Value != null) { filter.End = row.Cells["colEnd"].Value.ToString(); }
                        if (row.Cells["colPort1"].Value != null) { filter.Port1 = (bool)row.Cells["colPort1"].Value; }
                        if (row.Cells["colPort2"].Value != null) { filter.Port2 = (bool)row.Cells["colPort2"].Value; }
                        // The inherited style gives the cell's own color when one was set and the
                        // yellow column default otherwise, so every saved filter has a visible
                        // color.
                        filter.Color = row.Cells["colColor"].InheritedStyle.BackColor;

                        filter.Save(sw);
                    }
                }
                sw.Close();
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "Evraro Comcap filter files (.jcf)|*.jcf";
            dlg.Title = "Please select Evraro Comcap filter file";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The whole file is read before the caller's list and the grid are emptied, so a
                // file that does not parse leaves both as they were.
                List<SearchFilter> filters = new List<SearchFilter>();
                bool findFirstMatch;

                StreamReader sr = new StreamReader(dlg.FileName, CaptureCacheNode.DefaultEncoding);
                try
                {
                    // An empty file makes ReadLine return null, and a first line shorter than 15
                    // characters makes Substring throw. Both cases fall into the catch below, as
                    // does any failure in SearchFilter.Load.
                    findFirstMatch = bool.Parse(sr.ReadLine().Substring(15));
                    // Each SearchFilter.Load call reads that filter's lines, and the loop keeps
                    // going until the file is used up.
                    while (!sr.EndOfStream)
                    {
                        SearchFilter filter = new SearchFilter();
                        filter.Load(sr);
                        filters.Add(filter);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to read the filter file " + dlg.FileName + ".", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The finally block still closes the reader on this return, and nothing
                    // outside this method has been changed yet.
                    return;
                }
                finally
                {
                    sr.Close();
                }

                chkFindFirstMatch.Checked = findFirstMatch;
                // The caller's list changes at once, not only on OK, so the loaded filters remain
                // even if the dialog is then cancelled.
                m_Filters.Clear();
                m_Filters.AddRange(filters);
                grdKeywords.Rows.Clear();

                foreach (SearchFilter filter in m_Filters)
                {
                    // The grid is rebuilt the same way as in the constructor, with each row's
                    // color stored as the Color cell's background.
                    grdKeywords.Rows[
                        grdKeywords.Rows.Add(
                            filter.Begin,
                            filter.End,
                            filter.Port1,
                            filter.Port2,
                            "")
                    ].Cells["colColor"].Style.BackColor = filter.Color;
                }
            }
        }
    }
}
