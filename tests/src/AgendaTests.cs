/*
 * Drives the agenda's week view through its PlanningGrid. A helper builds the control and pulls
 * out its grid, and the tests read the appointment placed in a cell, send a double-click at a
 * cell's pixel and print the grid. Rows and columns are counted past two header rows (day name,
 * date) and two header columns (hour, minute), so a slot index is the row minus 2 and a day index
 * is the column minus 2.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Controls;
using SourceGrid.Planning;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The agenda through AgendaPlanningControl, on the grid stand-in.
    /// </summary>
    public class AgendaTests
    {
        private static PlanningGrid NewAgenda(UI iUI, out AgendaPlanningControl oControl)
        {
            oControl = new AgendaPlanningControl();
            oControl.Size = new Size(800, 400);
            oControl.SetKernel(ref iUI.Data, ref iUI.Translation);
            // The grid is read from the control's m_PlanningGrid member, looked up by that name.
            return UI.Field<PlanningGrid>(oControl, "m_PlanningGrid");
        }

        private static IAppointment AppointmentAt(PlanningGrid iGrid, int iRow, int iColumn)
        {
            return (IAppointment)UI.Call(iGrid.Grid, "GetAppointment", iRow, iColumn);
        }

        /// <summary>
        /// A point of the grid's surface inside the given cell.
        /// </summary>
        private static Point PointOf(PlanningGrid iGrid, int iRow, int iColumn)
        {
            // Scans the surface in 3-pixel steps, one line of pixels after another, and keeps the
            // first sample that falls in the cell, moved one pixel further in on each axis. Points
            // are in grid coordinates, which match the control's only while it is not scrolled.
            for (int y = 0; y < 2000; y += 3)
            {
                for (int x = 0; x < 2000; x += 3)
                {
                    SourceGrid.Position lCell = (SourceGrid.Position)UI.Call(iGrid.Grid, "PositionAt", new Point(x, y));
                    if (lCell.Row == iRow && lCell.Column == iColumn)
                    {
                        return new Point(x + 1, y + 1);
                    }
                }
            }
            throw new ArgumentOutOfRangeException();
        }

        [Fact]
        public void ATaskIsDrawnInItsDayAndSlotsInTheColourOfItsKind()
        {
            using (UI lUI = new UI())
            {
                AgendaPlanningControl lControl;
                PlanningGrid lGrid = NewAgenda(lUI, out lControl);
                // "Rendez-vous avec Paul": in two days, from 14:00 to 17:00.
                Kernel.Task lTask = lUI.Data.GetAllTasks().Find(t => t.Title == "Rendez-vous avec Paul");
                lControl.SetDate(lTask.StartTime);

                // DayOfWeek counts from Sunday as 0, and adding 6 modulo 7 puts Monday first. A
                // Wednesday (3) gives (3 + 6) % 7 = 2 and so column 4; a Sunday (0) gives 6 and so
                // column 8.
                int lColumn = 2 + ((int)lTask.StartTime.DayOfWeek + 6) % 7;
                // Rows from 8:00 in half hours: 14:00 is row 2 + 12.
                for (int lRow = 14; lRow < 20; lRow++)
                {
                    Assert.Equal(lTask.Title, AppointmentAt(lGrid, lRow, lColumn).Title);
                }
                // LoadPlanning floors (14:00 − 8:00) / 30 min to 12 and ceils (17:00 − 8:00) / 30
                // min to 18, an exclusive end, so slots 12 to 17 fill rows 14 to 19 and the rows
                // on either side stay empty.
                Assert.Null(AppointmentAt(lGrid, 13, lColumn));
                Assert.Null(AppointmentAt(lGrid, 20, lColumn));
                Assert.Equal(Color.FromArgb(-21157).ToArgb(), AppointmentAt(lGrid, 14, lColumn).View.BackColor.ToArgb());
                // Seven day columns make a week. The 24 slots are the half hours from 8:00 to the
                // end of the 19h hour: (20 × 60 − 480) / 30.
                Assert.Equal(2 + 7, lGrid.Grid.ColumnsCount);
                Assert.Equal(2 + 24, lGrid.Grid.RowsCount);
            }
        }

        [Fact]
        public void ADoubleClickOnAnEmptySlotCarriesTheSlotsTimes()
        {
            using (UI lUI = new UI())
            {
                AgendaPlanningControl lControl;
                PlanningGrid lGrid = NewAgenda(lUI, out lControl);
                // Read-only, the agenda opens no dialog on a double-click.
                lControl.SetReadOnly(true);
                DateTime lMonday = new DateTime(2009, 7, 27);
                lControl.SetDate(lMonday.AddDays(2));

                AppointmentEventArgs lEvent = null;
                lGrid.AppointmentDoubleClick += (s, e) => lEvent = e;
                // Row 5, column 4 is slot 3 of day 2. The handler adds 2 days and 3 × 30 = 90
                // minutes to the grid's start, giving 9:30 to 10:00 two days after the Monday.
                Point lPoint = PointOf(lGrid, 5, 4);
                UI.Call(lGrid, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, lPoint.X, lPoint.Y, 0));

                Assert.Null(lEvent.Appointment);
                Assert.Equal(new DateTime(2009, 7, 29, 9, 30, 0), lEvent.DateTimeStart);
                Assert.Equal(new DateTime(2009, 7, 29, 10, 0, 0), lEvent.DateTimeEnd);

                lEvent = null;
                // Row 1 is the date header, below Grid.HeaderRows, so no event is raised and
                // lEvent stays null.
                lPoint = PointOf(lGrid, 1, 4);
                UI.Call(lGrid, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, lPoint.X, lPoint.Y, 0));
                Assert.Null(lEvent);
            }
        }

        [Fact]
        public void PrintWritesTheWholeGridAsAnImageAndPreviewsIt()
        {
            using (UI lUI = new UI())
            {
                AgendaPlanningControl lControl;
                PlanningGrid lGrid = NewAgenda(lUI, out lControl);
                lControl.SetDate(DateTime.Today);
                // Scrolled, the export still covers every row and column.
                lGrid.AutoScrollPosition = new Point(0, 200);
                bool lPreviewed = false;
                UI.OnNext<PreviewForm>(f => { lPreviewed = true; f.Close(); });

                lControl.Print();

                Assert.True(lPreviewed);
                Size lGridSize = new Size(lGrid.AutoScrollMinSize.Width, lGrid.AutoScrollMinSize.Height);
                using (Image lImage = Image.FromFile("GridTmp.png"))
                {
                    // Rotated a quarter turn.
                    Assert.Equal(lGridSize.Height, lImage.Width);
                    Assert.Equal(lGridSize.Width, lImage.Height);
                }
            }
        }
    }
}
