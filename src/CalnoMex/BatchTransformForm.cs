using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoMex
{
    /// <summary>
    /// Apply closes with DialogResult.OK and Cancel with DialogResult.Cancel; the choices stay
    /// readable in the public controls.
    /// </summary>
    public class BatchTransformForm : Form
    {
        private IContainer components;
        private GroupBox grpSequence;
        private Label lblSequence;
        private GroupBox grpTimestamps;
        private Label lblOffsetMs;
        private Label lblIntervalMs;
        private Button btnCancel;
        private Button btnApply;
        public CheckBox chkSequence;
        public TextBox txtSequence;
        public RadioButton rbtPorts1;
        public RadioButton rbtPorts2;
        public RadioButton rbtPortsAll;
        public CheckBox chkTimestampsOffset;
        public NumericUpDown updTimestampsOffset;
        public CheckBox chkTimestampsInterval;
        public NumericUpDown updTimestampsInterval;

        public BatchTransformForm()
        {
            this.InitializeComponent();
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
            this.grpSequence = new GroupBox();
            this.chkSequence = new CheckBox();
            this.txtSequence = new TextBox();
            this.lblSequence = new Label();
            this.rbtPorts1 = new RadioButton();
            this.rbtPorts2 = new RadioButton();
            this.rbtPortsAll = new RadioButton();
            this.grpTimestamps = new GroupBox();
            this.chkTimestampsOffset = new CheckBox();
            this.updTimestampsOffset = new NumericUpDown();
            this.lblOffsetMs = new Label();
            this.chkTimestampsInterval = new CheckBox();
            this.updTimestampsInterval = new NumericUpDown();
            this.lblIntervalMs = new Label();
            this.btnCancel = new Button();
            this.btnApply = new Button();
            this.grpSequence.SuspendLayout();
            this.grpTimestamps.SuspendLayout();
            ((ISupportInitialize) (this.updTimestampsOffset)).BeginInit();
            ((ISupportInitialize) (this.updTimestampsInterval)).BeginInit();
            this.SuspendLayout();
            this.grpSequence.Controls.Add(this.chkSequence);
            this.grpSequence.Controls.Add(this.txtSequence);
            this.grpSequence.Controls.Add(this.lblSequence);
            this.grpSequence.Controls.Add(this.rbtPorts1);
            this.grpSequence.Controls.Add(this.rbtPorts2);
            this.grpSequence.Controls.Add(this.rbtPortsAll);
            this.grpSequence.Location = new Point(12, 12);
            this.grpSequence.Name = "grpSequence";
            this.grpSequence.Size = new Size(343, 105);
            this.grpSequence.TabIndex = 0;
            this.grpSequence.TabStop = false;
            this.grpSequence.Text = "Bytes";
            this.chkSequence.AutoSize = true;
            this.chkSequence.Location = new Point(17, 22);
            this.chkSequence.Name = "chkSequence";
            this.chkSequence.Size = new Size(150, 17);
            this.chkSequence.TabIndex = 0;
            this.chkSequence.Text = "Fill with the hex sequence :";
            this.chkSequence.UseVisualStyleBackColor = true;
            this.txtSequence.Location = new Point(180, 20);
            this.txtSequence.Name = "txtSequence";
            this.txtSequence.Size = new Size(150, 20);
            this.txtSequence.TabIndex = 1;
            this.lblSequence.AutoSize = true;
            this.lblSequence.Location = new Point(17, 47);
            this.lblSequence.Name = "lblSequence";
            this.lblSequence.Size = new Size(300, 13);
            this.lblSequence.TabIndex = 2;
            this.lblSequence.Text = "(hex such as 0A0B0C, or 'text; repeated across the selection)";
            this.rbtPorts1.AutoSize = true;
            this.rbtPorts1.Location = new Point(17, 72);
            this.rbtPorts1.Name = "rbtPorts1";
            this.rbtPorts1.Size = new Size(56, 17);
            this.rbtPorts1.TabIndex = 3;
            this.rbtPorts1.Text = "Port 1";
            this.rbtPorts1.UseVisualStyleBackColor = true;
            this.rbtPorts2.AutoSize = true;
            this.rbtPorts2.Location = new Point(100, 72);
            this.rbtPorts2.Name = "rbtPorts2";
            this.rbtPorts2.Size = new Size(56, 17);
            this.rbtPorts2.TabIndex = 4;
            this.rbtPorts2.Text = "Port 2";
            this.rbtPorts2.UseVisualStyleBackColor = true;
            this.rbtPortsAll.AutoSize = true;
            this.rbtPortsAll.Checked = true;
            this.rbtPortsAll.Location = new Point(183, 72);
            this.rbtPortsAll.Name = "rbtPortsAll";
            this.rbtPortsAll.Size = new Size(75, 17);
            this.rbtPortsAll.TabIndex = 5;
            this.rbtPortsAll.TabStop = true;
            this.rbtPortsAll.Text = "Both ports";
            this.rbtPortsAll.UseVisualStyleBackColor = true;
            this.grpTimestamps.Controls.Add(this.chkTimestampsOffset);
            this.grpTimestamps.Controls.Add(this.updTimestampsOffset);
            this.grpTimestamps.Controls.Add(this.lblOffsetMs);
            this.grpTimestamps.Controls.Add(this.chkTimestampsInterval);
            this.grpTimestamps.Controls.Add(this.updTimestampsInterval);
            this.grpTimestamps.Controls.Add(this.lblIntervalMs);
            this.grpTimestamps.Location = new Point(12, 123);
            this.grpTimestamps.Name = "grpTimestamps";
            this.grpTimestamps.Size = new Size(343, 80);
            this.grpTimestamps.TabIndex = 1;
            this.grpTimestamps.TabStop = false;
            this.grpTimestamps.Text = "Timestamps";
            this.chkTimestampsOffset.AutoSize = true;
            this.chkTimestampsOffset.Location = new Point(17, 22);
            this.chkTimestampsOffset.Name = "chkTimestampsOffset";
            this.chkTimestampsOffset.Size = new Size(130, 17);
            this.chkTimestampsOffset.TabIndex = 0;
            this.chkTimestampsOffset.Text = "Add an offset of :";
            this.chkTimestampsOffset.UseVisualStyleBackColor = true;
            this.updTimestampsOffset.Location = new Point(180, 20);
            this.updTimestampsOffset.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.updTimestampsOffset.Name = "updTimestampsOffset";
            this.updTimestampsOffset.Size = new Size(88, 20);
            this.updTimestampsOffset.TabIndex = 1;
            this.lblOffsetMs.AutoSize = true;
            this.lblOffsetMs.Location = new Point(274, 22);
            this.lblOffsetMs.Name = "lblOffsetMs";
            this.lblOffsetMs.Size = new Size(63, 13);
            this.lblOffsetMs.TabIndex = 2;
            this.lblOffsetMs.Text = "milliseconds";
            this.chkTimestampsInterval.AutoSize = true;
            this.chkTimestampsInterval.Location = new Point(17, 48);
            this.chkTimestampsInterval.Name = "chkTimestampsInterval";
            this.chkTimestampsInterval.Size = new Size(150, 17);
            this.chkTimestampsInterval.TabIndex = 3;
            this.chkTimestampsInterval.Text = "Add a growing interval of :";
            this.chkTimestampsInterval.UseVisualStyleBackColor = true;
            this.updTimestampsInterval.Location = new Point(180, 46);
            this.updTimestampsInterval.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.updTimestampsInterval.Name = "updTimestampsInterval";
            this.updTimestampsInterval.Size = new Size(88, 20);
            this.updTimestampsInterval.TabIndex = 4;
            this.lblIntervalMs.AutoSize = true;
            this.lblIntervalMs.Location = new Point(274, 48);
            this.lblIntervalMs.Name = "lblIntervalMs";
            this.lblIntervalMs.Size = new Size(63, 13);
            this.lblIntervalMs.TabIndex = 5;
            this.lblIntervalMs.Text = "milliseconds";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(280, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnApply.DialogResult = DialogResult.OK;
            this.btnApply.Location = new Point(199, 212);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(367, 247);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpTimestamps);
            this.Controls.Add(this.grpSequence);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchTransformForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Batch transform";
            this.grpSequence.ResumeLayout(false);
            this.grpSequence.PerformLayout();
            this.grpTimestamps.ResumeLayout(false);
            this.grpTimestamps.PerformLayout();
            ((ISupportInitialize) (this.updTimestampsOffset)).EndInit();
            ((ISupportInitialize) (this.updTimestampsInterval)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
