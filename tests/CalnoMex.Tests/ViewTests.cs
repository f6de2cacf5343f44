/*
 * Drives the capture window's grid through its event and menu handlers, called by name, to check
 * how captured records are laid out, coloured, edited and searched. Each window test builds a
 * capture file of records, each a timestamp and one byte per port. It opens the file with
 * Ui.WithWindow and inspects the grid, the status labels and the CaptureCache. At 16 bytes per
 * line the grid has column 0 for the timestamp, 1 to 16 for port-1 hex, 17 for port-1 characters,
 * 18 to 33 for port-2 hex and 34 for port-2 characters, so n bytes per line give 2n+3 columns.
 * Dialogs are answered by handlers registered before the click that opens them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalnoMex.Tests
{
    /// <summary>
    /// Viewing, editing cells, search filters and the view menu.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Builds a formatting event for one cell with a fresh style, lets the window's handler
        /// fill it and returns the fore colour it chose; a fresh style starts at Color.Empty, so
        /// Empty means the handler set no colour.
        /// </summary>
        static Color HexColour(CaptureForm form, int column, int row)
        {
            DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
            DataGridViewCellFormattingEventArgs e = new DataGridViewCellFormattingEventArgs(column, row, grid[column, row].Value, typeof(string), new DataGridViewCellStyle());
            Ui.Call(form, "gridData_CellFormatting", grid, e);
            return e.CellStyle.ForeColor;
        }

        // Paints a hex cell of row 0 on a white bitmap and tells whether the pause line stands at
        // its right edge.
        static bool PauseLine(CaptureForm form, int column)
        {
            DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
            Rectangle bounds = new Rectangle(0, 0, 30, 20);
            using (Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                DataGridViewCellPaintingEventArgs e = new DataGridViewCellPaintingEventArgs(grid, g, bounds, bounds, 0, column, DataGridViewElementStates.None,
                    grid[column, 0].Value, grid[column, 0].Value, "", grid[column, 0].InheritedStyle, new DataGridViewAdvancedBorderStyle(), DataGridViewPaintParts.None);
                Ui.Call(form, "gridData_CellPainting", grid, e);
                // The bitmap starts white and only the handler draws on it here, so a black pixel
                // in the last column, halfway down, is the pause line.
                return bitmap.GetPixel(bounds.Right - 1, 10).ToArgb() == Color.Black.ToArgb();
            }
        }

        [Fact]
        public void GridShowsTimestampHexAndCharsWithColoursAndStatus()
        {
            // Four records at timestamps 0, 10, 20 and 100 all fit in row 0 at the default 16
            // bytes per line.
            Ui.WithWindow(Ui.CaptureFile("0 41 61", "10 1F 62", "20 C8 63", "100 20 80"), form =>
            {
                DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
                // Column 0 shows the timestamp padded to nine digits, then come the port-1 bytes
                // in hex.
                Assert.Equal(new object[] { "000000000", "41", "1F", "C8", "20" }, Enumerable.Range(0, 5).Select(c => grid[c, 0].Value).ToArray());
                // The character column shows 41 as A, both 1F and C8 as a dot, and 20 as a space.
                Assert.Equal("A.. ", grid[17, 0].Value);
                // Port-2 hex starts at column 18, so its fourth byte, 80, sits in column 21.
                Assert.Equal("80", grid[21, 0].Value);
                Assert.Equal("abc.", grid[34, 0].Value);
                // Row 1 exists but is empty: the grid carries one row past the data, as the row
                // counts in other tests also show.
                Assert.Null(grid[0, 1].Value);

                // 41 keeps the default colour, 1F is blue, and C8 and 80 are green on either port.
                Assert.Equal(Color.Empty, HexColour(form, 1, 0));
                Assert.Equal(Color.Blue, HexColour(form, 2, 0));
                Assert.Equal(Color.Green, HexColour(form, 3, 0));
                Assert.Equal(Color.Green, HexColour(form, 21, 0));

                // A line follows a byte whose next byte on the port comes more than 10 ms later.
                Assert.True(PauseLine(form, 3));
                // Column 20 is port-2 byte 2 with timestamp 20; the next byte comes at 100, 80 ms
                // later, so it gets the line just as column 3 does.
                Assert.True(PauseLine(form, 20));
                // Byte 0 is followed 10 ms later, which is not more than 10, so it gets no line;
                // byte 3 in column 4 is the last and has no next byte.
                Assert.False(PauseLine(form, 1));
                Assert.False(PauseLine(form, 4));

                // With the cursor on byte 2 the position label shows both hex values and that
                // record's timestamp.
                Ui.Cursor(form, 2, false);
                Assert.Equal("Row: 0, Col: 2, Byte#: 2, Hex1: C8, Hex2: 63, Timestamp: 000000020", Ui.Get<ToolStripStatusLabel>(form, "statusPosition").Text);
                // Byte 5 lies past the four records, and here the label ends up empty.
                Ui.Cursor(form, 5, true);
                Assert.Equal("", Ui.Get<ToolStripStatusLabel>(form, "statusPosition").Text);
            });
        }

        [Fact]
        public void TypingInACellWritesTheRecordBack()
        {
            // Sixteen records fill row 0 exactly: timestamps 0 to 150 in steps of 10, port-1 bytes
            // 41 to 50 and port-2 bytes 61 to 70.
            string file = Ui.CaptureFile(Enumerable.Range(0, 16).Select(i => (i * 10) + " " + (0x41 + i).ToString("X2") + " " + (0x61 + i).ToString("X2")).ToArray());
            Ui.WithWindow(file, form =>
            {
                DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
                // Edits reach the file while the window is still open, as Ui.Records shows below.
                grid[1, 0].Value = "7E";
                // A port-2 character line of 16 characters replaces the bytes one for one; only
                // the first differs, turning 61 into 7A.
                grid[34, 0].Value = "zbcdefghijklmnop";
                // A single hex digit is read as 0A, so port-2 byte 1 becomes 0A.
                grid[19, 0].Value = "A";
                // The timestamp cell takes a plain number and it is stored padded to nine digits.
                grid[0, 0].Value = "1234";
                // A line of another length than the row's bytes is ignored.
                grid[17, 0].Value = "xyz";
                Assert.Equal(new[] { "000001234 | 7E | 7A", "000000010 | 42 | 0A", "000000020 | 43 | 63" }, Ui.Records(file).Take(3).ToArray());
                // The port-1 edit to 7E shows in the character column as a tilde, and the
                // three-letter line left the column unchanged.
                Assert.Equal("~BCDEFGHIJKLMNOP", grid[17, 0].Value);
            });
        }

        /// <summary>
        /// Registers an answer for the filter dialog, then clicks the menu item that opens it. The
        /// answer empties the keyword grid, adds one row per filter with its colour as the colour
        /// cell's back colour, sets find-first-match and presses OK, so the window takes its
        /// filters from those grid rows.
        /// </summary>
        static void EditFilters(CaptureForm form, bool findFirst, params SearchFilter[] filters)
        {
            Ui.Answer<EditFiltersForm>(dlg =>
            {
                DataGridView rows = Ui.Get<DataGridView>(dlg, "grdKeywords");
                Ui.Call(dlg, "btnClear_Click", dlg, EventArgs.Empty);
                foreach (SearchFilter f in filters)
                {
                    // Rows.Add returns the new row's index, which selects the row whose colour
                    // cell is styled; the cell's text stays empty.
                    rows.Rows[rows.Rows.Add(f.Begin, f.End, f.Port1, f.Port2, "")].Cells["colColor"].Style.BackColor = f.Color;
                }
                dlg.chkFindFirstMatch.Checked = findFirst;
                Ui.Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
            }, DialogResult.None);
            Ui.Click(form, "mnuSearchEditFilters_Click");
        }

        /// <summary>
        /// Returns one character per cache node for the given port: a dot when no filter matched, r
        /// for a red filter and g for any other colour.
        /// </summary>
        static string Marks(CaptureCache cache, bool port1)
        {
            return string.Concat(Enumerable.Range(0, cache.GetNumberOfNodes()).Select(i =>
            {
                SearchFilter f = port1 ? cache.GetNode(i).MatchFilter1 : cache.GetNode(i).MatchFilter2;
                return f == null ? "." : f.Color == Color.Red ? "r" : "g";
            }));
        }

        [Fact]
        public void FiltersMarkMatchesAndTheCursorJumpsBetweenThem()
        {
            // Port 1 repeats 41 42 43 three times and ends with 4A; port 2 runs 61 to 69 and ends
            // with 43.
            string file = Ui.CaptureFile("0 41 61", "1 42 62", "2 43 63", "3 41 64", "4 42 65", "5 43 66", "6 41 67", "7 42 68", "8 43 69", "9 4A 43");
            Ui.WithWindow(file, form =>
            {
                DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
                CaptureCache cache = Ui.Get<CaptureCache>(form, "m_Cache");
                // A red hex filter 4142 on port 1 only and a lime text filter from c to e on port
                // 2 only, with find-first-match on.
                EditFilters(form, true,
                    new SearchFilter("4142", "", true, false, Color.Red),
                    new SearchFilter("'c", "'e", false, true, Color.Lime));
                // Each 41 42 pair is marked, at nodes 0-1, 3-4 and 6-7; on port 2 the run 63 64 65
                // at nodes 2 to 4 matches c through e.
                Assert.Equal("rr.rr.rr..", Marks(cache, true));
                Assert.Equal("..ggg.....", Marks(cache, false));
                // Find-first-match puts the cursor on the first match, port-1 byte 0 in column 1.
                Assert.Equal(grid[1, 0], grid.CurrentCell);

                // Next match goes from the start of one match to the start of the next: byte 3,
                // then byte 6.
                Ui.Click(form, "mnuSearchNextMatch_Click");
                Assert.Equal(grid[4, 0], grid.CurrentCell);
                Ui.Click(form, "mnuSearchNextMatch_Click");
                Assert.Equal(grid[7, 0], grid.CurrentCell);
                // Byte 6 starts the last match, so the cursor stays put, and Previous then steps
                // back to byte 3.
                Ui.Click(form, "mnuSearchNextMatch_Click");
                Assert.Equal(grid[7, 0], grid.CurrentCell);
                Ui.Click(form, "mnuSearchPreviousMatch_Click");
                Assert.Equal(grid[4, 0], grid.CurrentCell);

                // Off a match there is nothing to step from.
                Ui.Cursor(form, 9, true);
                Ui.Click(form, "mnuSearchNextMatch_Click");
                Assert.Equal("Please select a matched string pattern in the grid to use this feature.", Ui.Get<ToolStripStatusLabel>(form, "statusOperation").Text);

                // Both ports: the match on port 2 is coloured too.
                EditFilters(form, false, new SearchFilter("43", "", true, true, Color.Lime));
                // With both ports checked, 43 matches port-1 nodes 2, 5 and 8 and port-2 node 9;
                // lime counts as g.
                Assert.Equal("..g..g..g.", Marks(cache, true));
                Assert.Equal(".........g", Marks(cache, false));
            });
        }

        [Fact]
        public void FilterListsAreReorderedClearedSavedAndLoaded()
        {
            // One named colour and one built from ARGB values, so both kinds of colour pass
            // through the saved file.
            List<SearchFilter> filters = new List<SearchFilter> { new SearchFilter("41", "", true, false, Color.Red), new SearchFilter("'ab", "0D0A", false, true, Color.FromArgb(0x12, 0x34, 0x56)) };
            string jcf = Ui.NewPath(".jcf");
            // The dialog works on the list it is given: Load below fills loaded in place.
            EditFiltersForm dlg = new EditFiltersForm(filters);
            dlg.chkFindFirstMatch.Checked = true;
            Ui.AnswerFile(jcf);
            Ui.Call(dlg, "btnSave_Click", dlg, EventArgs.Empty);

            List<SearchFilter> loaded = new List<SearchFilter>();
            EditFiltersForm again = new EditFiltersForm(loaded);
            Ui.AnswerFile(jcf);
            Ui.Call(again, "btnLoad_Click", again, EventArgs.Empty);
            Ui.Check();
            Assert.True(again.chkFindFirstMatch.Checked);
            // ColorTranslator.ToHtml gives the name of a named colour and #RRGGBB otherwise, hence
            // Red beside #123456.
            Assert.Equal(new[] { "41||True|False|Red", "'ab|0D0A|False|True|#123456" },
                loaded.Select(f => f.Begin + "|" + f.End + "|" + f.Port1 + "|" + f.Port2 + "|" + ColorTranslator.ToHtml(f.Color)).ToArray());

            // The move buttons swap a row with its neighbour; OK rebuilds the list from the grid.
            DataGridView rows = Ui.Get<DataGridView>(again, "grdKeywords");
            rows.ClearSelection();
            rows[0, 0].Selected = true;
            Ui.Call(again, "btnMoveDown_Click", again, EventArgs.Empty);
            Ui.Call(again, "btnOK_Click", again, EventArgs.Empty);
            // Row 0 moved down, so the text filter now comes first.
            Assert.Equal(new[] { "'ab", "41" }, again.Filters.Select(f => f.Begin).ToArray());
            // Colours are compared by ARGB because Color equality also tells named colours apart
            // from built ones.
            Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), again.Filters[0].Color.ToArgb());
            rows.ClearSelection();
            rows[0, 1].Selected = true;
            Ui.Call(again, "btnMoveUp_Click", again, EventArgs.Empty);
            Ui.Call(again, "btnOK_Click", again, EventArgs.Empty);
            Assert.Equal(new[] { "41", "'ab" }, again.Filters.Select(f => f.Begin).ToArray());

            // Save writes the grid as edited, before OK.
            rows[1, 0].Value = "0D";
            string edited = Ui.NewPath(".jcf");
            Ui.AnswerFile(edited);
            Ui.Call(again, "btnSave_Click", again, EventArgs.Empty);
            Ui.Check();
            // After the file's first line come the first filter's Begin and End, as edited in the
            // grid.
            Assert.Equal(new[] { "Begin=41", "End=0D" }, File.ReadAllLines(edited).Skip(1).Take(2).ToArray());

            // A file that does not parse is refused and the filters stay.
            string empty = Ui.NewPath(".jcf");
            File.WriteAllText(empty, "");
            // refused becomes true once a message box is shown, as it is when the empty file is
            // refused.
            var refused = Ui.AnswerMessage();
            Ui.AnswerFile(empty);
            Ui.Call(again, "btnLoad_Click", again, EventArgs.Empty);
            Ui.Check();
            Assert.True(refused.Value);
            // The two filters and the edited grid cell survive the failed load.
            Assert.Equal(2, again.Filters.Count);
            Assert.Equal("0D", rows[1, 0].Value);

            // Clear then OK leaves no filters, since OK rebuilds the list from the now empty grid.
            Ui.Call(again, "btnClear_Click", again, EventArgs.Empty);
            Ui.Call(again, "btnOK_Click", again, EventArgs.Empty);
            Assert.Empty(again.Filters);
        }

        [Fact]
        public void BytesPerLineRebuildsTheGridAroundTheCursorAndViewerModeHidesTheSettings()
        {
            Ui.WithWindow(Ui.CaptureFile(Enumerable.Range(0, 10).Select(i => i + " 41 61").ToArray()), form =>
            {
                DataGridView grid = Ui.Get<DataGridView>(form, "gridData");
                // The cursor sits on byte 9 of ten records, all in row 0 at 16 per line.
                Ui.Cursor(form, 9, false);
                Ui.Click(form, "mnuView8char_Click");
                // Eight per line gives 2*8+3 = 19 columns, and 3 rows: bytes 0-7, bytes 8-9 and
                // the extra row.
                Assert.Equal(19, grid.ColumnCount);
                Assert.Equal(3, grid.RowCount);
                // Byte 9 is now row 1, offset 1; column 11 is the second cell of the port-2 hex
                // block, columns 10 to 17, so the cursor follows the byte across the rebuild.
                Assert.Equal(grid[11, 1], grid.CurrentCell);

                ToolStripTextBox custom = Ui.Get<ToolStripTextBox>(form, "mnuViewCustom");
                // Setting the text alone rebuilds the grid: 2*5+3 = 13 columns, and byte 9 is row
                // 1, offset 4, which is column 11 again.
                custom.Text = "5";
                Assert.Equal(13, grid.ColumnCount);
                Assert.Equal(grid[11, 1], grid.CurrentCell);
                // Zero, 101 and a non-number leave the grid, and the stored setting, at 5.
                foreach (string refused in new[] { "0", "101", "x" })
                {
                    custom.Text = refused;
                    Assert.Equal(13, grid.ColumnCount);
                }
                Assert.Equal(5, (int)Ui.Settings["BytesPerLine"]);

                SplitContainer split = Ui.Get<SplitContainer>(form, "splitSettingsGrid");
                ToolStripMenuItem viewer = Ui.Get<ToolStripMenuItem>(form, "mnuViewViewer");
                // Viewer mode shrinks the settings pane, and leaving it restores the exact
                // distance.
                int shown = split.SplitterDistance;
                viewer.Checked = true;
                Assert.True(split.SplitterDistance < shown);
                viewer.Checked = false;
                Assert.Equal(shown, split.SplitterDistance);
            });
        }
    }
}
