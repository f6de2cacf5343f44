/*
 * Collects paste options for inserting captured bytes; callers read the public radio buttons and
 * check boxes after Paste closes it with OK. Handlers keep the choices consistent: the correction
 * boxes follow the timestamp-overwrite choice.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CalnoMex
{
    public partial class PasteSelectionForm : Form
    {
        public PasteSelectionForm(int bytes, string file)
        {
            InitializeComponent();
            lblTitle.Text = "You are inserting " + bytes + " bytes from capture file '" + file + "'";
        }

        private void rbtTimestampsOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            chkTimestampsOverwriteCorrectInserted.Enabled = rbtTimestampsOverwrite.Checked;
            chkTimestampsOverwriteCorrectAfter.Enabled = rbtTimestampsOverwrite.Checked;
        }

        private void rbtModeInsert_CheckedChanged(object sender, EventArgs e)
        {
            // Insert mode allows only overwritten timestamps, so that option is selected before
            // the preserve option is disabled.
            if (rbtModeInsert.Checked)
                rbtTimestampsOverwrite.Checked = true;
            rbtTimestampsPreserve.Enabled = !rbtModeInsert.Checked;
            rbtModeInsertCursor.Enabled = rbtModeInsert.Checked;
            rbtModeInsertEnd.Enabled = rbtModeInsert.Checked;
        }
    }
}
