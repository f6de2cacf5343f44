/*
 * Opens the capture window on a generated capture file and exercises its file menu, capture and
 * playback buttons, port settings and help menu through their handlers. Serial traffic goes
 * through the peers that SerialTests.Peer opens for the ports selected as /dev/ttyS90 and
 * /dev/ttyS91, and the capture timer is ticked by hand through its handler. Settings written when
 * one window closes are read by a second window opened with keepSettings set. Playback is awaited
 * by pumping window messages until the button text changes back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Evraro.Registration;
using Xunit;

namespace CalnoMex.Tests
{
    /// <summary>
    /// The file menu, the capture buttons, the port settings and help.
    /// </summary>
    public class WindowTests
    {
        [Fact]
        public void OpenAndSaveAsSwitchTheWindowsFile()
        {
            string file = Ui.CaptureFile("0 41 61", "10 42 62");
            string other = Ui.CaptureFile("0 55 66");
            string copy = Ui.NewPath(".txt");
            Ui.WithWindow(file, form =>
            {
                DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
                grid[1, 0].Value = "7E";
                Ui.AnswerFile(copy);
                // Save As writes the current records, including the unsaved 7E edit, and makes the
                // copy the window's file, whose name then appears in the title with the
                // UNREGISTERED suffix.
                Ui.Click(form, "mnuFileSaveAs_Click");
                Assert.Equal(new[] { "000000000 | 7E | 61", "000000010 | 42 | 62" }, Ui.Records(copy));
                Assert.Equal("Evraro Comcap 2 - " + Path.GetFileName(copy) + " - UNREGISTERED", form.Text);

                // Later edits go to the copy only.
                grid[2, 0].Value = "7F";
                // Port-1 byte 1 sits in column 2; the change reaches the copy's second record
                // while the first file keeps 42.
                Assert.Equal("000000010 | 7F | 62", Ui.Records(copy)[1]);
                Assert.Equal("000000010 | 42 | 62", Ui.Records(file)[1]);

                Ui.AnswerFile(other);
                // Open replaces the records: the single record 55 66 shows in row 0, and the grid
                // has 2 rows.
                Ui.Click(form, "mnuFileOpen_Click");
                Assert.Equal("Evraro Comcap 2 - " + Path.GetFileName(other) + " - UNREGISTERED", form.Text);
                Assert.Equal("55", grid[1, 0].Value);
                Assert.Equal(2, grid.RowCount);
            });
        }

        [Fact]
        public void CaptureButtonStartsAndStopsAndExitWaitsForIt()
        {
            // An empty capture file, so captured bytes start at byte 0.
            Ui.WithWindow(Ui.CaptureFile(), form =>
            {
                Ui.Get<ComboBox>(form, "cboCom1").SelectedItem = "/dev/ttyS90";
                Ui.Get<ComboBox>(form, "cboCom2").SelectedItem = "/dev/ttyS91";
                Button capture = Ui.Get<Button>(form, "btnCapture");
                capture.PerformClick();
                // While capturing, the button reads Stop capture and the File menu is disabled.
                Assert.Equal("Stop capture", capture.Text);
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "mnuFile").Enabled);

                var refused = Ui.AnswerMessage();
                // Exit during a capture shows a message and leaves the window open.
                Ui.Click(form, "mnuFileExit_Click");
                Assert.True(refused.Value);
                Assert.True(form.Visible);

                // A byte that lands in the last row holding bytes repaints that row.
                SerialCaptureDevice device = Ui.Get<SerialCaptureDevice>(form, "m_CaptureDevice");
                DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
                // Anything already waiting on port 1 is dropped, so only the two bytes written
                // below are captured.
                Ui.Get<SerialPort>(device, "m_Port1").DiscardInBuffer();
                List<Rectangle> repainted = new List<Rectangle>();
                using (FileStream peer1 = SerialTests.Peer(90))
                {
                    // The first tick holds a byte that has no counterpart, the second writes it.
                    Action<byte> receive = b => { SerialTests.Receive(device, peer1, 1, b); Ui.Click(form, "tmrCapture_Tick"); Ui.Click(form, "tmrCapture_Tick"); };
                    receive(0x41);
                    // The handler is attached after the first byte, so only invalidations from the
                    // second byte's ticks are collected.
                    grid.Invalidated += (s, e) => repainted.Add(e.InvalidRect);
                    receive(0x42);
                }
                // Checked before stopping, so repaints from the stop click cannot count; the
                // second byte lands in row 0, the last row holding bytes.
                bool rowRepainted = repainted.Any(r => r.IntersectsWith(grid.GetRowDisplayRectangle(0, false)));

                capture.PerformClick();
                Assert.Equal("Start capture", capture.Text);
                // 41 took byte 0 and 42 byte 1, shown in port-1 hex column 2.
                Assert.Equal("42", grid[2, 0].Value);
                Assert.True(rowRepainted);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "mnuFile").Enabled);
            });
        }

        /// <summary>
        /// Pumps window messages until done holds or five seconds pass, then asserts done, so a
        /// timeout fails the test.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            DateTime limit = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < limit) Application.DoEvents();
            Assert.True(done());
        }

        [Fact]
        public void PlaybackFromTheWindowReportsCompletionAndCanBeStopped()
        {
            // Timestamps 0, 10 and 60000: the first two bytes go out at once, the third a minute
            // later.
            Ui.WithWindow(Ui.CaptureFile("0 41 61", "10 42 62", "60000 43 63"), form =>
            {
                Ui.Get<ComboBox>(form, "cboCom1").SelectedItem = "/dev/ttyS90";
                Ui.Get<ComboBox>(form, "cboCom2").SelectedItem = "/dev/ttyS91";
                Button playback = Ui.Get<Button>(form, "btnPlayback");
                ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(form, "statusOperation");
                using (FileStream peer1 = SerialTests.Peer(90))
                using (FileStream peer2 = SerialTests.Peer(91))
                {
                    Ui.Select(form, 0, 1, true);
                    // Playback sends only the selected bytes: 41 42 on port 1 and 61 62 on port 2.
                    Ui.Click(form, "btnPlayback_Click");
                    // The button text returns to Playback selected when the run ends.
                    WaitFor(() => playback.Text == "Playback selected");
                    Assert.Equal("Playback completed successfully!", status.Text);
                    Assert.Equal(new byte[] { 0x41, 0x42 }, SerialTests.ReadPeer(peer1, 2));
                    Assert.Equal(new byte[] { 0x61, 0x62 }, SerialTests.ReadPeer(peer2, 2));

                    // The last byte is due a minute later: stopped before it goes out.
                    Ui.Select(form, 0, 2, true);
                    Ui.Click(form, "btnPlayback_Click");
                    // The button reads Stop playback while the run waits for the third byte, and
                    // the first two have already reached port 1.
                    Assert.Equal("Stop playback", playback.Text);
                    Assert.Equal(new byte[] { 0x41, 0x42 }, SerialTests.ReadPeer(peer1, 2));
                    // A second click cancels, restores the button and reports the cancel in the
                    // status.
                    Ui.Click(form, "btnPlayback_Click");
                    Assert.Equal("Playback selected", playback.Text);
                    Assert.Equal("Playback has been cancelled!", status.Text);
                    Assert.Equal(new byte[] { 0x61, 0x62 }, SerialTests.ReadPeer(peer2, 2));
                }
            });
        }

        [Fact]
        public void PortSettingsAreSavedOnCloseAndReadOnTheNextStart()
        {
            string file = Ui.CaptureFile("0 41 61");
            Ui.WithWindow(file, form =>
            {
                // Swapped ports, another baud rate, port 2 off, respect-timestamps toggled and 8
                // bytes per line, all to be read back after closing.
                Ui.Get<ComboBox>(form, "cboCom1").SelectedItem = "/dev/ttyS91";
                Ui.Get<ComboBox>(form, "cboCom2").SelectedItem = "/dev/ttyS90";
                Ui.Get<ComboBox>(form, "cboBaudrate1").SelectedItem = "19200";
                Ui.Get<CheckBox>(form, "chkEnable2").Checked = false;
                Ui.Get<ToolStripMenuItem>(form, "mnuPlaybackRespectTimestamps").PerformClick();
                Ui.Click(form, "mnuView8char_Click");
            });
            // Reload rereads the stored settings, showing Baudrate1 was saved when the first
            // window closed.
            Ui.Settings.Reload();
            Assert.Equal("19200", Ui.Settings["Baudrate1"]);

            Ui.WithWindow(file, form =>
            {
                Assert.Equal("/dev/ttyS91", Ui.Get<ComboBox>(form, "cboCom1").SelectedItem);
                Assert.Equal("/dev/ttyS90", Ui.Get<ComboBox>(form, "cboCom2").SelectedItem);
                Assert.False(Ui.Get<CheckBox>(form, "chkEnable2").Checked);
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "mnuPlaybackRespectTimestamps").Checked);
                // 19 columns is 2*8+3, the 8 bytes per line chosen in the first window.
                Assert.Equal(19, Ui.Get<DataGridView>(form, "gridData").ColumnCount);

                // With neither port enabled there is nothing to capture from or play back to.
                Button capture = Ui.Get<Button>(form, "btnCapture");
                Button playback = Ui.Get<Button>(form, "btnPlayback");
                Ui.Get<CheckBox>(form, "chkEnable1").Checked = false;
                Assert.False(capture.Enabled);
                Assert.False(playback.Enabled);
                Ui.Get<CheckBox>(form, "chkEnable1").Checked = true;
                Assert.True(capture.Enabled);
                // Playback is enabled only as far as RegistrationLocal.IsValid allows, so the test
                // expects whatever it returns.
                Assert.Equal(RegistrationLocal.IsValid(), playback.Enabled);
            }, keepSettings: true);
        }

        [Fact]
        public void HelpShowsAboutAndTheLocalTutorials()
        {
            Ui.WithWindow(Ui.CaptureFile(), form =>
            {
                string[] about = null;
                // Collects the text of every control of the About dialog when it is shown.
                Ui.Answer<AboutForm>(dlg => about = dlg.Controls.Cast<Control>().Select(c => c.Text).ToArray());
                Ui.Click(form, "mnuAdvertisingAbout_Click");
                // The product name, the version and the maker appear among those texts.
                Assert.Contains("Evraro Comcap 2", about);
                Assert.Contains("Version 2.0.0", about);
                Assert.Contains("Evraro Micro inc.", about);

                Assert.True(Ui.Get<ToolStripMenuItem>(form, "mnuAdvertisingTutorialsLocal").Enabled);
                Ui.Click(form, "mnuAdvertisingTutorialsLocal_Click");
                // Opening the local tutorials keeps the browser window in m_TutorialWindow, and
                // closing it clears that field.
                RegistrationBrowserForm tutorials = Ui.Get<RegistrationBrowserForm>(form, "m_TutorialWindow");
                Assert.True(tutorials.Visible);
                tutorials.Close();
                Assert.Null(Ui.Get<RegistrationBrowserForm>(form, "m_TutorialWindow"));
            });
        }
    }
}
