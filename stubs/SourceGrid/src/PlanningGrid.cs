// Stand-in for SourceGrid's planning grid (SourceGrid.Planning), which no registry serves: only
// what the organiser's agenda calls, written from its callers. It lays a day or a week out as a
// Grid, one column a day and one row a slot, draws each appointment over its slots, selects the
// clicked cell and reports double-clicks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SourceGrid.Planning
{
    /// <summary>
    /// How an appointment is drawn; read each time the grid is painted.
    /// </summary>
    public class AppointmentView
    {
        public System.Drawing.Color BackColor { get; set; } = System.Drawing.Color.LightSkyBlue;
        public DevAge.Drawing.ContentAlignment TextAlignment { get; set; } = DevAge.Drawing.ContentAlignment.MiddleCenter;
    }

    public interface IAppointment
    {
        AppointmentView View { get; }
        DateTime DateTimeStart { get; }
        DateTime DateTimeEnd { get; }
        string Title { get; }
    }

    public class AppointmentBase : IAppointment
    {
        public AppointmentBase(string iTitle, DateTime iStart, DateTime iEnd)
        {
            Title = iTitle;
            DateTimeStart = iStart;
            DateTimeEnd = iEnd;
        }

        public AppointmentView View { get; } = new AppointmentView();
        public DateTime DateTimeStart { get; }
        public DateTime DateTimeEnd { get; }
        public string Title { get; }
    }

    /// <summary>
    /// A double-click on a data cell: the appointment drawn there, or null, and the cell's slot.
    /// </summary>
    public class AppointmentEventArgs : System.EventArgs
    {
        public AppointmentEventArgs(IAppointment iAppointment, DateTime iStart, DateTime iEnd)
        {
            Appointment = iAppointment;
            DateTimeStart = iStart;
            DateTimeEnd = iEnd;
        }

        public IAppointment Appointment { get; }
        public DateTime DateTimeStart { get; }
        public DateTime DateTimeEnd { get; }
    }

    public class PlanningGrid : UserControl
    {
        public delegate void AppointmentEventHandler(object sender, AppointmentEventArgs e);

        public event AppointmentEventHandler AppointmentDoubleClick;

        private const int HeaderRowHeight = 20;
        private const int RowHeight = 18;
        private const int HourColumnWidth = 40;
        private const int MinuteColumnWidth = 28;
        private const int MinDayColumnWidth = 90;

        private int m_MinutesPerSlot = 30;
        private int m_Days;

        public PlanningGrid()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = System.Drawing.Color.White;
        }

        public Grid Grid { get; } = new Grid();

        /// <summary>
        /// Added or removed before LoadPlanning, which places them.
        /// </summary>
        public List<IAppointment> Appointments { get; } = new List<IAppointment>();

        public DateTime DateTimeStart { get; private set; }

        /// <summary>
        /// Lays out one column a day from iStart's day to iEnd's, and one row a slot from iStart's
        /// time to the end of iEnd's hour, then places the appointments. An appointment is cut to
        /// the slots shown; one of no length or on another day is left out.
        /// </summary>
        public void LoadPlanning(DateTime iStart, DateTime iEnd, int iMinutesPerSlot)
        {
            DateTimeStart = iStart;
            m_MinutesPerSlot = iMinutesPerSlot;
            m_Days = (iEnd.Date - iStart.Date).Days + 1;
            int lSlots = Math.Max(0, (int)Math.Ceiling(((iEnd.Hour + 1) * 60 - iStart.TimeOfDay.TotalMinutes) / iMinutesPerSlot));

            int[] lRowHeights = new int[Grid.HeaderRows + lSlots];
            int[] lColumnWidths = new int[Grid.HeaderColumns + m_Days];
            for (int i = 0; i < lRowHeights.Length; i++)
            {
                lRowHeights[i] = i < Grid.HeaderRows ? HeaderRowHeight : RowHeight;
            }
            lColumnWidths[0] = HourColumnWidth;
            lColumnWidths[1] = MinuteColumnWidth;
            Grid.Redim(lRowHeights, lColumnWidths);
            Grid.Font = Font;
            SetDayColumnWidths();

            for (int lDay = 0; lDay < m_Days; lDay++)
            {
                DateTime lDate = iStart.Date.AddDays(lDay);
                Grid.SetText(0, Grid.HeaderColumns + lDay, lDate.ToString("dddd"));
                Grid.SetText(1, Grid.HeaderColumns + lDay, lDate.ToShortDateString());
            }
            for (int lSlot = 0; lSlot < lSlots; lSlot++)
            {
                DateTime lTime = iStart.AddMinutes(lSlot * iMinutesPerSlot);
                if (lSlot == 0 || lTime.Minute < iMinutesPerSlot)
                {
                    Grid.SetText(Grid.HeaderRows + lSlot, 0, lTime.ToString("HH") + "h");
                }
                Grid.SetText(Grid.HeaderRows + lSlot, 1, lTime.ToString("mm"));
            }

            foreach (IAppointment lAppointment in Appointments)
            {
                int lDay = (lAppointment.DateTimeStart.Date - iStart.Date).Days;
                if (lAppointment.DateTimeEnd <= lAppointment.DateTimeStart || lDay < 0 || lDay >= m_Days)
                {
                    continue;
                }
                TimeSpan lFromDayStart = lAppointment.DateTimeStart - lAppointment.DateTimeStart.Date - iStart.TimeOfDay;
                TimeSpan lToDayStart = lAppointment.DateTimeEnd - lAppointment.DateTimeStart.Date - iStart.TimeOfDay;
                int lFirst = Math.Max(0, (int)Math.Floor(lFromDayStart.TotalMinutes / iMinutesPerSlot));
                int lLast = (int)Math.Min(lSlots, Math.Ceiling(lToDayStart.TotalMinutes / iMinutesPerSlot));
                if (lFirst < lLast)
                {
                    Grid.AddAppointment(Grid.HeaderRows + lFirst, Grid.HeaderColumns + lDay, lLast - lFirst, lAppointment);
                }
            }
            Invalidate();
        }

        /// <summary>
        /// The days share the width left by the headers, each at least MinDayColumnWidth.
        /// </summary>
        private void SetDayColumnWidths()
        {
            if (Grid.ColumnsCount > Grid.HeaderColumns)
            {
                int lWidth = Math.Max(MinDayColumnWidth, (ClientSize.Width - HourColumnWidth - MinuteColumnWidth) / m_Days);
                for (int i = Grid.HeaderColumns; i < Grid.ColumnsCount; i++)
                {
                    Grid.SetColumnWidth(i, lWidth);
                }
            }
            AutoScrollMinSize = Grid.GetSize(WholeGrid());
        }

        private Range WholeGrid()
        {
            return new Range(0, 0, Grid.RowsCount - 1, Grid.ColumnsCount - 1);
        }

        private Position PositionAt(Point iLocation)
        {
            return Grid.PositionAt(new Point(iLocation.X - AutoScrollPosition.X, iLocation.Y - AutoScrollPosition.Y));
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            SetDayColumnWidths();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            Grid.Paint(e.Graphics, WholeGrid());
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Grid.Selection.ActivePosition = PositionAt(e.Location);
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Position lCell = PositionAt(e.Location);
            if (e.Button == MouseButtons.Left && lCell.Row >= Grid.HeaderRows && lCell.Column >= Grid.HeaderColumns && AppointmentDoubleClick != null)
            {
                DateTime lStart = DateTimeStart.AddDays(lCell.Column - Grid.HeaderColumns).AddMinutes((lCell.Row - Grid.HeaderRows) * m_MinutesPerSlot);
                AppointmentDoubleClick(this, new AppointmentEventArgs(Grid.GetAppointment(lCell.Row, lCell.Column), lStart, lStart.AddMinutes(m_MinutesPerSlot)));
            }
        }
    }
}
