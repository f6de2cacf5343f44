namespace CalnoMex
{
    partial class PasteSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasteSelectionForm));
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpMode = new System.Windows.Forms.GroupBox();
            this.pnlModeInsert = new System.Windows.Forms.Panel();
            this.rbtModeInsertEnd = new System.Windows.Forms.RadioButton();
            this.rbtModeInsertCursor = new System.Windows.Forms.RadioButton();
            this.rbtModeOverwrite = new System.Windows.Forms.RadioButton();
            this.rbtModeInsert = new System.Windows.Forms.RadioButton();
            this.grpPorts = new System.Windows.Forms.GroupBox();
            this.rbtPortsAll = new System.Windows.Forms.RadioButton();
            this.rbtPorts2 = new System.Windows.Forms.RadioButton();
            this.rbtPorts1 = new System.Windows.Forms.RadioButton();
            this.grpTimestamps = new System.Windows.Forms.GroupBox();
            this.chkTimestampsOverwriteCorrectInserted = new System.Windows.Forms.CheckBox();
            this.rbtTimestampsOverwrite = new System.Windows.Forms.RadioButton();
            this.rbtTimestampsPreserve = new System.Windows.Forms.RadioButton();
            this.chkTimestampsOverwriteCorrectAfter = new System.Windows.Forms.CheckBox();
            this.btnPaste = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpMode.SuspendLayout();
            this.pnlModeInsert.SuspendLayout();
            this.grpPorts.SuspendLayout();
            this.grpTimestamps.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(469, 35);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "You are inserting 100 bytes from file \'c:\\...\'";
            // 
            // grpMode
            // 
            this.grpMode.Controls.Add(this.pnlModeInsert);
            this.grpMode.Controls.Add(this.rbtModeOverwrite);
            this.grpMode.Controls.Add(this.rbtModeInsert);
            this.grpMode.Location = new System.Drawing.Point(12, 47);
            this.grpMode.Name = "grpMode";
            this.grpMode.Size = new System.Drawing.Size(328, 90);
            this.grpMode.TabIndex = 1;
            this.grpMode.TabStop = false;
            this.grpMode.Text = "Insert mode";
            // 
            // pnlModeInsert
            // 
            this.pnlModeInsert.Controls.Add(this.rbtModeInsertEnd);
            this.pnlModeInsert.Controls.Add(this.rbtModeInsertCursor);
            this.pnlModeInsert.Location = new System.Drawing.Point(31, 37);
            this.pnlModeInsert.Name = "pnlModeInsert";
            this.pnlModeInsert.Size = new System.Drawing.Size(279, 24);
            this.pnlModeInsert.TabIndex = 2;
            // 
            // rbtModeInsertEnd
            // 
            this.rbtModeInsertEnd.AutoSize = true;
            this.rbtModeInsertEnd.Location = new System.Drawing.Point(114, 4);
            this.rbtModeInsertEnd.Name = "rbtModeInsertEnd";
            this.rbtModeInsertEnd.Size = new System.Drawing.Size(84, 17);
            this.rbtModeInsertEnd.TabIndex = 2;
            this.rbtModeInsertEnd.Text = "At end of file";
            this.rbtModeInsertEnd.UseVisualStyleBackColor = true;
            // 
            // rbtModeInsertCursor
            // 
            this.rbtModeInsertCursor.AutoSize = true;
            this.rbtModeInsertCursor.Checked = true;
            this.rbtModeInsertCursor.Location = new System.Drawing.Point(2, 4);
            this.rbtModeInsertCursor.Name = "rbtModeInsertCursor";
            this.rbtModeInsertCursor.Size = new System.Drawing.Size(106, 17);
            this.rbtModeInsertCursor.TabIndex = 1;
            this.rbtModeInsertCursor.TabStop = true;
            this.rbtModeInsertCursor.Text = "At cursor position";
            this.rbtModeInsertCursor.UseVisualStyleBackColor = true;
            // 
            // rbtModeOverwrite
            // 
            this.rbtModeOverwrite.AutoSize = true;
            this.rbtModeOverwrite.Location = new System.Drawing.Point(15, 65);
            this.rbtModeOverwrite.Name = "rbtModeOverwrite";
            this.rbtModeOverwrite.Size = new System.Drawing.Size(298, 17);
            this.rbtModeOverwrite.TabIndex = 1;
            this.rbtModeOverwrite.TabStop = true;
            this.rbtModeOverwrite.Text = "Overwrite mode : overwrite bytes and append if necessary";
            this.rbtModeOverwrite.UseVisualStyleBackColor = true;
            // 
            // rbtModeInsert
            // 
            this.rbtModeInsert.AutoSize = true;
            this.rbtModeInsert.Checked = true;
            this.rbtModeInsert.Location = new System.Drawing.Point(15, 19);
            this.rbtModeInsert.Name = "rbtModeInsert";
            this.rbtModeInsert.Size = new System.Drawing.Size(303, 17);
            this.rbtModeInsert.TabIndex = 0;
            this.rbtModeInsert.TabStop = true;
            this.rbtModeInsert.Text = "Insert mode : insert required number of bytes before pasting";
            this.rbtModeInsert.UseVisualStyleBackColor = true;
            this.rbtModeInsert.CheckedChanged += new System.EventHandler(this.rbtModeInsert_CheckedChanged);
            // 
            // grpPorts
            // 
            this.grpPorts.Controls.Add(this.rbtPortsAll);
            this.grpPorts.Controls.Add(this.rbtPorts2);
            this.grpPorts.Controls.Add(this.rbtPorts1);
            this.grpPorts.Location = new System.Drawing.Point(346, 47);
            this.grpPorts.Name = "grpPorts";
            this.grpPorts.Size = new System.Drawing.Size(135, 90);
            this.grpPorts.TabIndex = 2;
            this.grpPorts.TabStop = false;
            this.grpPorts.Text = "Ports";
            // 
            // rbtPortsAll
            // 
            this.rbtPortsAll.AutoSize = true;
            this.rbtPortsAll.Checked = true;
            this.rbtPortsAll.Location = new System.Drawing.Point(15, 65);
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
            this.rbtPorts2.Location = new System.Drawing.Point(15, 42);
            this.rbtPorts2.Name = "rbtPorts2";
            this.rbtPorts2.Size = new System.Drawing.Size(75, 17);
            this.rbtPorts2.TabIndex = 3;
            this.rbtPorts2.Text = "Port 2 only";
            this.rbtPorts2.UseVisualStyleBackColor = true;
            // 
            // rbtPorts1
            // 
            this.rbtPorts1.AutoSize = true;
            this.rbtPorts1.Location = new System.Drawing.Point(15, 19);
            this.rbtPorts1.Name = "rbtPorts1";
            this.rbtPorts1.Size = new System.Drawing.Size(75, 17);
            this.rbtPorts1.TabIndex = 2;
            this.rbtPorts1.Text = "Port 1 only";
            this.rbtPorts1.UseVisualStyleBackColor = true;
            // 
            // grpTimestamps
            // 
            this.grpTimestamps.Controls.Add(this.chkTimestampsOverwriteCorrectInserted);
            this.grpTimestamps.Controls.Add(this.rbtTimestampsOverwrite);
            this.grpTimestamps.Controls.Add(this.rbtTimestampsPreserve);
            this.grpTimestamps.Location = new System.Drawing.Point(15, 143);
            this.grpTimestamps.Name = "grpTimestamps";
            this.grpTimestamps.Size = new System.Drawing.Size(466, 117);
            this.grpTimestamps.TabIndex = 3;
            this.grpTimestamps.TabStop = false;
            this.grpTimestamps.Text = "Timestamps";
            // 
            // chkTimestampsOverwriteCorrectInserted
            // 
            this.chkTimestampsOverwriteCorrectInserted.AutoSize = true;
            this.chkTimestampsOverwriteCorrectInserted.Checked = true;
            this.chkTimestampsOverwriteCorrectInserted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTimestampsOverwriteCorrectInserted.Location = new System.Drawing.Point(31, 65);
            this.chkTimestampsOverwriteCorrectInserted.Name = "chkTimestampsOverwriteCorrectInserted";
            this.chkTimestampsOverwriteCorrectInserted.Size = new System.Drawing.Size(302, 17);
            this.chkTimestampsOverwriteCorrectInserted.TabIndex = 3;
            this.chkTimestampsOverwriteCorrectInserted.Text = "Correct inserted timestamps according to the insert position";
            this.chkTimestampsOverwriteCorrectInserted.UseVisualStyleBackColor = true;
            // 
            // rbtTimestampsOverwrite
            // 
            this.rbtTimestampsOverwrite.AutoSize = true;
            this.rbtTimestampsOverwrite.Checked = true;
            this.rbtTimestampsOverwrite.Location = new System.Drawing.Point(12, 42);
            this.rbtTimestampsOverwrite.Name = "rbtTimestampsOverwrite";
            this.rbtTimestampsOverwrite.Size = new System.Drawing.Size(326, 17);
            this.rbtTimestampsOverwrite.TabIndex = 2;
            this.rbtTimestampsOverwrite.TabStop = true;
            this.rbtTimestampsOverwrite.Text = "Overwrite timestamps : timestamps from pasted data will be used";
            this.rbtTimestampsOverwrite.UseVisualStyleBackColor = true;
            this.rbtTimestampsOverwrite.CheckedChanged += new System.EventHandler(this.rbtTimestampsOverwrite_CheckedChanged);
            // 
            // rbtTimestampsPreserve
            // 
            this.rbtTimestampsPreserve.AutoSize = true;
            this.rbtTimestampsPreserve.Enabled = false;
            this.rbtTimestampsPreserve.Location = new System.Drawing.Point(12, 19);
            this.rbtTimestampsPreserve.Name = "rbtTimestampsPreserve";
            this.rbtTimestampsPreserve.Size = new System.Drawing.Size(288, 17);
            this.rbtTimestampsPreserve.TabIndex = 1;
            this.rbtTimestampsPreserve.Text = "Preserve timestamps : timestamps will not be overwritten";
            this.rbtTimestampsPreserve.UseVisualStyleBackColor = true;
            // 
            // chkTimestampsOverwriteCorrectAfter
            // 
            this.chkTimestampsOverwriteCorrectAfter.AutoSize = true;
            this.chkTimestampsOverwriteCorrectAfter.Checked = true;
            this.chkTimestampsOverwriteCorrectAfter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTimestampsOverwriteCorrectAfter.Location = new System.Drawing.Point(46, 231);
            this.chkTimestampsOverwriteCorrectAfter.Name = "chkTimestampsOverwriteCorrectAfter";
            this.chkTimestampsOverwriteCorrectAfter.Size = new System.Drawing.Size(232, 17);
            this.chkTimestampsOverwriteCorrectAfter.TabIndex = 4;
            this.chkTimestampsOverwriteCorrectAfter.Text = "Correct timestamps for bytes that come after";
            this.chkTimestampsOverwriteCorrectAfter.UseVisualStyleBackColor = true;
            // 
            // btnPaste
            // 
            this.btnPaste.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPaste.Location = new System.Drawing.Point(325, 266);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(75, 23);
            this.btnPaste.TabIndex = 10;
            this.btnPaste.Text = "&Paste";
            this.btnPaste.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(406, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PasteSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 294);
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkTimestampsOverwriteCorrectAfter);
            this.Controls.Add(this.grpTimestamps);
            this.Controls.Add(this.grpPorts);
            this.Controls.Add(this.grpMode);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasteSelectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paste selection";
            this.grpMode.ResumeLayout(false);
            this.grpMode.PerformLayout();
            this.pnlModeInsert.ResumeLayout(false);
            this.pnlModeInsert.PerformLayout();
            this.grpPorts.ResumeLayout(false);
            this.grpPorts.PerformLayout();
            this.grpTimestamps.ResumeLayout(false);
            this.grpTimestamps.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox grpMode;
        private System.Windows.Forms.GroupBox grpPorts;
        public System.Windows.Forms.RadioButton rbtPortsAll;
        public System.Windows.Forms.RadioButton rbtPorts2;
        public System.Windows.Forms.RadioButton rbtPorts1;
        private System.Windows.Forms.GroupBox grpTimestamps;
        private System.Windows.Forms.Button btnPaste;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.RadioButton rbtModeInsert;
        public System.Windows.Forms.RadioButton rbtModeOverwrite;
        public System.Windows.Forms.RadioButton rbtTimestampsPreserve;
        public System.Windows.Forms.RadioButton rbtTimestampsOverwrite;
        public System.Windows.Forms.CheckBox chkTimestampsOverwriteCorrectInserted;
        public System.Windows.Forms.CheckBox chkTimestampsOverwriteCorrectAfter;
        private System.Windows.Forms.Panel pnlModeInsert;
        public System.Windows.Forms.RadioButton rbtModeInsertEnd;
        public System.Windows.Forms.RadioButton rbtModeInsertCursor;
    }
}
