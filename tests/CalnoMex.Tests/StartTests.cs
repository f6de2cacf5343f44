/*
 * Starts the capture window on a three-record file and checks its title and grid cells, then runs
 * the registration dialog with a typed key and checks that the key is refused and the stored key
 * is unchanged.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Evraro.Registration;
using Xunit;

namespace CalnoMex.Tests
{
    public class StartTests
    {
        [Fact]
        public void LaunchShowsTheCaptureFileInTheGrid()
        {
            string file = Ui.CaptureFile("0 41 61", "10 42 62", "20 0A 63");
            Ui.WithWindow(file, form =>
            {
                DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
                Assert.Equal("Evraro Comcap 2 - " + Path.GetFileName(file) + " - UNREGISTERED", form.Text);
                Assert.Equal(2, grid.RowCount);
                Assert.Equal("000000000", grid[0, 0].Value);
                Assert.Equal("0A", grid[3, 0].Value);
                // Column 17 holds port 1's characters, with 0A shown as a dot; column 34 holds
                // port 2's.
                Assert.Equal("AB.", grid[17, 0].Value);
                Assert.Equal("abc", grid[34, 0].Value);
            });
        }

        [Fact]
        public void RegistrationRefusesATypedKeyAndStoresNothing()
        {
            string before = RegistrationLocal.ProductKey;
            StrongBox<bool> refused = null;
            // The message answer is armed inside the dialog answer, before OK is clicked. Because
            // OK leaves the dialog open, it is then closed with Cancel.
            Ui.Answer<RegistrationForm>(dlg =>
            {
                Assert.Equal(RegistrationLocal.ProductID, dlg.txtProductID.Text);
                dlg.txtKey.Text = "1234-5678-9ABC-DEF0";
                refused = Ui.AnswerMessage();
                dlg.btnOK.PerformClick();
                Assert.Equal(DialogResult.None, dlg.DialogResult);
            }, DialogResult.Cancel);
            RegistrationLocal.ShowRegistrationDialog();
            // Failures inside the dialog answer are stored by Ui, and Check throws them here.
            Ui.Check();
            Assert.Equal(before, RegistrationLocal.ProductKey);
            Assert.True(refused.Value);
            Assert.False(RegistrationLocal.IsValid());
        }
    }
}
