/*
 * A dialog for inserting bytes: it collects the insert position (cursor, or end of port1 or port2
 * data), a byte count from 0 to 1,000,000 (default 16) and a per-byte timestamp increment in
 * milliseconds. The option controls are public fields. Insert sets DialogResult to OK and Cancel
 * sets it to Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoMex
{
    public class InsertBytesForm : Form
    {
        private IContainer components;
        private GroupBox grpInsert;
        private Label lblPosition;
        private Label lblCount;
        private GroupBox grpTimestamps;
        private Label lblIncrementHelp;
        private Label lblIncrementMs;
        private Label lblTimestamp;
        private Label lblIncrementCalculate;
        private Label lblWarning;
        private Button btnCancel;
        private Button btnInsert;
        public RadioButton rbtPositionEnd1;
        public RadioButton rbtPositionSelection;
        public NumericUpDown updCount;
        public NumericUpDown updIncrement;
        public ComboBox cboBaudrate;
        public RadioButton rbtPositionEnd2;


        public InsertBytesForm()
        {
            this.InitializeComponent();
        }

        private void lblCount_Click(object sender, EventArgs e)
        {
        }

        private void updCount_ValueChanged(object sender, EventArgs e)
        {
        }
        
        private void cboBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected. The list holds only numeric strings, so
            // the parse below always has a number to read.
            if (this.cboBaudrate.SelectedIndex != -1)
            {
                // Eight bits per byte give milliseconds per byte. For example, 9600 baud gives
                // 1000 / 1200 ≈ 0.83 ms, shown with two decimals.
                this.updIncrement.Value = 1000m / (decimal.Parse(this.cboBaudrate.SelectedItem.ToString()) / 8m);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (InsertBytesForm));
            this.grpInsert = new GroupBox();
            this.rbtPositionEnd2 = new RadioButton();
            this.updCount = new NumericUpDown();
            this.lblCount = new Label();
            this.rbtPositionEnd1 = new RadioButton();
            this.rbtPositionSelection = new RadioButton();
            this.lblPosition = new Label();
            this.grpTimestamps = new GroupBox();
            this.cboBaudrate = new ComboBox();
            this.lblIncrementCalculate = new Label();
            this.lblIncrementHelp = new Label();
            this.lblIncrementMs = new Label();
            this.lblTimestamp = new Label();
            this.updIncrement = new NumericUpDown();
            this.lblWarning = new Label();
            this.btnCancel = new Button();
            this.btnInsert = new Button();
            this.grpInsert.SuspendLayout();
            ((ISupportInitialize) (this.updCount)).BeginInit();
            this.grpTimestamps.SuspendLayout();
            ((ISupportInitialize) (this.updIncrement)).BeginInit();
            this.SuspendLayout();
            this.grpInsert.Controls.Add(this.rbtPositionEnd2);
            this.grpInsert.Controls.Add(this.updCount);
            this.grpInsert.Controls.Add(this.lblCount);
            this.grpInsert.Controls.Add(this.rbtPositionEnd1);
            this.grpInsert.Controls.Add(this.rbtPositionSelection);
            this.grpInsert.Controls.Add(this.lblPosition);
            this.grpInsert.Location = new Point(12, 12);
            this.grpInsert.Name = "grpInsert";
            this.grpInsert.Size = new Size(343, 126);
            this.grpInsert.TabIndex = 0;
            this.grpInsert.TabStop = false;
            this.grpInsert.Text = "Insertion";
            this.rbtPositionEnd2.AutoSize = true;
            this.rbtPositionEnd2.Location = new Point(114, 69);
            this.rbtPositionEnd2.Name = "rbtPositionEnd2";
            this.rbtPositionEnd2.Size = new Size(128, 17);
            this.rbtPositionEnd2.TabIndex = 5;
            this.rbtPositionEnd2.Text = "At end of file (in port2)";
            this.rbtPositionEnd2.UseVisualStyleBackColor = true;
            this.updCount.Location = new Point(114, 92);
            this.updCount.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.updCount.Name = "updCount";
            this.updCount.Size = new Size(88, 20);
            this.updCount.TabIndex = 4;
            this.updCount.Value = new decimal(new int[] { 16, 0, 0, 0 });
            this.updCount.ValueChanged += new EventHandler(this.updCount_ValueChanged);
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(17, 92);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(90, 13);
            this.lblCount.TabIndex = 3;
            this.lblCount.Text = "Number of bytes :";
            this.lblCount.Click += new EventHandler(this.lblCount_Click);
            this.rbtPositionEnd1.AutoSize = true;
            this.rbtPositionEnd1.Location = new Point(114, 46);
            this.rbtPositionEnd1.Name = "rbtPositionEnd1";
            this.rbtPositionEnd1.Size = new Size(128, 17);
            this.rbtPositionEnd1.TabIndex = 2;
            this.rbtPositionEnd1.Text = "At end of file (in port1)";
            this.rbtPositionEnd1.UseVisualStyleBackColor = true;
            this.rbtPositionSelection.AutoSize = true;
            this.rbtPositionSelection.Checked = true;
            this.rbtPositionSelection.Location = new Point(114, 23);
            this.rbtPositionSelection.Name = "rbtPositionSelection";
            this.rbtPositionSelection.Size = new Size(106, 17);
            this.rbtPositionSelection.TabIndex = 1;
            this.rbtPositionSelection.TabStop = true;
            this.rbtPositionSelection.Text = "At cursor position";
            this.rbtPositionSelection.UseVisualStyleBackColor = true;
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new Point(17, 25);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new Size(78, 13);
            this.lblPosition.TabIndex = 0;
            this.lblPosition.Text = "Insert position :";
            this.grpTimestamps.Controls.Add(this.cboBaudrate);
            this.grpTimestamps.Controls.Add(this.lblIncrementCalculate);
            this.grpTimestamps.Controls.Add(this.lblIncrementHelp);
            this.grpTimestamps.Controls.Add(this.lblIncrementMs);
            this.grpTimestamps.Controls.Add(this.lblTimestamp);
            this.grpTimestamps.Controls.Add(this.updIncrement);
            this.grpTimestamps.Location = new Point(14, 144);
            this.grpTimestamps.Name = "grpTimestamps";
            this.grpTimestamps.Size = new Size(341, 107);
            this.grpTimestamps.TabIndex = 1;
            this.grpTimestamps.TabStop = false;
            this.grpTimestamps.Text = "Timestamps";
            this.cboBaudrate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBaudrate.FormattingEnabled = true;
            this.cboBaudrate.Items.AddRange(new object[]
                            {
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
                              "256000"
                            });
            this.cboBaudrate.Location = new Point(200, 74);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new Size(107, 21);
            this.cboBaudrate.TabIndex = 17;
            this.cboBaudrate.SelectedIndexChanged += new EventHandler(this.cboBaudrate_SelectedIndexChanged);
            this.lblIncrementCalculate.AutoSize = true;
            this.lblIncrementCalculate.Location = new Point(15, 77);
            this.lblIncrementCalculate.Name = "lblIncrementCalculate";
            this.lblIncrementCalculate.Size = new Size(179, 13);
            this.lblIncrementCalculate.TabIndex = 16;
            this.lblIncrementCalculate.Text = "Calculate the time required per byte :";
            this.lblIncrementHelp.AutoSize = true;
            this.lblIncrementHelp.Location = new Point(15, 47);
            this.lblIncrementHelp.Name = "lblIncrementHelp";
            this.lblIncrementHelp.Size = new Size(240, 13);
            this.lblIncrementHelp.TabIndex = 15;
            this.lblIncrementHelp.Text = "(put 0 to keep the timestamp of the previous byte)";
            this.lblIncrementMs.AutoSize = true;
            this.lblIncrementMs.Location = new Point(244, 26);
            this.lblIncrementMs.Name = "lblIncrementMs";
            this.lblIncrementMs.Size = new Size(63, 13);
            this.lblIncrementMs.TabIndex = 14;
            this.lblIncrementMs.Text = "milliseconds";
            this.lblTimestamp.AutoSize = true;
            this.lblTimestamp.Location = new Point(15, 26);
            this.lblTimestamp.Name = "lblTimestamp";
            this.lblTimestamp.Size = new Size(124, 13);
            this.lblTimestamp.TabIndex = 13;
            this.lblTimestamp.Text = "Increment each byte by :";
            this.updIncrement.DecimalPlaces = 2;
            this.updIncrement.Location = new Point(150, 24);
            this.updIncrement.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.updIncrement.Name = "updIncrement";
            this.updIncrement.Size = new Size(88, 20);
            this.updIncrement.TabIndex = 12;
            this.updIncrement.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.lblWarning.Location = new Point(12, 263);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(343, 30);
            this.lblWarning.TabIndex = 6;
            this.lblWarning.Text =
                "Warning : inserting at the middle of a big capture file may take some time since all data has to be moved towards the end of file.";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(280, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnInsert.DialogResult = DialogResult.OK;
            this.btnInsert.Location = new Point(199, 296);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new Size(75, 23);
            this.btnInsert.TabIndex = 8;
            this.btnInsert.Text = "&Insert";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(367, 327);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.grpTimestamps);
            this.Controls.Add(this.grpInsert);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertBytesForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Insert bytes";
            this.grpInsert.ResumeLayout(false);
            this.grpInsert.PerformLayout();
            ((ISupportInitialize) (this.updCount)).EndInit();
            this.grpTimestamps.ResumeLayout(false);
            this.grpTimestamps.PerformLayout();
            ((ISupportInitialize) (this.updIncrement)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
