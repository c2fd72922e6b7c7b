// Stand-in for the SourceGrid grid library (with DevAge.Drawing), which no registry serves: only
// the types and members that the organiser calls, written from its callers. The grid lays out
// header and data cells, draws appointments over them and keeps the selection; PlanningGrid hosts
// it on screen and Exporter.Image draws it into a Bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using SourceGrid.Planning;

namespace DevAge.Drawing
{
    /// <summary>
    /// Where a cell's text is drawn: the organiser only centres it.
    /// </summary>
    public enum ContentAlignment
    {
        MiddleCenter
    }
}

namespace SourceGrid
{
    /// <summary>
    /// A cell position; "no selection" is (-1, -1).
    /// </summary>
    public struct Position
    {
        public static readonly Position Empty = new Position(-1, -1);

        public Position(int iRow, int iColumn)
        {
            Row = iRow;
            Column = iColumn;
        }

        public int Row { get; }
        public int Column { get; }
    }

    /// <summary>
    /// A block of cells; both ends are included.
    /// </summary>
    public struct Range
    {
        public Range(int iStartRow, int iStartColumn, int iEndRow, int iEndColumn)
        {
            StartRow = iStartRow;
            StartColumn = iStartColumn;
            EndRow = iEndRow;
            EndColumn = iEndColumn;
        }

        public int StartRow { get; }
        public int StartColumn { get; }
        public int EndRow { get; }
        public int EndColumn { get; }
    }

    public class Selection
    {
        public Position ActivePosition { get; internal set; } = Position.Empty;

        public void ResetSelection(bool iMantainFocus)
        {
            ActivePosition = Position.Empty;
        }
    }

    /// <summary>
    /// Rows and columns of fixed sizes; the first HeaderRows rows and HeaderColumns columns are
    /// headers. A cell holds a text, or an appointment spanning several rows, drawn over the cells
    /// below it.
    /// </summary>
    public class Grid
    {
        /// <summary>
        /// The most rows a spanning cell may cover; a longer one is cut at that length.
        /// </summary>
        public static int MaxSpan = 100;

        public const int HeaderRows = 2;
        public const int HeaderColumns = 2;

        internal class Cell
        {
            public int Row;
            public int Column;
            public int RowSpan = 1;
            public string Text;
            public IAppointment Appointment;
        }

        private int[] m_RowHeights = new int[0];
        private int[] m_ColumnWidths = new int[0];
        private readonly Dictionary<long, Cell> m_Cells = new Dictionary<long, Cell>();
        private readonly List<Cell> m_Blocks = new List<Cell>();

        public Selection Selection { get; } = new Selection();

        public int RowsCount
        {
            get { return m_RowHeights.Length; }
        }

        public int ColumnsCount
        {
            get { return m_ColumnWidths.Length; }
        }

        internal Font Font { get; set; } = SystemFonts.DefaultFont;

        internal void Redim(int[] iRowHeights, int[] iColumnWidths)
        {
            m_RowHeights = iRowHeights;
            m_ColumnWidths = iColumnWidths;
            m_Cells.Clear();
            m_Blocks.Clear();
        }

        internal void SetColumnWidth(int iColumn, int iWidth)
        {
            m_ColumnWidths[iColumn] = iWidth;
        }

        internal void SetText(int iRow, int iColumn, string iText)
        {
            m_Cells[(long)iRow << 32 | (uint)iColumn] = new Cell { Row = iRow, Column = iColumn, Text = iText };
        }

        /// <summary>
        /// Places an appointment; its title and colours are read when it is drawn.
        /// </summary>
        internal void AddAppointment(int iRow, int iColumn, int iRowSpan, IAppointment iAppointment)
        {
            m_Blocks.Add(new Cell { Row = iRow, Column = iColumn, RowSpan = Math.Min(iRowSpan, MaxSpan), Appointment = iAppointment });
        }

        /// <summary>
        /// The appointment drawn last over the cell, or null.
        /// </summary>
        internal IAppointment GetAppointment(int iRow, int iColumn)
        {
            for (int i = m_Blocks.Count - 1; i >= 0; i--)
            {
                Cell lBlock = m_Blocks[i];
                if (lBlock.Column == iColumn && iRow >= lBlock.Row && iRow < lBlock.Row + lBlock.RowSpan)
                {
                    return lBlock.Appointment;
                }
            }
            return null;
        }

