/*
 * Converts between flat byte indexes into the capture cache and row/column positions in a byte
 * grid laid out m_BytesPerLine bytes per row. Column types are read from each column's Tag and
 * classified by comparing them with CaptureForm's column constants, so the range checks rely on
 * the ordering ColumnTimeStamp < ColumnHex1 < ColumnChar1 < ColumnHex2 < ColumnChar2.
 */
using System.Windows.Forms;





namespace CalnoMex
{
    public class GridHelper
    {
        #region members

        private CaptureCache m_Cache;
        private int m_BytesPerLine = 1;

        #endregion

        public GridHelper(int bytesPerLine, CaptureCache cache)
        {
            m_BytesPerLine = bytesPerLine;
            m_Cache = cache;
        }

        public GridHelper(CaptureCache cache)
            : this(1, cache)
        {
        }

        // methods 

        public bool IsIndexValid(int index)
        {
            // Valid indexes run from 0 to one less than the cache's node count.
            return (index > -1 && index < m_Cache.GetNumberOfNodes());
        }

        public int GetColumnType(DataGridView grid, int col)
        {
            return GetColumnType(grid.Columns[col]);
        }

        public int GetColumnType(DataGridViewColumn column)
        {
            // The Tag must hold a boxed int, or the cast throws.
            return (int) column.Tag;
        }

        public int GetIndex(int colType, int row)
        {
            if (IsInHex1(colType))
            {
                // The offset of the column type from the block's first hex column gives the byte
                // position within the row, e.g. 16 bytes per line, row 2, type ColumnHex1+3 gives
                // 35.
                return (row * m_BytesPerLine + (colType - CaptureForm.ColumnHex1));
            }
            else if (IsInHex2(colType))
            {
                return (row * m_BytesPerLine + (colType - CaptureForm.ColumnHex2));
            }
            else
            {
                // Char and timestamp columns map to no byte index, so callers get -1.
                return -1;
            }
        }

        public int GetIndex(DataGridView grid, int col, int row)
        {
            return GetIndex(GetColumnType(grid, col), row);
        }

        public int GetCol(int index)
        {
            return index % m_BytesPerLine;
        }

        public int GetCol(int index, bool port1)
        {
            if (port1)
            {
                return index % m_BytesPerLine + 1;
            }
            else
            {
                // Port 2 skips one leading column, the first block of m_BytesPerLine columns and
                // one more column, e.g. index 35 with 16 per line gives 21 instead of 4 for port
                // 1.
                return index % m_BytesPerLine + 1 + m_BytesPerLine + 1;
            }
        }

        public int GetRow(int index)
        {
            return index / m_BytesPerLine;
        }

        public bool IsInHex1(int colType)
        {
            return (colType >= CaptureForm.ColumnHex1 && colType < CaptureForm.ColumnChar1);
        }

        public bool IsInHex2(int colType)
        {
            return (colType >= CaptureForm.ColumnHex2 && colType < CaptureForm.ColumnChar2);
        }

        public bool IsInChar1(int colType)
        {
            return (colType >= CaptureForm.ColumnChar1 && colType < CaptureForm.ColumnHex2);
        }

        public bool IsInChar2(int colType)
        {
            // There is no upper bound, so every type at or above ColumnChar2 counts.
            return (colType >= CaptureForm.ColumnChar2);
        }

        public bool IsInTimestamp(int colType)
        {
            return (colType >= CaptureForm.ColumnTimeStamp && colType < CaptureForm.ColumnHex1);
        }

        public int GetRowStartIndex(int row)
        {
            return row * m_BytesPerLine;
        }

        public CaptureCache CaptureCache
        {
            get { return m_Cache; }
            set { m_Cache = value; }
        }

        public int BytesPerLine
        {
            get { return m_BytesPerLine; }
            set { m_BytesPerLine = value; }
        }

    }

}
