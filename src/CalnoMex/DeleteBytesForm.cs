using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoMex
{
    /// <summary>
    /// Delete closes with DialogResult.OK and Cancel with DialogResult.Cancel; the choice stays
    /// readable in the public check box.
    /// </summary>
    public class DeleteBytesForm : Form
    {
        private IContainer components;
        private Label lblDelete;
        private Button btnCancel;
        private Button btnDelete;
        public CheckBox chkDeleteCorrectTimestamps;

        public DeleteBytesForm()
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
            this.lblDelete = new Label();
            this.chkDeleteCorrectTimestamps = new CheckBox();
            this.btnCancel = new Button();
            this.btnDelete = new Button();
            this.SuspendLayout();
            this.lblDelete.Location = new Point(12, 12);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new Size(343, 17);
            this.lblDelete.TabIndex = 0;
            this.lblDelete.Text = "The selected bytes will be deleted from the capture file.";
            this.chkDeleteCorrectTimestamps.AutoSize = true;
            this.chkDeleteCorrectTimestamps.Location = new Point(15, 38);
            this.chkDeleteCorrectTimestamps.Name = "chkDeleteCorrectTimestamps";
            this.chkDeleteCorrectTimestamps.Size = new Size(300, 17);
            this.chkDeleteCorrectTimestamps.TabIndex = 1;
            this.chkDeleteCorrectTimestamps.Text = "Correct timestamps for bytes that come after (close the gap)";
            this.chkDeleteCorrectTimestamps.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(280, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnDelete.DialogResult = DialogResult.OK;
            this.btnDelete.Location = new Point(199, 70);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(367, 105);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkDeleteCorrectTimestamps);
            this.Controls.Add(this.lblDelete);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteBytesForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Delete bytes";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