        internal Size GetSize(Range iRange)
        {
            return new Size(Sum(m_ColumnWidths, iRange.StartColumn, iRange.EndColumn + 1),
                            Sum(m_RowHeights, iRange.StartRow, iRange.EndRow + 1));
        }

        private static int Sum(int[] iSizes, int iFrom, int iTo)
        {
            int lSum = 0;
            for (int i = iFrom; i < iTo; i++)
            {
                lSum += iSizes[i];
            }
            return lSum;
        }

        /// <summary>
        /// The cell under a point of the whole grid's surface, or Position.Empty.
        /// </summary>
        internal Position PositionAt(Point iPoint)
        {
            int lRow = IndexAt(m_RowHeights, iPoint.Y);
            int lColumn = IndexAt(m_ColumnWidths, iPoint.X);
            return (lRow < 0 || lColumn < 0) ? Position.Empty : new Position(lRow, lColumn);
        }

        private static int IndexAt(int[] iSizes, int iOffset)
        {
            for (int i = 0, lStart = 0; i < iSizes.Length; lStart += iSizes[i], i++)
            {
                if (iOffset >= lStart && iOffset < lStart + iSizes[i])
                {
                    return i;
                }
            }
            return -1;
        }

        private Rectangle GetRectangle(Range iRange, int iRow, int iColumn, int iRowSpan)
        {
            return new Rectangle(Sum(m_ColumnWidths, iRange.StartColumn, iColumn), Sum(m_RowHeights, iRange.StartRow, iRow),
                                 m_ColumnWidths[iColumn], Sum(m_RowHeights, iRow, iRow + iRowSpan));
        }

        /// <summary>
        /// Draws the cells of iRange with the range's top left cell at (0, 0): headers, empty data
        /// cells, the selection, then the appointments in the order they were placed.
        /// </summary>
        internal void Paint(Graphics iGraphics, Range iRange)
        {
            StringFormat lCenter = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
            for (int lRow = iRange.StartRow; lRow <= iRange.EndRow; lRow++)
            {
                for (int lColumn = iRange.StartColumn; lColumn <= iRange.EndColumn; lColumn++)
                {
                    Rectangle lRect = GetRectangle(iRange, lRow, lColumn, 1);
                    bool lIsHeader = lRow < HeaderRows || lColumn < HeaderColumns;
                    Color lBack = lIsHeader ? SystemColors.Control : Color.White;
                    if (Selection.ActivePosition.Row == lRow && Selection.ActivePosition.Column == lColumn && !lIsHeader)
                    {
                        lBack = SystemColors.Highlight;
                    }
                    using (Brush lBrush = new SolidBrush(lBack))
                    {
                        iGraphics.FillRectangle(lBrush, lRect);
                    }
                    iGraphics.DrawRectangle(SystemPens.ControlDark, lRect.X, lRect.Y, lRect.Width - 1, lRect.Height - 1);
                    Cell lCell;
                    if (m_Cells.TryGetValue((long)lRow << 32 | (uint)lColumn, out lCell))
                    {
                        iGraphics.DrawString(lCell.Text, Font, SystemBrushes.ControlText, lRect, lCenter);
                    }
                }
            }
            foreach (Cell lBlock in m_Blocks)
            {
                int lFirst = Math.Max(lBlock.Row, iRange.StartRow);
                int lLast = Math.Min(lBlock.Row + lBlock.RowSpan - 1, iRange.EndRow);
                if (lBlock.Column < iRange.StartColumn || lBlock.Column > iRange.EndColumn || lFirst > lLast)
                {
                    continue;
                }
                Rectangle lRect = GetRectangle(iRange, lFirst, lBlock.Column, lLast - lFirst + 1);
                using (Brush lBrush = new SolidBrush(lBlock.Appointment.View.BackColor))
                {
                    iGraphics.FillRectangle(lBrush, lRect);
                }
                iGraphics.DrawRectangle(SystemPens.ControlDarkDark, lRect.X, lRect.Y, lRect.Width - 1, lRect.Height - 1);
                // MiddleCenter, the only TextAlignment, is what lCenter draws.
                iGraphics.DrawString(lBlock.Appointment.Title, Font, Brushes.Black, lRect, lCenter);
            }
        }
    }
}
