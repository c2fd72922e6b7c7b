/*
 * Shows one kind of stored item at a time (alerts, cards, notes, projects or tasks) in a read-only
 * grid, chosen by a row of radio buttons. Each Show method cuts the grid back to its icon column,
 * adds the columns for its kind, fills one row per item fetched from m_DataManager, keeps the item
 * in the row's Tag, then sorts and resizes. RefreshGrid and the radio handlers both lead into
 * these methods. The double-click handler reads the checked button again to decide which type to
 * cast the Tag to, so the grid's contents and the checked button must stay in step. Translate
 * relabels the buttons and lays them out again after their texts change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Kernel;
using Localization;

namespace Controls
{
    #region DataBrowserControl

    public partial class DataBrowserControl : BaseControl
    {
        #region Initialize

        /// <summary>
        /// Builds the designer layout, in which no radio button starts checked, so the grid stays
        /// empty until a kind is chosen.
        /// </summary>
        public DataBrowserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the translated captions, then places each radio button 6 pixels right of the
        /// control before it, starting from the label, because AutoSize changes widths with the
        /// translated text. With the designer sizes, the label at x 3 with width 30 ends at 33, so
        /// Alerts starts at 39; Alerts is 51 wide, so it ends at 90 and Cards starts at 96.
        /// </summary>
        public override void Translate()
        {
            this.AlertsRadioButton.Text = this.m_Translation.GetText(Translation.KernelTxt.Alert);
            this.CardsRadioButton.Text = this.m_Translation.GetText(Translation.KernelTxt.Card);
            this.NotesRadioButton.Text = this.m_Translation.GetText(Translation.KernelTxt.Note);
            this.ProjectsRadioButton.Text = this.m_Translation.GetText(Translation.KernelTxt.Project);
            this.TasksRadioButton.Text = this.m_Translation.GetText(Translation.KernelTxt.Task);

            this.DataLabel.Text = this.m_Translation.GetText(Translation.MiscTxt.DataKind) + " :";

            // Each Left reads the Right of the control placed just before it, so these lines must
            // run in this order and only after all texts are set.
            this.AlertsRadioButton.Left = this.DataLabel.Right + 6;
            this.CardsRadioButton.Left = this.AlertsRadioButton.Right + 6;
            this.NotesRadioButton.Left = this.CardsRadioButton.Right + 6;
            this.ProjectsRadioButton.Left = this.NotesRadioButton.Right + 6;
            this.TasksRadioButton.Left = this.ProjectsRadioButton.Right + 6;
        }

        /// <summary>
        /// Starts with no rows; the text columns are only created by one of the Show methods.
        /// </summary>
        protected override void Initialize()
        {
            this.m_DataGridView.RowCount = 0;
        }

        /// <summary>
        /// Rebuilds whichever view is selected, which fetches the items again from the data
        /// manager.
        /// </summary>
        public override void RefreshAll()
        {
            this.RefreshGrid();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the grid as the alert view: icon, alert time, title, description, creation and
        /// update dates, with past alerts tinted.
        /// </summary>
        private void ShowAlerts()
        {
            // Setting ColumnCount to 1 removes every column added by the previous view and keeps
            // the designer's Icon column at index 0, so in each row the image sits in cell 0 and
            // the first text column in cell 1. The next line then empties the rows of the previous
            // view.
            this.m_DataGridView.ColumnCount = 1;

            this.m_DataGridView.RowCount = 0;

            this.m_DataGridView.Columns.Add("Date", this.m_Translation.GetText(Translation.MiscTxt.Date));
            this.m_DataGridView.Columns.Add("Title", this.m_Translation.GetText(Translation.MiscTxt.Title));
            this.m_DataGridView.Columns.Add("Description", this.m_Translation.GetText(Translation.MiscTxt.Description));
            this.m_DataGridView.Columns.Add("Creation", this.m_Translation.GetText(Translation.ColumnTxt.CreationDate));
            this.m_DataGridView.Columns.Add("Update", this.m_Translation.GetText(Translation.ColumnTxt.UpdateDate));

            foreach (Alert lAlert in this.m_DataManager.GetAllAlerts())
            {
                DataGridViewRow lRow = new DataGridViewRow();
                // CreateCells gives the row one cell per current grid column, which is why the
                // columns must be added before this loop.
                lRow.CreateCells(this.m_DataGridView);

                // The Tag keeps the Alert itself, so the double-click handler can pass the same
                // object to the editor.
                lRow.Tag = lAlert;
                // The image is read for each row from a path relative to the process's working
                // directory.
                lRow.Cells[0].Value = Image.FromFile("./Resources/alert.png");
                lRow.Cells[1].Value = lAlert.AlertTime.ToString("yyyy/MM/dd - HH:mm");
                // The cell shows the text returned by GetResizeText while the tooltip keeps the
                // full title; descriptions use a limit of 40 instead of 30.
                lRow.Cells[2].Value = CommonUI.GetResizeText(lAlert.Title, 30);
                lRow.Cells[2].ToolTipText = lAlert.Title;
                lRow.Cells[3].Value = CommonUI.GetResizeText(lAlert.Description, 40);
                lRow.Cells[3].ToolTipText = lAlert.Description;
                lRow.Cells[4].Value = lAlert.CreationTime.ToString("yyyy/MM/dd");
                lRow.Cells[5].Value = lAlert.UpdateTime.ToString("yyyy/MM/dd");

                // An alert whose time has already passed is tinted across all six cells, icon
                // included, indexes 0 to 5.
                if (lAlert.AlertTime < DateTime.Now)
                {
                    for (int i = 0; i <= 5; i ++)
                    {
                        lRow.Cells[i].Style.BackColor = Color.LightSalmon;
                    }
                }

                this.m_DataGridView.Rows.Add(lRow);
            }

            // The sort compares the formatted strings, not DateTime values; the year-first,
            // zero-padded format orders them the same way as time (month 09 before 10), so
            // Descending puts the latest alert first.
            this.m_DataGridView.Sort(this.m_DataGridView.Columns[1], ListSortDirection.Descending);
            this.m_DataGridView.AutoResizeColumns();
        }

        /// <summary>
        /// Same rebuild as ShowAlerts with title, card model name, description and dates; column 1
        /// is the shortened title, so rows sort from A to Z.
        /// </summary>
        private void ShowCards()
        {
            this.m_DataGridView.ColumnCount = 1;

            this.m_DataGridView.RowCount = 0;

            this.m_DataGridView.Columns.Add("Title", this.m_Translation.GetText(Translation.MiscTxt.Title));
            this.m_DataGridView.Columns.Add("Model", this.m_Translation.GetText(Translation.KernelTxt.CardModel));
           this.m_DataGridView.Columns.Add("Description", this.m_Translation.GetText(Translation.MiscTxt.Description));
            this.m_DataGridView.Columns.Add("Creation", this.m_Translation.GetText(Translation.ColumnTxt.CreationDate));
            this.m_DataGridView.Columns.Add("Update", this.m_Translation.GetText(Translation.ColumnTxt.UpdateDate));

            foreach (Card lCard in this.m_DataManager.GetAllCards())
            {
                DataGridViewRow lRow = new DataGridViewRow();
                lRow.CreateCells(this.m_DataGridView);

                lRow.Tag = lCard;
                lRow.Cells[0].Value = Image.FromFile("./Resources/card.png");
                // GetTitle is called once and its result serves both the cell text and the
                // tooltip.
                string lTitle = lCard.GetTitle();
                lRow.Cells[1].Value = CommonUI.GetResizeText(lTitle, 30);
                lRow.Cells[1].ToolTipText = lTitle;
                lRow.Cells[2].Value = lCard.GetModel().Name;
               lRow.Cells[3].Value = CommonUI.GetResizeText(lCard.Description, 40);
                lRow.Cells[3].ToolTipText = lCard.Description;
                lRow.Cells[4].Value = lCard.CreationTime.ToString("yyyy/MM/dd");
                lRow.Cells[5].Value = lCard.UpdateTime.ToString("yyyy/MM/dd");

                this.m_DataGridView.Rows.Add(lRow);
            }

            this.m_DataGridView.Sort(this.m_DataGridView.Columns[1], ListSortDirection.Ascending);
            this.m_DataGridView.AutoResizeColumns();
        }

        /// <summary>
        /// Note view with only four text columns after the icon, so the dates land in cells 3 and
        /// 4; rows sort by shortened title, ascending.
        /// </summary>
        private void ShowNotes()
        {
            this.m_DataGridView.ColumnCount = 1;

            this.m_DataGridView.RowCount = 0;

            this.m_DataGridView.Columns.Add("Title", this.m_Translation.GetText(Translation.MiscTxt.Title));
            this.m_DataGridView.Columns.Add("Description", this.m_Translation.GetText(Translation.MiscTxt.Description));
            this.m_DataGridView.Columns.Add("Creation", this.m_Translation.GetText(Translation.ColumnTxt.CreationDate));
            this.m_DataGridView.Columns.Add("Update", this.m_Translation.GetText(Translation.ColumnTxt.UpdateDate));

            foreach (Note lNote in this.m_DataManager.GetAllNotes())
            {
                DataGridViewRow lRow = new DataGridViewRow();
                lRow.CreateCells(this.m_DataGridView);

                lRow.Tag = lNote;
                lRow.Cells[0].Value = Image.FromFile("./Resources/note.png");
                lRow.Cells[1].Value = CommonUI.GetResizeText(lNote.Title, 30);
                lRow.Cells[1].ToolTipText = lNote.Title;
                lRow.Cells[2].Value = CommonUI.GetResizeText(lNote.Description, 40);
                lRow.Cells[2].ToolTipText = lNote.Description;
                lRow.Cells[3].Value = lNote.CreationTime.ToString("yyyy/MM/dd");
                lRow.Cells[4].Value = lNote.UpdateTime.ToString("yyyy/MM/dd");

                this.m_DataGridView.Rows.Add(lRow);
            }

            this.m_DataGridView.Sort(this.m_DataGridView.Columns[1], ListSortDirection.Ascending);
            this.m_DataGridView.AutoResizeColumns();
        }

        /// <summary>
        /// Project view with six text columns; finished projects are greyed across all seven cells,
        /// indexes 0 to 6.
        /// </summary>
        private void ShowProjects()
        {
            this.m_DataGridView.ColumnCount = 1;

            this.m_DataGridView.RowCount = 0;

            this.m_DataGridView.Columns.Add("Status", this.m_Translation.GetText(Translation.MiscTxt.Status));
            this.m_DataGridView.Columns.Add("Priority", this.m_Translation.GetText(Translation.MiscTxt.Priority));
            this.m_DataGridView.Columns.Add("Title", this.m_Translation.GetText(Translation.MiscTxt.Title));
            this.m_DataGridView.Columns.Add("Description", this.m_Translation.GetText(Translation.MiscTxt.Description));
            this.m_DataGridView.Columns.Add("Creation", this.m_Translation.GetText(Translation.ColumnTxt.CreationDate));
            this.m_DataGridView.Columns.Add("Update", this.m_Translation.GetText(Translation.ColumnTxt.UpdateDate));

            foreach (Project lProject in this.m_DataManager.GetAllProjects())
            {
                DataGridViewRow lRow = new DataGridViewRow();
                lRow.CreateCells(this.m_DataGridView);

                lRow.Tag = lProject;
                lRow.Cells[0].Value = Image.FromFile("./Resources/project.png");
                // GetText receives the status and priority values themselves, so these cells hold
                // their translated labels.
                lRow.Cells[1].Value = this.m_Translation.GetText(lProject.Status);
                lRow.Cells[2].Value = this.m_Translation.GetText(lProject.Priority);
                lRow.Cells[3].Value = CommonUI.GetResizeText(lProject.Title, 30);
                lRow.Cells[3].ToolTipText = lProject.Title;
                lRow.Cells[4].Value = CommonUI.GetResizeText(lProject.Description, 40);
                lRow.Cells[4].ToolTipText = lProject.Description;
                lRow.Cells[5].Value = lProject.CreationTime.ToString("yyyy/MM/dd");
                lRow.Cells[6].Value = lProject.UpdateTime.ToString("yyyy/MM/dd");

                if (lProject.Status == Project.ProjectStatus.Finished)
                {
                    for(int i = 0; i <= 6; i ++)
                    {
                        lRow.Cells[i].Style.BackColor = Color.LightGray;
                    }
                }

                this.m_DataGridView.Rows.Add(lRow);
            }

            // Column 1 is Status here, so rows are grouped by translated status text in ascending
            // order rather than by title.
            this.m_DataGridView.Sort(this.m_DataGridView.Columns[1], ListSortDirection.Ascending);
            this.m_DataGridView.AutoResizeColumns();
        }

        /// <summary>
        /// Task view with eight text columns after the icon.
        /// </summary>
        private void ShowTasks()
        {
            this.m_DataGridView.ColumnCount = 1;

            this.m_DataGridView.RowCount = 0;

            this.m_DataGridView.Columns.Add("Start", this.m_Translation.GetText(Translation.MiscTxt.Start));
            this.m_DataGridView.Columns.Add("Priority", this.m_Translation.GetText(Translation.MiscTxt.Priority));
            this.m_DataGridView.Columns.Add("Status", this.m_Translation.GetText(Translation.MiscTxt.Status));
            this.m_DataGridView.Columns.Add("Kind", this.m_Translation.GetText(Translation.MiscTxt.TaskKind));
            this.m_DataGridView.Columns.Add("Title", this.m_Translation.GetText(Translation.MiscTxt.Title));
            this.m_DataGridView.Columns.Add("Description", this.m_Translation.GetText(Translation.MiscTxt.Description));
            this.m_DataGridView.Columns.Add("Creation", this.m_Translation.GetText(Translation.ColumnTxt.CreationDate));
            this.m_DataGridView.Columns.Add("Update", this.m_Translation.GetText(Translation.ColumnTxt.UpdateDate));

            foreach (Task lTask in this.m_DataManager.GetAllTasks())
            {
                DataGridViewRow lRow = new DataGridViewRow();
                lRow.CreateCells(this.m_DataGridView);

                lRow.Tag = lTask;
                lRow.Cells[0].Value = Image.FromFile("./Resources/task.png");
                lRow.Cells[1].Value = lTask.StartTime.ToString("yyyy/MM/dd - HH:mm");
                lRow.Cells[2].Value = this.m_Translation.GetText(lTask.Priority);
                lRow.Cells[3].Value = this.m_Translation.GetText(lTask.Status);
                lRow.Cells[4].Value = this.m_Translation.GetText(lTask.Kind);
                lRow.Cells[5].Value = CommonUI.GetResizeText(lTask.Title, 30);
                lRow.Cells[5].ToolTipText = lTask.Title;
                lRow.Cells[6].Value = CommonUI.GetResizeText(lTask.Description, 40);
                lRow.Cells[6].ToolTipText = lTask.Description;
                lRow.Cells[7].Value = lTask.CreationTime.ToString("yyyy/MM/dd");
                lRow.Cells[8].Value = lTask.UpdateTime.ToString("yyyy/MM/dd");

                // Grey wins over salmon: a finished task is never tested for lateness, and only
                // unfinished tasks whose start time has passed are tinted, across all nine cells
                // (0 to 8).
                if (lTask.Status == Project.ProjectStatus.Finished)
                {
                    for (int i = 0; i <= 8; i++)
                    {
                        lRow.Cells[i].Style.BackColor = Color.LightGray;
                    }
                }
                else if (lTask.StartTime < DateTime.Now)
                {
                    for (int i = 0; i <= 8; i++)
                    {
                        lRow.Cells[i].Style.BackColor = Color.LightSalmon;
                    }
                }

                this.m_DataGridView.Rows.Add(lRow);
            }

            // Column 1 holds the start time in the year-first format, so the descending string
            // sort lists the latest start first.
            this.m_DataGridView.Sort(this.m_DataGridView.Columns[1], ListSortDirection.Descending);
            this.m_DataGridView.AutoResizeColumns();
        }

        /// <summary>
        /// Picks the view from the checked radio button; when none is checked, as after
        /// construction, nothing is rebuilt and the grid keeps what it shows.
        /// </summary>
        private void RefreshGrid()
        {
            if (this.AlertsRadioButton.Checked == true)
            {
                this.ShowAlerts();
            }
            else if (this.CardsRadioButton.Checked == true)
            {
                this.ShowCards();
            }
            else if (this.NotesRadioButton.Checked == true)
            {
                this.ShowNotes();
            }
            else if (this.ProjectsRadioButton.Checked == true)
            {
                this.ShowProjects();
            }
            else if (this.TasksRadioButton.Checked == true)
            {
                this.ShowTasks();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Opens the item behind a double-clicked row; RowIndex is -1 for a click on the column
        /// header, and that case is skipped.
        /// </summary>
        private void m_DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e != null && e.RowIndex >= 0)
            {
                // The Tag is cast to the type of the view named by the checked button, which
                // matches the rows as long as the grid was last built by that button's Show
                // method.
                if (this.AlertsRadioButton.Checked == true)
                {
                    Alert lAlert = (Alert)this.m_DataGridView.Rows[e.RowIndex].Tag;
                    // The item is passed by reference to CommonUI, and this handler does not
                    // rebuild the grid afterwards.
                    CommonUI.EditAlert(ref lAlert);
                }
                else if (this.CardsRadioButton.Checked == true)
                {
                    Card lCard = (Card)this.m_DataGridView.Rows[e.RowIndex].Tag;
                    CommonUI.ShowCard(ref lCard);
                }
                else if (this.NotesRadioButton.Checked == true)
                {
                    Note lNote = (Note)this.m_DataGridView.Rows[e.RowIndex].Tag;
                    CommonUI.EditNote(ref lNote);
                }
                else if (this.ProjectsRadioButton.Checked == true)
                {
                    Project lProject = (Project)this.m_DataGridView.Rows[e.RowIndex].Tag;
                    CommonUI.ShowProject(ref lProject);
                }
                else if (this.TasksRadioButton.Checked == true)
                {
                    Task lTask = (Task)this.m_DataGridView.Rows[e.RowIndex].Tag;
                    CommonUI.EditTask(ref lTask);
                }
            }
        }

        /// <summary>
        /// CheckedChanged is raised both when the button becomes checked and when it loses the
        /// check, and this handler rebuilds the alert view in either case; the other four handlers
        /// behave the same way for their kinds.
        /// </summary>
        private void AlertsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowAlerts();
        }

        private void CardsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowCards();
        }

        private void NotesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowNotes();
        }

        private void ProjectsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowProjects();
        }

        private void TasksRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowTasks();
        }

        #endregion    
    }

    #endregion
}
