using System.IO;
using System.Linq;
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
                Assert.Equal("AB.", grid[17, 0].Value);
                Assert.Equal("abc", grid[34, 0].Value);
            });
        }

        [Fact]
        public void RegistrationRefusesATypedKeyAndStoresNothing()
        {
            string before = RegistrationLocal.ProductKey;
            Form messageBox = null;
            Ui.Answer<RegistrationForm>(dlg =>
            {
                Assert.Equal(RegistrationLocal.ProductID, dlg.txtProductID.Text);
                dlg.txtKey.Text = "1234-5678-9ABC-DEF0";
                Timer t = new Timer { Interval = 50 };
                t.Tick += (s, e) =>
                {
                    messageBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                    if (messageBox == null) return;
                    t.Stop();
                    messageBox.Close();
                };
                t.Start();
                dlg.btnOK.PerformClick();
                Assert.NotNull(messageBox);
                Assert.Equal(DialogResult.None, dlg.DialogResult);
            }, DialogResult.Cancel);
            RegistrationLocal.ShowRegistrationDialog();
            Assert.Equal(before, RegistrationLocal.ProductKey);
            Assert.False(RegistrationLocal.IsValid());
        }
    }
}
