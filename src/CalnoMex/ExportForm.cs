/*
 * Builds a fixed-size dialog for choosing what to copy or export: range, ports, output format and
 * destination. Two handlers keep the options consistent: the custom-format sub-options are enabled
 * only while that format is chosen, and the binary format hides timestamp normalization, forces a
 * file destination and rules out both ports. The choice controls are public fields that the caller
 * reads after Export or Cancel closes the dialog with OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoMex
{
	public class ExportForm : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox grpRange;
		private System.Windows.Forms.GroupBox grpPorts;
		private System.Windows.Forms.GroupBox grpFormat;
		private System.Windows.Forms.Label lblWarning;
		public System.Windows.Forms.RadioButton rbtRangeSelection;
		public System.Windows.Forms.RadioButton rbtRangeAll;
		public System.Windows.Forms.RadioButton rbtPorts2;
		public System.Windows.Forms.RadioButton rbtPorts1;
		public System.Windows.Forms.RadioButton rbtPortsAll;
		public System.Windows.Forms.RadioButton rbtFormatComcap;
		public System.Windows.Forms.RadioButton rbtFormatCustom;
		private System.Windows.Forms.Label lblFormatCustomBytes;
		/// <summary>
		/// Accepts 0 to 1,000,000, because the NumericUpDown minimum stays at its default of 0, and
		/// starts at 16.
		/// </summary>
		public System.Windows.Forms.NumericUpDown updFormatCustomBytes;
		public System.Windows.Forms.CheckBox chkFormatCustomChars;
		public System.Windows.Forms.CheckBox chkFormatCustomHex;
		public System.Windows.Forms.CheckBox chkFormatCustomTimestamp;
		public System.Windows.Forms.CheckBox chkFormatNormalizeTimestamps;
		private System.Windows.Forms.GroupBox grpDestination;
		public System.Windows.Forms.RadioButton rbtDestinationClipboard;
		public System.Windows.Forms.RadioButton rbtDestinationFile;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.RadioButton rbtFormatBinary;

		public ExportForm()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// CheckedChanged fires on both check and uncheck, so picking either other format disables
		/// these sub-options, and returning to custom re-enables them.
		/// </summary>
		private void rbtFormatCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			chkFormatCustomChars.Enabled = rbtFormatCustom.Checked;
			chkFormatCustomHex.Enabled = rbtFormatCustom.Checked;
			chkFormatCustomTimestamp.Enabled = rbtFormatCustom.Checked;
			lblFormatCustomBytes.Enabled = rbtFormatCustom.Checked;
			updFormatCustomBytes.Enabled = rbtFormatCustom.Checked;
		}

		private void rbtFormatBinary_CheckedChanged(object sender, System.EventArgs e)
		{
			chkFormatNormalizeTimestamps.Visible = !rbtFormatBinary.Checked;
			rbtDestinationClipboard.Enabled = !rbtFormatBinary.Checked;
			// Binary output can go only to a file, so the file destination is forced and the
			// clipboard disabled; leaving binary keeps the file destination checked.
			if (rbtFormatBinary.Checked)
				rbtDestinationFile.Checked = true;
			// While binary is selected, the both-ports choice is disabled. If it was checked, port
			// 1 is checked instead, so binary is never paired with both ports.
			rbtPortsAll.Enabled = !rbtFormatBinary.Checked;
			if (rbtPortsAll.Checked)
				rbtPorts1.Checked = true;
		}
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
			this.grpRange = new System.Windows.Forms.GroupBox();
			this.rbtRangeSelection = new System.Windows.Forms.RadioButton();
			this.rbtRangeAll = new System.Windows.Forms.RadioButton();
			this.grpPorts = new System.Windows.Forms.GroupBox();
			this.rbtPortsAll = new System.Windows.Forms.RadioButton();
			this.rbtPorts2 = new System.Windows.Forms.RadioButton();
			this.rbtPorts1 = new System.Windows.Forms.RadioButton();
			this.grpFormat = new System.Windows.Forms.GroupBox();
			this.rbtFormatBinary = new System.Windows.Forms.RadioButton();
			this.chkFormatNormalizeTimestamps = new System.Windows.Forms.CheckBox();
			this.updFormatCustomBytes = new System.Windows.Forms.NumericUpDown();
			this.lblFormatCustomBytes = new System.Windows.Forms.Label();
			this.chkFormatCustomChars = new System.Windows.Forms.CheckBox();
			this.chkFormatCustomHex = new System.Windows.Forms.CheckBox();
			this.chkFormatCustomTimestamp = new System.Windows.Forms.CheckBox();
			this.rbtFormatCustom = new System.Windows.Forms.RadioButton();
			this.rbtFormatComcap = new System.Windows.Forms.RadioButton();
			this.lblWarning = new System.Windows.Forms.Label();
			this.grpDestination = new System.Windows.Forms.GroupBox();
			this.rbtDestinationFile = new System.Windows.Forms.RadioButton();
			this.rbtDestinationClipboard = new System.Windows.Forms.RadioButton();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpRange.SuspendLayout();
			this.grpPorts.SuspendLayout();
			this.grpFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updFormatCustomBytes)).BeginInit();
			this.grpDestination.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpRange
			// 
			this.grpRange.Controls.Add(this.rbtRangeSelection);
			this.grpRange.Controls.Add(this.rbtRangeAll);
			this.grpRange.Location = new System.Drawing.Point(12, 12);
			this.grpRange.Name = "grpRange";
			this.grpRange.Size = new System.Drawing.Size(199, 104);
			this.grpRange.TabIndex = 0;
			this.grpRange.TabStop = false;
			this.grpRange.Text = "Range";
			// 
			// rbtRangeSelection
			// 
			this.rbtRangeSelection.AutoSize = true;
			this.rbtRangeSelection.Checked = true;
			this.rbtRangeSelection.Location = new System.Drawing.Point(22, 47);
			this.rbtRangeSelection.Name = "rbtRangeSelection";
			this.rbtRangeSelection.Size = new System.Drawing.Size(91, 17);
			this.rbtRangeSelection.TabIndex = 3;
			this.rbtRangeSelection.TabStop = true;
			this.rbtRangeSelection.Text = "Selection only";
			this.rbtRangeSelection.UseVisualStyleBackColor = true;
			// 
			// rbtRangeAll
			// 
			this.rbtRangeAll.AutoSize = true;
			this.rbtRangeAll.Location = new System.Drawing.Point(22, 24);
			this.rbtRangeAll.Name = "rbtRangeAll";
			this.rbtRangeAll.Size = new System.Drawing.Size(107, 17);
			this.rbtRangeAll.TabIndex = 2;
			this.rbtRangeAll.Text = "Entire capture file";
			this.rbtRangeAll.UseVisualStyleBackColor = true;
			// 
			// grpPorts
			// 
			this.grpPorts.Controls.Add(this.rbtPortsAll);
			this.grpPorts.Controls.Add(this.rbtPorts2);
			this.grpPorts.Controls.Add(this.rbtPorts1);
			this.grpPorts.Location = new System.Drawing.Point(217, 12);
			this.grpPorts.Name = "grpPorts";
			this.grpPorts.Size = new System.Drawing.Size(197, 104);
			this.grpPorts.TabIndex = 1;
			this.grpPorts.TabStop = false;
			this.grpPorts.Text = "Ports";
			// 
			// rbtPortsAll
			// 
			this.rbtPortsAll.AutoSize = true;
			this.rbtPortsAll.Checked = true;
			this.rbtPortsAll.Location = new System.Drawing.Point(20, 70);
			this.rbtPortsAll.Name = "rbtPortsAll";
			this.rbtPortsAll.Size = new System.Drawing.Size(88, 17);
			this.rbtPortsAll.TabIndex = 4;
			this.rbtPortsAll.TabStop = true;
			this.rbtPortsAll.Text = "Ports 1 and 2";
			this.rbtPortsAll.UseVisualStyleBackColor = true;
			// 
			// rbtPorts2
			// 
			this.rbtPorts2.AutoSize = true;
			this.rbtPorts2.Location = new System.Drawing.Point(20, 47);
			this.rbtPorts2.Name = "rbtPorts2";
			this.rbtPorts2.Size = new System.Drawing.Size(75, 17);
			this.rbtPorts2.TabIndex = 3;
			this.rbtPorts2.Text = "Port 2 only";
			this.rbtPorts2.UseVisualStyleBackColor = true;
			// 
			// rbtPorts1
			// 
			this.rbtPorts1.AutoSize = true;
			this.rbtPorts1.Location = new System.Drawing.Point(20, 24);
			this.rbtPorts1.Name = "rbtPorts1";
			this.rbtPorts1.Size = new System.Drawing.Size(75, 17);
			this.rbtPorts1.TabIndex = 2;
			this.rbtPorts1.Text = "Port 1 only";
			this.rbtPorts1.UseVisualStyleBackColor = true;
			// 
			// grpFormat
			// 
			this.grpFormat.Controls.Add(this.rbtFormatBinary);
			this.grpFormat.Controls.Add(this.chkFormatNormalizeTimestamps);
			this.grpFormat.Controls.Add(this.updFormatCustomBytes);
			this.grpFormat.Controls.Add(this.lblFormatCustomBytes);
			this.grpFormat.Controls.Add(this.chkFormatCustomChars);
			this.grpFormat.Controls.Add(this.chkFormatCustomHex);
			this.grpFormat.Controls.Add(this.chkFormatCustomTimestamp);
			this.grpFormat.Controls.Add(this.rbtFormatCustom);
			this.grpFormat.Controls.Add(this.rbtFormatComcap);
			this.grpFormat.Location = new System.Drawing.Point(11, 122);
			this.grpFormat.Name = "grpFormat";
			this.grpFormat.Size = new System.Drawing.Size(403, 188);
			this.grpFormat.TabIndex = 2;
			this.grpFormat.TabStop = false;
			this.grpFormat.Text = "Format";
			// 
			// rbtFormatBinary
			// 
			this.rbtFormatBinary.Location = new System.Drawing.Point(23, 134);
			this.rbtFormatBinary.Name = "rbtFormatBinary";
			this.rbtFormatBinary.Size = new System.Drawing.Size(360, 20);
			this.rbtFormatBinary.TabIndex = 11;
			this.rbtFormatBinary.Text = "Binary format (bytes only exactly as they have been received)";
			this.rbtFormatBinary.UseVisualStyleBackColor = true;
			this.rbtFormatBinary.CheckedChanged += new System.EventHandler(this.rbtFormatBinary_CheckedChanged);
			// 
			// chkFormatNormalizeTimestamps
			// 
			this.chkFormatNormalizeTimestamps.AutoSize = true;
			this.chkFormatNormalizeTimestamps.Checked = true;
			this.chkFormatNormalizeTimestamps.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFormatNormalizeTimestamps.Location = new System.Drawing.Point(23, 160);
			this.chkFormatNormalizeTimestamps.Name = "chkFormatNormalizeTimestamps";
			this.chkFormatNormalizeTimestamps.Size = new System.Drawing.Size(323, 17);
			this.chkFormatNormalizeTimestamps.TabIndex = 10;
			this.chkFormatNormalizeTimestamps.Text = "Normalize timestamps (the first timestamp will have a value of 0)";
			this.chkFormatNormalizeTimestamps.UseVisualStyleBackColor = true;
			// 
			// updFormatCustomBytes
			// 
			this.updFormatCustomBytes.Location = new System.Drawing.Point(177, 108);
			this.updFormatCustomBytes.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.updFormatCustomBytes.Name = "updFormatCustomBytes";
			this.updFormatCustomBytes.Size = new System.Drawing.Size(88, 20);
			this.updFormatCustomBytes.TabIndex = 9;
			this.updFormatCustomBytes.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
			// 
			// lblFormatCustomBytes
			// 
			this.lblFormatCustomBytes.AutoSize = true;
			this.lblFormatCustomBytes.Location = new System.Drawing.Point(50, 110);
			this.lblFormatCustomBytes.Name = "lblFormatCustomBytes";
			this.lblFormatCustomBytes.Size = new System.Drawing.Size(121, 13);
			this.lblFormatCustomBytes.TabIndex = 8;
			this.lblFormatCustomBytes.Text = "Bytes per line (per port) :";
			// 
			// chkFormatCustomChars
			// 
			this.chkFormatCustomChars.AutoSize = true;
			this.chkFormatCustomChars.Checked = true;
			this.chkFormatCustomChars.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFormatCustomChars.Location = new System.Drawing.Point(260, 86);
			this.chkFormatCustomChars.Name = "chkFormatCustomChars";
			this.chkFormatCustomChars.Size = new System.Drawing.Size(77, 17);
			this.chkFormatCustomChars.TabIndex = 7;
			this.chkFormatCustomChars.Text = "Characters";
			this.chkFormatCustomChars.UseVisualStyleBackColor = true;
			// 
			// chkFormatCustomHex
			// 
			this.chkFormatCustomHex.AutoSize = true;
			this.chkFormatCustomHex.Checked = true;
			this.chkFormatCustomHex.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFormatCustomHex.Location = new System.Drawing.Point(133, 86);
			this.chkFormatCustomHex.Name = "chkFormatCustomHex";
			this.chkFormatCustomHex.Size = new System.Drawing.Size(121, 17);
			this.chkFormatCustomHex.TabIndex = 6;
			this.chkFormatCustomHex.Text = "Hexadecimal values";
			this.chkFormatCustomHex.UseVisualStyleBackColor = true;
			// 
			// chkFormatCustomTimestamp
			// 
			this.chkFormatCustomTimestamp.AutoSize = true;
			this.chkFormatCustomTimestamp.Checked = true;
			this.chkFormatCustomTimestamp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFormatCustomTimestamp.Location = new System.Drawing.Point(50, 86);
			this.chkFormatCustomTimestamp.Name = "chkFormatCustomTimestamp";
			this.chkFormatCustomTimestamp.Size = new System.Drawing.Size(77, 17);
			this.chkFormatCustomTimestamp.TabIndex = 5;
			this.chkFormatCustomTimestamp.Text = "Timestamp";
			this.chkFormatCustomTimestamp.UseVisualStyleBackColor = true;
			// 
			// rbtFormatCustom
			// 
			this.rbtFormatCustom.Checked = true;
			this.rbtFormatCustom.Location = new System.Drawing.Point(23, 60);
			this.rbtFormatCustom.Name = "rbtFormatCustom";
			this.rbtFormatCustom.Size = new System.Drawing.Size(360, 20);
			this.rbtFormatCustom.TabIndex = 4;
			this.rbtFormatCustom.TabStop = true;
			this.rbtFormatCustom.Text = "Custom printer-friendly format";
			this.rbtFormatCustom.UseVisualStyleBackColor = true;
			this.rbtFormatCustom.CheckedChanged += new System.EventHandler(this.rbtFormatCustom_CheckedChanged);
			// 
			// rbtFormatComcap
			// 
			this.rbtFormatComcap.Location = new System.Drawing.Point(23, 19);
			this.rbtFormatComcap.Name = "rbtFormatComcap";
			this.rbtFormatComcap.Size = new System.Drawing.Size(360, 35);
			this.rbtFormatComcap.TabIndex = 3;
			this.rbtFormatComcap.Text = "Evraro Comcap file format (if you want to extract a partial dataset to re-open it wit" +
				"h the software for example)";
			this.rbtFormatComcap.UseVisualStyleBackColor = true;
			// 
			// lblWarning
			// 
			this.lblWarning.Location = new System.Drawing.Point(12, 371);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(401, 37);
			this.lblWarning.TabIndex = 3;
			this.lblWarning.Text = "Warning : clipboard option is not available with more that 100 000 bytes (per por" +
				"t) or when using binary format!";
			// 
			// grpDestination
			// 
			this.grpDestination.Controls.Add(this.rbtDestinationFile);
			this.grpDestination.Controls.Add(this.rbtDestinationClipboard);
			this.grpDestination.Location = new System.Drawing.Point(11, 316);
			this.grpDestination.Name = "grpDestination";
			this.grpDestination.Size = new System.Drawing.Size(402, 52);
			this.grpDestination.TabIndex = 4;
			this.grpDestination.TabStop = false;
			this.grpDestination.Text = "Destination";
			// 
			// rbtDestinationFile
			// 
			this.rbtDestinationFile.AutoSize = true;
			this.rbtDestinationFile.Location = new System.Drawing.Point(138, 19);
			this.rbtDestinationFile.Name = "rbtDestinationFile";
			this.rbtDestinationFile.Size = new System.Drawing.Size(78, 17);
			this.rbtDestinationFile.TabIndex = 4;
			this.rbtDestinationFile.Text = "File on disk";
			this.rbtDestinationFile.UseVisualStyleBackColor = true;
			// 
			// rbtDestinationClipboard
			// 
			this.rbtDestinationClipboard.AutoSize = true;
			this.rbtDestinationClipboard.Checked = true;
			this.rbtDestinationClipboard.Location = new System.Drawing.Point(23, 19);
			this.rbtDestinationClipboard.Name = "rbtDestinationClipboard";
			this.rbtDestinationClipboard.Size = new System.Drawing.Size(69, 17);
			this.rbtDestinationClipboard.TabIndex = 3;
			this.rbtDestinationClipboard.TabStop = true;
			this.rbtDestinationClipboard.Text = "Clipboard";
			this.rbtDestinationClipboard.UseVisualStyleBackColor = true;
			// 
			// btnExport
			// 
			this.btnExport.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnExport.Location = new System.Drawing.Point(257, 411);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(75, 23);
			this.btnExport.TabIndex = 10;
			this.btnExport.Text = "&Export";
			this.btnExport.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(338, 411);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ExportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(426, 441);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpDestination);
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.grpFormat);
			this.Controls.Add(this.grpPorts);
			this.Controls.Add(this.grpRange);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Copy/Export selection";
			this.grpRange.ResumeLayout(false);
			this.grpRange.PerformLayout();
			this.grpPorts.ResumeLayout(false);
			this.grpPorts.PerformLayout();
			this.grpFormat.ResumeLayout(false);
			this.grpFormat.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.updFormatCustomBytes)).EndInit();
			this.grpDestination.ResumeLayout(false);
			this.grpDestination.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
