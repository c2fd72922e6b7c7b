/*
 * Shows the data manager's tasks as appointments in a planning grid, covering either one day or a
 * Monday-to-Sunday week limited to the configured hours. RefreshPlanning is the full reload: it
 * reads the hour bounds, rebuilds the appointments from every task, then calls LoadPlanning for
 * the selected date. SetDate only calls LoadPlanning. An optional active task is drawn in a
 * highlight colour. Tasks are added through the context menu or by double-clicking. After an edit
 * is saved or removed, the control reloads and calls CommonUI.RefreshAll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using SourceGrid.Planning;

using Kernel;

namespace Controls
{
    public class AgendaPlanningControl : BaseControl
    {
        #region Données Membres

        private SourceGrid.Planning.PlanningGrid m_PlanningGrid;

        /// <summary>
        /// Start and end of the range on display, set only by LoadPlanning.
        /// </summary>
        private DateTime  m_StartDate;
        private DateTime  m_EndDate;
        /// <summary>
        /// The date last loaded. RefreshPlanning reloads with it.
        /// </summary>
        private DateTime  m_SelectedDate;
        private Boolean   m_IsWeekPlanning;
        /// <summary>
        /// Time of the last double-click that was handled. A double-click less than one second
        /// later is ignored.
        /// </summary>
        private DateTime  m_LastDoubleClick;
        private Boolean   m_IsReadOnly;
        
        /// <summary>
        /// Defaults are 8 and 20, replaced by the TaskMinHour and TaskMaxHour parameters in
        /// RefreshPlanning. The range ends at MaxHour-1 o'clock, so the default 20 gives 19:00.
        /// </summary>
        private long      m_MinHour = 8;
        private long      m_MaxHour = 20;
        
        /// <summary>
        /// The highlighted task. Its grid appointment is kept in m_ActiveAppointment so
        /// LoadPlanning can replace it.
        /// </summary>
        private Kernel.Task  m_ActiveTask;
        private IAppointment m_ActiveAppointment;

        #endregion

        #region Méthodes Statiques publiques

        /// <summary>
        /// Minutes per grid row. It sets the grid slot length, the default length of a new task and
        /// the row-to-time step in GetBeginOfSelection.
        /// </summary>
        public static int MinTaskLength = 30; 

        #endregion

        #region Constructeurs

        public AgendaPlanningControl()
        {
            m_SelectedDate = DateTime.Today;
            m_IsWeekPlanning = true;
            m_IsReadOnly = false;
            
            InitializeComponent();
            
            this.m_PlanningGrid.BorderStyle = BorderStyle.None;
            
			// Starting the guard at construction time means a double-click within the first second
			// is ignored.
			this.m_LastDoubleClick = DateTime.Now;
			
			this.m_ActiveTask = null;
			this.m_ActiveAppointment = null;
        }

        #endregion

        #region Méthodes Base

        public override void Translate()
        {
            this.addTaskToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddTask);
        }
        protected override void Initialize()
        {
            addTaskToolStripMenuItem.Image = Image.FromFile("./Resources/add_task.png");
			RefreshPlanning();
        }

        #endregion

        #region Méthodes Publiques

        public void SetActiveTask(ref Kernel.Task iTask)
        {
            m_ActiveTask = iTask;
        }
        public void SetWeekPlanning(Boolean iIs)
        {
            m_IsWeekPlanning = iIs;
        }
        /// <summary>
        /// Read-only mode removes the context menu, which takes away Add Task. The double-click
        /// handler checks the same flag.
        /// </summary>
        public void SetReadOnly(Boolean iIs)
        {
            m_IsReadOnly = iIs;
            
            if( m_IsReadOnly )
            {
                this.m_PlanningGrid.ContextMenuStrip = null;
            }
            else
            {
                this.m_PlanningGrid.ContextMenuStrip = this.contextMenuStrip1;
            }
        }

        #endregion

        #region Méthodes Privées

        private void LoadPlanning(DateTime iDate)
        {
            // Clearing the selection stops GetBeginOfSelection from reading a cell left over from
            // the previous range.
            this.m_PlanningGrid.Grid.Selection.ResetSelection(false);

            if (m_ActiveTask != null)
            {
                // Removing and re-adding keeps a single copy of the active task and paints it
                // LightSteelBlue over its kind colour.
                m_PlanningGrid.Appointments.Remove(m_ActiveAppointment);
                m_ActiveAppointment = AddAppointment(m_ActiveTask);
                m_ActiveAppointment.View.BackColor = Color.LightSteelBlue;
            }
            
            if (m_IsWeekPlanning)
            {
                DayOfWeek dow = iDate.DayOfWeek;
                double deltaDays = 0;

                // Monday matches no case and keeps 0. Every other day steps back to Monday:
                // Thursday gives -3, and d2 is then the Sunday six days later.
                switch(dow)
                {
                    case DayOfWeek.Tuesday:
                        deltaDays = -1;
                        break;
                    case DayOfWeek.Wednesday:
                        deltaDays = -2;
                        break;
                    case DayOfWeek.Thursday:
                        deltaDays = -3;
                        break;
                    case DayOfWeek.Friday:
                        deltaDays = -4;
                        break;
                    case DayOfWeek.Saturday:
                        deltaDays = -5;
                        break;
                    case DayOfWeek.Sunday:
                        deltaDays = -6;
                        break;
                }

                DateTime d1 = iDate.AddDays(deltaDays);
                DateTime d2 = d1.AddDays(6);

                m_StartDate = new DateTime(d1.Year, d1.Month, d1.Day, (int)m_MinHour, 0, 0);
                m_EndDate = new DateTime(d2.Year, d2.Month, d2.Day, (int)m_MaxHour-1, 0, 0);

                    m_PlanningGrid.LoadPlanning(m_StartDate,
                                                m_EndDate,
                                                MinTaskLength);
            }
            else
            {
                // Day mode uses the same hour bounds on the single day iDate.
                m_StartDate = new DateTime(iDate.Year, iDate.Month, iDate.Day, (int)m_MinHour, 0, 0);
                m_EndDate = new DateTime(iDate.Year, iDate.Month, iDate.Day, (int)m_MaxHour-1, 0, 0);

                    m_PlanningGrid.LoadPlanning(m_StartDate,
                                                m_EndDate,
                                                MinTaskLength);
            }

            // Remembered so RefreshPlanning reloads the same day or week.
            m_SelectedDate = iDate;
        }
        /// <summary>
        /// Builds an appointment from the task's title and times. It colours the appointment with
        /// the parameter that matches the task kind, adds it to the grid and returns it.
        /// </summary>
        private IAppointment AddAppointment(Kernel.Task iTask)
        {
                IAppointment apt_1 = new AppointmentBase(iTask.Title,
                                                         iTask.StartTime,
                                                         iTask.EndTime);
                String bgCol = "";
                switch( iTask.Kind )
                {
                    case Task.TaskKind.Undefined:
                        m_DataManager.GetParamValue("TaskColorUndefined", ref bgCol);
                        break;
                    case Task.TaskKind.Rdv:
                        m_DataManager.GetParamValue("TaskColorRdv", ref bgCol);
                        break;
                    case Task.TaskKind.Meeting:
                        m_DataManager.GetParamValue("TaskColorMeeting", ref bgCol);
                        break;
                    case Task.TaskKind.Phone:
                        m_DataManager.GetParamValue("TaskColorPhone", ref bgCol);
                        break;
                    case Task.TaskKind.Mail:
                        m_DataManager.GetParamValue("TaskColorMail", ref bgCol);
                        break;
                }
                apt_1.View.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
                // The parameter holds a signed integer ARGB value; for example "-16776961" is
                // 0xFF0000FF, opaque blue.
                apt_1.View.BackColor = Color.FromArgb(int.Parse(bgCol));
                m_PlanningGrid.Appointments.Add(apt_1);
                return apt_1;
        }
        public void RefreshPlanning()
        {
            // Hours setting
            m_DataManager.GetParamValue("TaskMinHour", ref m_MinHour);
            // Read before the appointments are built, because LoadPlanning builds its range from
            // these bounds.
            m_DataManager.GetParamValue("TaskMaxHour", ref m_MaxHour);

            m_PlanningGrid.Appointments.Clear();
            List<Kernel.Task> tasks = m_DataManager.GetAllTasks();
                        
            IAppointment app;
            
            foreach(Task tt in tasks)
            {
				app = AddAppointment(tt);
            	
            	// Matching by id finds the active task's appointment among the stored tasks.
            	if( m_ActiveTask != null && m_ActiveTask.GetId() == tt.GetId() )
            	{
            		m_ActiveAppointment = app;
            	}
            }
            
            // An active task whose id is -1 gets an appointment of its own here.
            if( m_ActiveTask != null && m_ActiveTask.GetId() == -1 )
            {
            	m_ActiveAppointment = AddAppointment(m_ActiveTask);
            }
            
            // LoadPlanning then swaps the active appointment for a new, highlighted one, so one
            // copy remains.
            LoadPlanning(m_SelectedDate);
        }
        /// <summary>
        /// Exports the whole grid to a bitmap and rotates it 270 degrees. It saves the bitmap to
        /// GridTmp.png in the working directory and disposes it before the modal preview opens that
        /// file.
        /// </summary>
        public void Print()
        {
            SourceGrid.Exporter.Image iex = new SourceGrid.Exporter.Image();
            Bitmap b = iex.Export(m_PlanningGrid.Grid,
                                 new SourceGrid.Range(0, 0,
                                        m_PlanningGrid.Grid.RowsCount-1,
                                        m_PlanningGrid.Grid.ColumnsCount-1));
            b.RotateFlip(RotateFlipType.Rotate270FlipNone);
            b.Save("./GridTmp.png", ImageFormat.Png);
            b.Dispose();
            
            PreviewForm prev = new PreviewForm("./GridTmp.png");
            prev.SetKernel(ref m_DataManager, ref m_Translation);
            prev.ShowDialog();
            prev.Dispose();
        }
        /// <summary>
        /// Turns the active cell into a time. Rows and columns below 2 give DateTime.MinValue.
        /// Otherwise the column offset counts days and the row offset counts MinTaskLength steps,
        /// so column 4, row 5 with a Monday 08:00 start gives Wednesday 09:30.
        /// </summary>
        public DateTime GetBeginOfSelection()
        {
            DateTime tmp = DateTime.MinValue;
            SourceGrid.Position sel = this.m_PlanningGrid.Grid.Selection.ActivePosition;
            int col = sel.Column;
            int row = this.m_PlanningGrid.Grid.Selection.ActivePosition.Row;

            if( col >= 2 && row >= 2 )
            {
                double deltaDays = col - 2;
                double deltaMinutes = (row-2)*MinTaskLength;
                
                tmp = m_PlanningGrid.DateTimeStart;
                tmp = tmp.AddDays(deltaDays);
                tmp = tmp.AddMinutes(deltaMinutes);
            }
            return tmp;
        }
        public void SetDate(DateTime iDate)
        {
            LoadPlanning(iDate);
        }
        private void AddTask(DateTime iDateTime)
        {
            Kernel.Task tt = new Kernel.Task();
            tt.StartTime = iDateTime;
            tt.EndTime = iDateTime.AddMinutes(MinTaskLength);
            
            AddTask(ref tt);
        }
        private void AddTask()
        {
            Kernel.Task tt = new Kernel.Task();

            AddTask(ref tt);
        }
        /// <summary>
        /// Opens the task editor. The grid and the other views refresh only when the task was saved
        /// or removed.
        /// </summary>
        private void AddTask(ref Kernel.Task iTask)
        {
            CommonUI.UserAction uAct = CommonUI.EditTask(ref iTask);
            if( uAct == CommonUI.UserAction.Saved || 
			      uAct == CommonUI.UserAction.Removed )
			{
				RefreshPlanning();
				CommonUI.RefreshAll();
			}
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// Uses the selected cell's time when there is one. Otherwise day mode starts the task at
        /// the day's first hour and week mode opens a task with no times set.
        /// </summary>
        private void addTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime sel = GetBeginOfSelection();

            if( sel > DateTime.MinValue )
            {
                AddTask(sel);
            }
            else
            {
              if (!m_IsWeekPlanning)
              {
                  AddTask(m_PlanningGrid.DateTimeStart);
              }
              else
              {
                  AddTask();
              }
            }
        }
        private void m_PlanningGrid_AppointmentDoubleClick(object sender, AppointmentEventArgs e)
        {
            if( !m_IsReadOnly )
            {
                TimeSpan dtime = DateTime.Now.Subtract(m_LastDoubleClick);
                
                if( dtime.TotalSeconds >= 1 )
                {
                    if( e.Appointment != null )
                    {
                        DateTime begin = e.Appointment.DateTimeStart;
                        DateTime end = e.Appointment.DateTimeEnd;
                        string title = e.Appointment.Title;
                        
                        // The task is looked up by the appointment's start, end and title.
                        Kernel.Task task = this.m_DataManager.GetTask(begin, end, title);
                        
                        CommonUI.UserAction uAct = CommonUI.EditTask(ref task);
                        if( uAct == CommonUI.UserAction.Saved || 
                            uAct == CommonUI.UserAction.Removed )
                        {
                            RefreshPlanning();
                            CommonUI.RefreshAll();
                        }
                    }
                    else
                    {
                        // An empty slot was double-clicked, so a new task takes the slot range the
                        // event reports.
                        Kernel.Task tt = new Kernel.Task();
                        tt.StartTime = e.DateTimeStart;
                        tt.EndTime = e.DateTimeEnd;
                        AddTask(ref tt);
                    }
                
                    // Only handled double-clicks restart the one-second guard.
                    m_LastDoubleClick = DateTime.Now;
                }
            }
        }
        #endregion

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addTaskToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_PlanningGrid = new SourceGrid.Planning.PlanningGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PlanningGrid
            // 
            this.m_PlanningGrid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_PlanningGrid.ContextMenuStrip = this.contextMenuStrip1;
            this.m_PlanningGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PlanningGrid.Location = new System.Drawing.Point(0, 0);
            this.m_PlanningGrid.Name = "m_PlanningGrid";
            this.m_PlanningGrid.Size = new System.Drawing.Size(150, 150);
            this.m_PlanningGrid.TabIndex = 3;
            this.m_PlanningGrid.AppointmentDoubleClick += new SourceGrid.Planning.PlanningGrid.AppointmentEventHandler(this.m_PlanningGrid_AppointmentDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTaskToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(127, 26);
            // 
            // addTaskToolStripMenuItem
            // 
            this.addTaskToolStripMenuItem.Name = "addTaskToolStripMenuItem";
            this.addTaskToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.addTaskToolStripMenuItem.Text = "AddTask";
            this.addTaskToolStripMenuItem.Click += new System.EventHandler(this.addTaskToolStripMenuItem_Click);
            // 
            // AgendaPlanningControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_PlanningGrid);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "AgendaPlanningControl";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
