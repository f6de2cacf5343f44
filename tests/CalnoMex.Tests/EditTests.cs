/*
 * Exercises the capture window's edit commands on a ten-record file by calling its menu handlers
 * and grid event handler directly. Before each call the test arms the answers to the dialogs it
 * opens, since each dialog blocks until it is closed. Each test then reads the capture file back
 * and compares records, so the expected values trace how timestamps are shifted, kept or closed
 * up. Clipboard pastes name the same file, so a paste reads the bytes as earlier steps left them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalnoMex.Tests
{
    /// <summary>
    /// Selection, copy and paste, delete, insert, batch transform and export, behind the licence
    /// check: the window's handlers are called as the menu does.
    /// </summary>
    public class EditTests
    {
        // Ten records: byte i at 10 * i ms, 41+i on port 1, 61+i on port 2.
        static string Ten()
        {
            // For i = 3 this gives "30 44 64".
            return Ui.CaptureFile(Enumerable.Range(0, 10).Select(i => (i * 10) + " " + (0x41 + i).ToString("X2") + " " + (0x61 + i).ToString("X2")).ToArray());
        }

        static string R(int timestamp, string hex1, string hex2)
        {
            // Same layout as a record written by Ui.CaptureFile: R(70, "48", "68") is "000000070 |
            // 48 | 68".
            return timestamp.ToString().PadLeft(9, '0') + " | " + hex1 + " | " + hex2;
        }

        static string[] Tail(string file, int from)
        {
            return Ui.Records(file).Skip(from).ToArray();
        }

        [Fact]
        public void SelectionFollowsTheAnchorCellsPort()
        {
            Ui.WithWindow(Ten(), form =>
            {
                Ui.Click(form, "mnuEditSelectAll_Click");
                // Select all covers indexes 0 to 9; clearing sets both ends to -1.
                Assert.Equal(0, Ui.Get<int>(form, "m_SelectionStart"));
                Assert.Equal(9, Ui.Get<int>(form, "m_SelectionEnd"));
                Ui.Click(form, "mnuEditClearSelection_Click");
                Assert.Equal(-1, Ui.Get<int>(form, "m_SelectionStart"));
                Assert.Equal(-1, Ui.Get<int>(form, "m_SelectionEnd"));

                // Dragged backwards on port 2: start and end come out in order.
                Ui.Select(form, 6, 3, false);
                Assert.Equal(3, Ui.Get<int>(form, "m_SelectionStart"));
                Assert.Equal(6, Ui.Get<int>(form, "m_SelectionEnd"));
                Assert.False(Ui.Get<bool>(form, "m_SelectionPort1"));

                // Cells of the other port are ignored while selecting.
                Ui.Cursor(form, 2, true);
                // As in Ui.Select, the mode is switched on with the cursor already on the anchor
                // cell, here port 1 byte 2.
                Ui.Get<ToolStripMenuItem>(form, "mnuEditSelectionMode").Checked = true;
                GridHelper helper = Ui.Get<GridHelper>(form, "m_Helper");
                // The port 2 cell of byte 5 leaves the end at -1.
                Ui.Call(form, "gridData_CellMouseEnter", form, new DataGridViewCellEventArgs(helper.GetCol(5, false), 0));
                Assert.Equal(-1, Ui.Get<int>(form, "m_SelectionEnd"));
                Ui.Call(form, "gridData_CellMouseEnter", form, new DataGridViewCellEventArgs(helper.GetCol(4, true), 0));
                Ui.Get<ToolStripMenuItem>(form, "mnuEditSelectionMode").Checked = false;
                Assert.Equal(2, Ui.Get<int>(form, "m_SelectionStart"));
                Assert.Equal(4, Ui.Get<int>(form, "m_SelectionEnd"));
                Assert.True(Ui.Get<bool>(form, "m_SelectionPort1"));

                // Selection mode needs a hex cell under the cursor.
                DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
                // Column 0 holds the timestamp, as StartTests reads "000000000" from it.
                grid.CurrentCell = grid[0, 0];
                // The message answer is armed before Checked is set, because the box opens during
                // that set and blocks it until it is closed.
                var refused = Ui.AnswerMessage();
                Ui.Get<ToolStripMenuItem>(form, "mnuEditSelectionMode").Checked = true;
                Assert.True(refused.Value);
            });
        }

        static void Paste(CaptureForm form, Action<PasteSelectionForm> set)
        {
            // The answer's timer is started before the click because the dialog is modal and the
            // handler returns only after it closes.
            Ui.Answer(set);
            Ui.Click(form, "mnuEditPaste_Click");
        }

        [Fact]
        public void CopyMarksTheRangeAndPasteWritesItInEachMode()
        {
            string file = Ten();
            Ui.WithWindow(file, form =>
            {
                Ui.Select(form, 0, 3, true);
                Ui.Click(form, "mnuEditCopy_Click");
                // The clipboard carries the file path and the inclusive index range of the copy.
                Assert.Equal("CalnoMexCaptureFile;" + file + ";0;3", Clipboard.GetText());

                // Overwrite past the end grows the file by the missing bytes only.
                Ui.Cursor(form, 8, true);
                // Four bytes written from index 8 onto ten: indexes 8 and 9 are overwritten and
                // two records are added, twelve in all. With default options both ports are
                // written, and the block starts one ms after byte 7 (70), at 71, keeping the
                // source's 10 ms steps.
                Paste(form, dlg => dlg.rbtModeOverwrite.Checked = true);
                Assert.Equal(new[] { R(70, "48", "68"), R(71, "41", "61"), R(81, "42", "62"), R(91, "43", "63"), R(101, "44", "64") }, Tail(file, 7));

                // Overwrite port 1 only, keeping the timestamps.
                Clipboard.SetText("CalnoMexCaptureFile;" + file + ";0;1");
                Ui.Cursor(form, 4, false);
                // Only port 1 of bytes 4 and 5 changes, to 41 and 42; port 2 and the times 40 and
                // 50 stay, and byte 6 is untouched.
                Paste(form, dlg => { dlg.rbtModeOverwrite.Checked = true; dlg.rbtTimestampsPreserve.Checked = true; dlg.rbtPorts1.Checked = true; });
                Assert.Equal(new[] { R(40, "41", "65"), R(50, "42", "66"), R(60, "47", "67") }, Tail(file, 4).Take(3).ToArray());

                // Keeping the timestamps cannot grow the file: refused, nothing written.
                Ui.Cursor(form, 11, true);
                var refused = Ui.AnswerMessage();
                // The clipboard still holds range 0..1, so a paste at the last index, 11, would
                // need a thirteenth record.
                Paste(form, dlg => { dlg.rbtModeOverwrite.Checked = true; dlg.rbtTimestampsPreserve.Checked = true; });
                Assert.True(refused.Value);
                Assert.Equal(12, Ui.Records(file).Length);
            });
        }

        [Fact]
        public void PasteInsertsAtTheCursorOrAppendsWithShiftedTimestamps()
        {
            string file = Ten();
            Ui.WithWindow(file, form =>
            {
                Clipboard.SetText("CalnoMexCaptureFile;" + file + ";0;1");
                Ui.Cursor(form, 2, true);
                // Default options insert at the cursor. The two bytes land at 11 and 21, one ms
                // after byte 1 and 10 apart. The old byte 2 moves from 20 to 31, keeping its 10 ms
                // gap to the block, and every later byte moves by 11, so byte 9 goes from 90 to
                // 101.
                Paste(form, dlg => { });
                Assert.Equal(new[] { R(0, "41", "61"), R(10, "42", "62"), R(11, "41", "61"), R(21, "42", "62"), R(31, "43", "63"), R(41, "44", "64") },
                    Ui.Records(file).Take(6).ToArray());
                Assert.Equal(R(101, "4A", "6A"), Ui.Records(file)[11]);

                // Appended on port 2 only, one tick after the last byte.
                Paste(form, dlg => { dlg.rbtModeInsertEnd.Checked = true; dlg.rbtPorts2.Checked = true; });
                // The last byte is at 101, so the block starts at 102 and its second byte follows
                // 10 ms later, with port 1 left blank; the file now has 14 records.
                Assert.Equal(new[] { R(102, "  ", "61"), R(112, "  ", "62") }, Tail(file, 12));

                // Without correcting the inserted timestamps, overwritten bytes keep their own.
                Ui.Cursor(form, 5, true);
                Paste(form, dlg => { dlg.rbtModeOverwrite.Checked = true; dlg.chkTimestampsOverwriteCorrectInserted.Checked = false; dlg.chkTimestampsOverwriteCorrectAfter.Checked = false; });
                // Records 5 and 6 held 44 at 41 and 45 at 51 and keep those times; record 7 (46 at
                // 61) lies outside the two-byte block.
                Assert.Equal(new[] { R(41, "41", "61"), R(51, "42", "62"), R(61, "46", "66") }, Ui.Records(file).Skip(5).Take(3).ToArray());

                // Correcting both, the byte after the overwritten block keeps its gap to the block.
                Ui.Cursor(form, 8, true);
                Paste(form, dlg => dlg.rbtModeOverwrite.Checked = true);
                // Before this paste, records 7 to 11 were at 61, 71, 81, 91 and 101. The block
                // starts at 62, one after record 7. Record 10, which was 10 ms after record 9, now
                // sits 10 ms after the block's end at 72, so it and record 11 move back by 9.
                Assert.Equal(new[] { R(62, "41", "61"), R(72, "42", "62"), R(82, "49", "69"), R(92, "4A", "6A") }, Ui.Records(file).Skip(8).Take(4).ToArray());
            });
        }

        [Fact]
        public void DeleteRemovesTheSelectionAndCanCloseTheGap()
        {
            string file = Ten();
            Ui.WithWindow(file, form =>
            {
                // With nothing selected, the command shows a message and deletes nothing.
                var refused = Ui.AnswerMessage();
                Ui.Click(form, "mnuEditDelete_Click");
                Assert.True(refused.Value);

                Ui.Select(form, 2, 3, true);
                Ui.Answer<DeleteBytesForm>(dlg => { });
                Ui.Click(form, "mnuEditDelete_Click");
                // Bytes 2 and 3 are removed without touching other timestamps: byte 4 keeps 40,
                // leaving a 30 ms gap after byte 1.
                Assert.Equal(new[] { R(10, "42", "62"), R(40, "45", "65") }, Ui.Records(file).Skip(1).Take(2).ToArray());

                Ui.Select(form, 2, 4, false);
                // Records 2 to 4 are now at 40, 50 and 60, and a port 2 selection still removes
                // whole records. With correction, the next record (48 at 70) takes the first
                // removed time, 40, so it and each later record move back by 30.
                Ui.Answer<DeleteBytesForm>(dlg => dlg.chkDeleteCorrectTimestamps.Checked = true);
                Ui.Click(form, "mnuEditDelete_Click");
                Assert.Equal(new[] { R(0, "41", "61"), R(10, "42", "62"), R(40, "48", "68"), R(50, "49", "69"), R(60, "4A", "6A") }, Ui.Records(file));
                Assert.Equal(2, Ui.Get<DataGridView>(form, "gridData").RowCount);
            });
        }

        static void Insert(CaptureForm form, Action<InsertBytesForm> set)
        {
            Ui.Answer(set);
            Ui.Click(form, "mnuEditInsertBytes_Click");
        }

        [Fact]
        public void InsertAddsBlankBytesWithIncrementedTimestamps()
        {
            string file = Ten();
            Ui.WithWindow(file, form =>
            {
                Ui.Cursor(form, 3, true);
                // Two blank records follow byte 2 at 20 + 5 and 20 + 10. Byte 3 and every later
                // byte move by the block's 2 × 5 = 10 ms, so byte 9 goes from 90 to 100.
                Insert(form, dlg => { dlg.updCount.Value = 2; dlg.updIncrement.Value = 5; });
                Assert.Equal(new[] { R(20, "43", "63"), R(25, "  ", "  "), R(30, "  ", "  "), R(40, "44", "64") }, Ui.Records(file).Skip(2).Take(4).ToArray());
                Assert.Equal(R(100, "4A", "6A"), Ui.Records(file)[11]);

                // At byte 0 the block starts at 0 and the rest moves on by the whole block.
                Ui.Cursor(form, 0, false);
                // With no earlier byte, both blanks take 0, and the former first byte moves from 0
                // to 2 × 1.
                Insert(form, dlg => { dlg.updCount.Value = 2; dlg.updIncrement.Value = 1; });
                Assert.Equal(new[] { R(0, "  ", "  "), R(0, "  ", "  "), R(2, "41", "61") }, Ui.Records(file).Take(3).ToArray());

                // At the end, with the increment of one byte at 9600 baud (0.83 ms).
                Insert(form, dlg => { dlg.rbtPositionEnd1.Checked = true; dlg.updCount.Value = 3; dlg.cboBaudrate.SelectedItem = "9600"; });
                Assert.Equal(new[] { R(102, "4A", "6A"), R(103, "  ", "  "), R(104, "  ", "  "), R(104, "  ", "  ") }, Tail(file, 13));
            });

            string empty = Ui.CaptureFile();
            Ui.WithWindow(empty, form =>
            {
                // On an empty file the block starts at 0.
                Insert(form, dlg => { dlg.rbtPositionEnd2.Checked = true; dlg.updCount.Value = 2; });
                Assert.Equal(new[] { R(0, "  ", "  "), R(0, "  ", "  ") }, Ui.Records(empty));
            });
        }

        static void Transform(CaptureForm form, Action<BatchTransformForm> set)
        {
            Ui.Answer(set);
            Ui.Click(form, "mnuEditBatchTransform_Click");
        }

        [Fact]
        public void BatchTransformFillsTheSelectionAndMovesItsTimestamps()
        {
            string file = Ten();
            Ui.WithWindow(file, form =>
            {
                Ui.Select(form, 2, 5, true);
                // The sequence is read as hex pairs and repeated across the four selected bytes:
                // 0A, 0B, 0C, 0A on port 1.
                Transform(form, dlg => { dlg.chkSequence.Checked = true; dlg.txtSequence.Text = "0A0B0C"; dlg.rbtPorts1.Checked = true; });
                // A leading apostrophe makes the rest text, so x and y give 78 and 79, again
                // repeated; the earlier port 1 values and all timestamps stay.
                Transform(form, dlg => { dlg.chkSequence.Checked = true; dlg.txtSequence.Text = "'xy"; dlg.rbtPorts2.Checked = true; });
                Assert.Equal(new[] { R(20, "0A", "78"), R(30, "0B", "79"), R(40, "0C", "78"), R(50, "0A", "79") }, Ui.Records(file).Skip(2).Take(4).ToArray());

                Ui.Select(form, 1, 3, false);
                Transform(form, dlg =>
                {
                    dlg.chkSequence.Checked = true;
                    dlg.txtSequence.Text = "";
                    dlg.chkTimestampsOffset.Checked = true;
                    dlg.updTimestampsOffset.Value = 100;
                    dlg.chkTimestampsInterval.Checked = true;
                    dlg.updTimestampsInterval.Value = 10;
                });
                // An empty sequence blanks both ports of bytes 1 to 3. With the offset of 100 and
                // interval of 10, their times 10, 20 and 30 become 120, 140 and 160, while byte 4
                // keeps 40, so the file is no longer in time order.
                Assert.Equal(new[] { R(0, "41", "61"), R(120, "  ", "  "), R(140, "  ", "  "), R(160, "  ", "  "), R(40, "0C", "78") }, Ui.Records(file).Take(5).ToArray());
            });
        }

        static string Export(CaptureForm form, Action<ExportForm> set, string toFile = null)
        {
            // The export dialog's answer and then the file dialog's are armed before the click;
            // the result comes from the clipboard unless a file path is given.
            Ui.Answer(set);
            if (toFile != null) Ui.AnswerFile(toFile);
            Ui.Click(form, "mnuEditExport_Click");
            return toFile == null ? Clipboard.GetText() : File.ReadAllText(toFile);
        }

        [Fact]
        public void ExportWritesRecordsTextOrBinaryForThePortsAndRangeChosen()
        {
            Ui.WithWindow(Ten(), form =>
            {
                bool fileKept = false;
                // Custom format with four bytes per line: each line takes the time of its first
                // byte (0, 40, 80) and shows each port's hex and then its characters.
                Assert.Equal("000000000 | 41 42 43 44 | ABCD | 61 62 63 64 | abcd\r\n" +
                             "000000040 | 45 46 47 48 | EFGH | 65 66 67 68 | efgh\r\n" +
                             "000000080 | 49 4A | IJ | 69 6A | ij\r\n",
                    Export(form, dlg =>
                    {
                        // Leaving binary keeps its file destination chosen.
                        dlg.rbtFormatBinary.Checked = true;
                        dlg.rbtFormatCustom.Checked = true;
                        fileKept = dlg.rbtDestinationFile.Checked;
                        dlg.rbtDestinationClipboard.Checked = true;
                        dlg.rbtPortsAll.Checked = true;
                        dlg.updFormatCustomBytes.Value = 4;
                    }));
                Assert.True(fileKept);
                // Port 2 alone, with timestamp and characters off and eight bytes per line; the
                // clipboard destination from the previous export is still in effect.
                Assert.Equal("61 62 63 64 65 66 67 68\r\n69 6A\r\n",
                    Export(form, dlg => { dlg.rbtPorts2.Checked = true; dlg.chkFormatCustomTimestamp.Checked = false; dlg.chkFormatCustomChars.Checked = false; dlg.updFormatCustomBytes.Value = 8; }));

                Ui.Select(form, 2, 4, true);
                // The range follows the selection, bytes 2 to 4, and its times are normalised so
                // that byte 2's 20 shows as 0; with hex off, only the characters CDE remain.
                Assert.Equal("000000000 | CDE\r\n", Export(form, dlg => { dlg.rbtPorts1.Checked = true; dlg.chkFormatCustomHex.Checked = false; }));
                // The comcap format writes whole records in the capture file's own layout with
                // both ports; without normalising, the times 20 to 40 stay.
                Assert.Equal("000000020 | 43 | 63\r\n000000030 | 44 | 64\r\n000000040 | 45 | 65\r\n",
                    Export(form, dlg => { dlg.rbtFormatComcap.Checked = true; dlg.chkFormatNormalizeTimestamps.Checked = false; }));

                string binary = Ui.NewPath(".bin");
                // Binary writes only the raw bytes of the chosen port, here 61 to 6A over the
                // whole file.
                Export(form, dlg => { dlg.rbtRangeAll.Checked = true; dlg.rbtFormatBinary.Checked = true; dlg.rbtPorts2.Checked = true; }, binary);
                Assert.Equal(Enumerable.Range(0x61, 10).Select(b => (byte)b).ToArray(), File.ReadAllBytes(binary));
                string text = Ui.NewPath(".txt");
                // Written to a file, the three selected records come out with times 20, 30 and 40
                // normalised to 0, 10 and 20.
                Assert.Equal("000000000 | 43 | 63\r\n000000010 | 44 | 64\r\n000000020 | 45 | 65\r\n",
                    Export(form, dlg => { dlg.rbtFormatComcap.Checked = true; dlg.rbtDestinationFile.Checked = true; }, text));
            });
        }
    }
}
