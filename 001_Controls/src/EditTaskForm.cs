/*
 * Edits one Task in a dialog. The constructor keeps a snapshot of the task's fields, and
 * Initialize fills the controls from the task and from the TaskMinHour and TaskMaxHour parameters.
 * Edits to the date and time combos pass through UpdateDate, which keeps begin before end, and
 * through UpdatePreview, which writes into m_Task and refreshes the read-only planning preview.
 * SaveButton_Click copies every field into m_Task, asks about slot conflicts and hour limits, and
 * stores the task and its links only if every check passes. Closing without a save restores the
 * snapshot, and Remove deletes the task by id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using Kernel;

namespace Controls
{
	public partial class EditTaskForm : BaseForm
	{
		/// <summary>
		/// Shared with the caller and edited live: UpdatePreview writes start, end and title into
		/// it before any save, and a refused save writes the other fields, so Cancel must put them
		/// back.
		/// </summary>
		public Task m_Task;

		/// <summary>
		/// Snapshot taken in the constructor. Cancel writes it back, and SaveButton_Click compares
		/// the form against it to decide m_HasChanged.
		/// </summary>
		private DateTime m_InitialStartTime;
		private DateTime m_InitialEndTime;
		private string m_InitialTitle;
		private string m_InitialDescription;
		private Task.TaskKind m_InitialKind;
		private Kernel.Action.ActionPriority m_InitialPriority;
		private Project.ProjectStatus m_InitialStatus;

		/// <summary>
		/// Stays false until Initialize has filled every control. Until then UpdateDate and
		/// UpdatePreview do nothing, so the SelectedIndexChanged events raised while the combos are
		/// filled neither parse half-set texts nor write into m_Task.
		/// </summary>
		private bool m_InitOk;

		/// <summary>
		/// Only the reference is copied. Edits reach the caller through the shared object, and
		/// RemoveButton_Click's m_Task = null does not clear the caller's variable.
		/// </summary>
		public EditTaskForm(ref Task iTask)
		{
			InitializeComponent();

			m_Task = iTask;
			m_InitialStartTime = m_Task.StartTime;
			m_InitialEndTime = m_Task.EndTime;
			m_InitialTitle = m_Task.Title;
			m_InitialDescription = m_Task.Description;
			m_InitialKind = m_Task.Kind;
			m_InitialPriority = m_Task.Priority;
			m_InitialStatus = m_Task.Status;

			m_InitOk = false;
		}

		protected override void Translate()
		{
			SetTitle(m_Translation.GetText(Translation.FormTxt.EditTask), m_Task.CreationTime, m_Task.UpdateTime);

			// Groupbox labels
			timeGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Schedule);
			settingsGroupBox.Text = m_Translation.GetText(Translation.MenuTxt.Params);
			linksGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Links);
			descGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Description);
			PreviewGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.PlanningPreview);

			// Labels and buttons
			addLinksbutton.Text = m_Translation.GetText(Translation.ButtonTxt.Add);
			removeLinksButton.Text = m_Translation.GetText(Translation.ButtonTxt.Delete);
			priorityLabel.Text = m_Translation.GetText(Translation.MiscTxt.Priority);
			statusLabel.Text = m_Translation.GetText(Translation.MiscTxt.Status);
			titleLabel.Text = m_Translation.GetText(Translation.MiscTxt.Title);
			typeLabel.Text = m_Translation.GetText(Translation.MiscTxt.TaskKindFull);
			beginLabel.Text = m_Translation.GetText(Translation.MiscTxt.Start);
			// These lines run after the label texts are set, because AutoSize has just changed the
			// labels' widths. The picker starts 6 pixels right of the Begin label and ends 12
			// pixels before the begin-hour combo. The End label is right-aligned 6 pixels left of
			// the end-hour combo.
			taskDateTimePicker.Left = beginLabel.Right + 6;
			taskDateTimePicker.Width = beginHComboBox.Left - 12 - taskDateTimePicker.Left;
			endLabel.Text = m_Translation.GetText(Translation.MiscTxt.End);
			endLabel.Left = endHComboBox.Left - 6 - endLabel.Width;

			// Combos
			taskTypeComboBox.Items.Clear();
			// Items are added in enum order. Initialize and SaveButton_Click convert between
			// SelectedIndex and Task.TaskKind, ActionPriority and ProjectStatus by a plain cast.
			// Clear keeps a repeated call from duplicating items.
			taskTypeComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.TaskKindUndefined));
			taskTypeComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.TaskKindRdv));
			taskTypeComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.TaskKindMeeting));
			taskTypeComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.TaskKindPhone));
			taskTypeComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.TaskKindMail));

			priorityComboBox.Items.Clear();
			priorityComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.PriorityVeryHigh));
			priorityComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.PriorityHigh));
			priorityComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.PriorityMedium));
			priorityComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.PriorityLow));

			statusComboBox.Items.Clear();
			statusComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusNotConfirmed));
			statusComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusConfirmed));
			statusComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusPostponed));
			statusComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusStarted));
			statusComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusFinished));

			SaveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Save);
			RemoveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Delete);
			CloseButton.Text = m_Translation.GetText(Translation.ButtonTxt.Close);
			PrintButton.Text = m_Translation.GetText(Translation.ButtonTxt.Print);
		}

		protected override void Initialize()
		{
			// The preview is set up as a single-day, read-only view with m_Task as the active
			// task.
			m_AgendaPlanningControl.SetWeekPlanning(false);
			m_AgendaPlanningControl.SetReadOnly(true);
			m_AgendaPlanningControl.SetActiveTask(ref m_Task);
			m_AgendaPlanningControl.SetKernel(ref m_DataManager, ref m_Translation);

			// Images go in at index 0 (card) and index 1 (project). The relative paths are
			// resolved against the current working directory.
			System.Windows.Forms.ImageList itsmall = new System.Windows.Forms.ImageList();
			itsmall.Images.Add(Image.FromFile("./Resources/card.png"));
			itsmall.Images.Add(Image.FromFile("./Resources/project.png"));
			linksListView.SmallImageList = itsmall;

			// Needs the combos already filled by Translate; setting a SelectedIndex beyond the
			// item count throws ArgumentOutOfRangeException.
			taskTypeComboBox.SelectedIndex = (int)m_Task.Kind;
			priorityComboBox.SelectedIndex = (int)m_Task.Priority;
			statusComboBox.SelectedIndex = (int)m_Task.Status;

			// A DateTimePicker cannot hold DateTime.MinValue or MaxValue. An unset start (0 ticks)
			// therefore shows the date two days from now instead.
			if (m_Task.StartTime > DateTime.MinValue && m_Task.StartTime < DateTime.MaxValue)
			{
				taskDateTimePicker.Value = m_Task.StartTime;
			}
			else
			{
				taskDateTimePicker.Value = DateTime.Now.AddDays(2);
			}

			int index = 0;

			// Default hours used below when the task has no start or no end, and again in
			// SaveButton_Click as warning limits.
			long APbegin = 0;
			long APend = 0;
			m_DataManager.GetParamValue("TaskMinHour", ref APbegin);
			int begin = (int)APbegin;
			m_DataManager.GetParamValue("TaskMaxHour", ref APend);
			int end = (int)APend;

			// Both hour combos get 00 to 23. A matching hour is selected only when that time is
			// set, meaning it has non-zero Ticks.
			for (int h = 0; h < 24; h++)
			{
				index = beginHComboBox.Items.Add(h.ToString("D2"));
				if (m_Task.StartTime.Ticks != 0 && h == m_Task.StartTime.Hour)
				{
					beginHComboBox.SelectedIndex = index;
				}
				index = endHComboBox.Items.Add(h.ToString("D2"));
				if (m_Task.EndTime.Ticks != 0 && h == m_Task.EndTime.Hour)
				{
					endHComboBox.SelectedIndex = index;
				}
			}

			// Only :00 and :30 are offered; any other stored minute selects no item and is put in
			// the combo's text below.
			for (int m = 0; m < 60; m += 30)
			{
				index = beginMComboBox.Items.Add(m.ToString("D2"));
				if (m_Task.StartTime.Ticks != 0 && m == m_Task.StartTime.Minute)
				{
					beginMComboBox.SelectedIndex = index;
				}
				index = endMComboBox.Items.Add(m.ToString("D2"));
				if (m_Task.EndTime.Ticks != 0 && m == m_Task.EndTime.Minute)
				{
					endMComboBox.SelectedIndex = index;
				}
			}

			// An unset start falls back to TaskMinHour:00; for example, a TaskMinHour of 8 gives
			// 08:00. The end below works the same way with TaskMaxHour.
			if (m_Task.StartTime.Ticks == 0)
			{
				beginHComboBox.Text = begin.ToString("D2");
				beginMComboBox.Text = "00";
			}
			else
			{
				beginMComboBox.Text = m_Task.StartTime.Minute.ToString("D2");
			}

			if (m_Task.EndTime.Ticks == 0)
			{
				endHComboBox.Text = end.ToString("D2");
				endMComboBox.Text = "00";
			}
			else
			{
				endMComboBox.Text = m_Task.EndTime.Minute.ToString("D2");
			}

			m_AgendaPlanningControl.SetDate(taskDateTimePicker.Value);

			if (m_Task.Title.Length > 0)
			{
				titleTextBox.Text = m_Task.Title;
			}
			else
			{
				titleTextBox.Text = m_Translation.GetText(Translation.KernelTxt.NewTaskTitle);
			}

			// Convert to string array
			string[] temp = m_Task.Description.Split(new char[] { '\n' });
			// Splitting on '\n' mirrors the "\n" join in SaveButton_Click. An empty description
			// becomes one empty line.
			descTextBox.Lines = temp;

			LoadLinks("Task", m_Task.GetId(), linksListView);

			// Set only after every control is filled. A task missing its start or its end then
			// runs UpdateDate(true) once, so an end that is not after the begin is pushed forward;
			// with both defaults at 08:00, the end becomes 08:00 plus MinTaskLength. UpdatePreview
			// is not called here, so m_Task's times are left unchanged.
			m_InitOk = true;
			if (m_Task.StartTime.Ticks == 0)
			{
				UpdateDate(true);
			}
			else if (m_Task.EndTime.Ticks == 0)
			{
				UpdateDate(true);
			}
		}

		/// <summary>
		/// The link overrides and handlers all pass linksListView to the shared link helpers, which
		/// manage its items.
		/// </summary>
		public override void AddLink(ref Card iCard)
		{
			AddLink(ref iCard, linksListView);
		}

		public override void AddLink(ref Project iProject)
		{
			AddLink(ref iProject, linksListView);
		}

		private void addLinksbutton_Click(object sender, EventArgs e)
		{
			AddLink(true, true, linksListView);
		}

		private void removeLinksButton_Click(object sender, EventArgs e)
		{
			RemoveLinks(linksListView);
		}

		private void linksListView_DoubleClick(object sender, EventArgs e)
		{
			ListViewDoubleClick(linksListView);
		}

		/// <summary>
		/// The null check covers a removed task, whose reference RemoveButton_Click has cleared.
		/// Links need no restore, because only SaveLinks writes them, on a successful save.
		/// </summary>
		private void Cancel()
		{
			if (m_Task != null)
			{
				m_Task.StartTime = m_InitialStartTime;
				m_Task.EndTime = m_InitialEndTime;
				m_Task.Title = m_InitialTitle;
				m_Task.Description = m_InitialDescription;
				m_Task.Kind = m_InitialKind;
				m_Task.Priority = m_InitialPriority;
				m_Task.Status = m_InitialStatus;
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			// Restores before the result is set, so the caller sees the original values together
			// with DialogResult.Cancel.
			Cancel();
			DialogResult = DialogResult.Cancel;
			Hide();
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			// Removed in m_UserAction makes EditTaskForm_FormClosing call Cancel, which then skips
			// the restore because m_Task is null.
			m_DataManager.RemoveTask(m_Task.GetId());
			m_Task = null;
			DialogResult = DialogResult.OK;
			m_HasChanged = true;
			m_UserAction = CommonUI.UserAction.Removed;
			Hide();
		}

		/// <summary>
		/// Rebuilds begin and end on the picker's day from the four combo texts. When end is not
		/// after begin, it moves the side the user did not edit to MinTaskLength minutes away and
		/// writes that side back into its combos. For a 30-minute length, changing begin to 10:00
		/// while end is 09:30 gives 10:30. A non-numeric text or an out-of-range value throws
		/// inside the try, and the combos are left as they are.
		/// </summary>
		private void UpdateDate(bool iBeginChanged)
		{
			if (m_InitOk)
			{
				try
				{
					int year = taskDateTimePicker.Value.Year;
					int month = taskDateTimePicker.Value.Month;
					int day = taskDateTimePicker.Value.Day;

					int h = int.Parse(beginHComboBox.Text);
					int m = int.Parse(beginMComboBox.Text);
					DateTime begin = new DateTime(year, month, day, h, m, 0);

					h = int.Parse(endHComboBox.Text);
					m = int.Parse(endMComboBox.Text);
					DateTime end = new DateTime(year, month, day, h, m, 0);

					if (begin >= end)
					{
						double len = AgendaPlanningControl.MinTaskLength;
						if (iBeginChanged)
						{
							end = begin.AddMinutes(len);
							endHComboBox.Text = end.Hour.ToString("D2");
							endMComboBox.Text = end.Minute.ToString("D2");
						}
						else
						{
							begin = end.AddMinutes(-len);
							beginHComboBox.Text = begin.Hour.ToString("D2");
							beginMComboBox.Text = begin.Minute.ToString("D2");
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Title, start and end are written straight into m_Task on every edit, then the preview is
		/// redrawn for the picker's date. int.Parse throws FormatException on a non-numeric combo
		/// text, and nothing in this method catches it.
		/// </summary>
		private void UpdatePreview()
		{
			if (m_InitOk)
			{
				m_Task.Title = titleTextBox.Text.Trim();

				int year = taskDateTimePicker.Value.Year;
				int month = taskDateTimePicker.Value.Month;
				int day = taskDateTimePicker.Value.Day;

				int h = int.Parse(beginHComboBox.Text);
				int m = int.Parse(beginMComboBox.Text);
				m_Task.StartTime = new DateTime(year, month, day, h, m, 0);

				h = int.Parse(endHComboBox.Text);
				m = int.Parse(endMComboBox.Text);
				m_Task.EndTime = new DateTime(year, month, day, h, m, 0);

				m_AgendaPlanningControl.SetDate(taskDateTimePicker.Value);
			}
		}

		/// <summary>
		/// Every field is copied into m_Task before any check runs. A refused save therefore leaves
		/// the form open with m_Task already holding the new values.
		/// </summary>
		private void SaveButton_Click(object sender, EventArgs e)
		{
			bool saveOk = true;

			// No change is occuring on starttime/endtime as long as no save (coz of the preview)
			m_HasChanged = false;

			long APbegin = 0;
			long APend = 0;
			m_DataManager.GetParamValue("TaskMinHour", ref APbegin);
			m_DataManager.GetParamValue("TaskMaxHour", ref APend);
			int hbegin = (int)APbegin;
			int hend = (int)APend;

			// Title
			String title = titleTextBox.Text.Trim();
			if (title != m_InitialTitle)
			{
				m_Task.Title = title;
				m_HasChanged = true;
			}

			// Description
			String desc = "";
			String[] sourceStrArray = descTextBox.Lines;
			// A "\n" goes only between lines, so the lines a, b and c give "a\nb\nc" with no
			// trailing newline.
			for (int i = 0; i < sourceStrArray.GetLength(0); i++)
			{
				desc += sourceStrArray[i];
				if (i < sourceStrArray.GetLength(0) - 1)
				{
					desc += "\n";
				}
			}
			// Compared with m_Task, since the preview never touches the description, and with the
			// initial one, because a refused save may already have written the new one into m_Task;
			// the same holds for the type, priority and status.
			if (desc != m_Task.Description || desc != m_InitialDescription)
			{
				m_HasChanged = true;
				m_Task.Description = desc;
			}

			// Type
			Task.TaskKind type = (Task.TaskKind)taskTypeComboBox.SelectedIndex;
			if (type != m_Task.Kind || type != m_InitialKind)
			{
				m_HasChanged = true;
				m_Task.Kind = type;
			}

			// Priority
			Kernel.Action.ActionPriority pri = (Kernel.Action.ActionPriority)priorityComboBox.SelectedIndex;
			if (pri != m_Task.Priority || pri != m_InitialPriority)
			{
				m_HasChanged = true;
				m_Task.Priority = pri;
			}

			// Status
			Project.ProjectStatus status = (Project.ProjectStatus)statusComboBox.SelectedIndex;
			if (status != m_Task.Status || status != m_InitialStatus)
			{
				m_HasChanged = true;
				m_Task.Status = status;
			}

			// Times
			int year = taskDateTimePicker.Value.Year;
			int month = taskDateTimePicker.Value.Month;
			int day = taskDateTimePicker.Value.Day;

			int h = int.Parse(beginHComboBox.Text);
			int m = int.Parse(beginMComboBox.Text);
			DateTime starttime = new DateTime(year, month, day, h, m, 0);

			h = int.Parse(endHComboBox.Text);
			m = int.Parse(endMComboBox.Text);
			DateTime endtime = new DateTime(year, month, day, h, m, 0);

			// Check if the slot is already taken
			if (m_DataManager.ExistsOthersTask(starttime, endtime, m_Task.GetId()))
			{
				string title2 = m_Translation.GetText(Translation.FormTxt.EditTask);
				string msg = m_Translation.GetText(Translation.MessageTxt.TaskExistsError);
				if (MessageBox.Show(msg, title2, MessageBoxButtons.YesNo) == DialogResult.No)
				{
					saveOk = false;
				}
			}

			// Check if something changed will saving
			if (starttime != m_InitialStartTime)
			{
				m_HasChanged = true;
				m_Task.StartTime = starttime;
			}
			if (endtime != m_InitialEndTime)
			{
				m_HasChanged = true;
				m_Task.EndTime = endtime;
			}

			// Only the first failing check is shown; the title is checked also after an hour
			// warning is accepted. Hours are compared whole: with TaskMaxHour 18, an end of 18:30
			// passes and 19:00 warns.
			if (m_Task.EndTime <= m_Task.StartTime)
			{
				string title1 = m_Translation.GetText(Translation.FormTxt.EditTask);
				string msg = m_Translation.GetText(Translation.MessageTxt.TaskHourError);
				MessageBox.Show(msg, title1, MessageBoxButtons.OK);
				saveOk = false;
			}
			else if (m_Task.StartTime.Hour < hbegin)
			{
				string title1 = m_Translation.GetText(Translation.FormTxt.EditTask);
				string msg = m_Translation.GetText(Translation.MessageTxt.TaskBeginHourError);
				if (MessageBox.Show(msg, title1, MessageBoxButtons.YesNo) == DialogResult.No)
				{
					saveOk = false;
				}
			}
			else if (m_Task.EndTime.Hour > hend)
			{
				string title1 = m_Translation.GetText(Translation.FormTxt.EditTask);
				string msg = m_Translation.GetText(Translation.MessageTxt.TaskEndHourError);
				if (MessageBox.Show(msg, title1, MessageBoxButtons.YesNo) == DialogResult.No)
				{
					saveOk = false;
				}
			}
			// Runs only when no earlier check cleared saveOk, so a refused conflict or hour
			// warning hides the title error.
			if (saveOk && m_Task.Title == "")
			{
				string title1 = m_Translation.GetText(Translation.FormTxt.EditTask);
				string msg = m_Translation.GetText(Translation.MessageTxt.TitleError);
				MessageBox.Show(msg, title1, MessageBoxButtons.OK);
				saveOk = false;
			}

			if (saveOk)
			{
				if (m_HasChanged)
				{
					// SaveLinks comes after AddOrUpdateTask and reads the id from m_Task as it
					// stands after that call. Links are saved even when no task field changed, and
					// m_HasChanged is then raised.
					m_DataManager.AddOrUpdateTask(ref m_Task);
				}

				if (m_LinksHasChanged)
				{
					SaveLinks("Task", m_Task.GetId(), linksListView);
					m_HasChanged = true;
				}

				m_UserAction = CommonUI.UserAction.Saved;
				DialogResult = DialogResult.OK;
				Hide();
			}
		}

		/// <summary>
		/// Only SelectedIndexChanged is handled on the combos. A time typed as text reaches m_Task
		/// only through the next selection, picker change or save.
		/// </summary>
		private void taskDateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		private void beginHComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Begin combos pass true and end combos pass false, so UpdateDate always moves the
			// side the user did not touch.
			UpdateDate(true);
			UpdatePreview();
		}

		private void beginMComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDate(true);
			UpdatePreview();
		}

		private void endHComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDate(false);
			UpdatePreview();
		}

		private void endMComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDate(false);
			UpdatePreview();
		}

		private void EditTaskForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any close that was not a successful save restores the snapshot, for example the
			// title-bar close button.
			if (m_UserAction != CommonUI.UserAction.Saved)
			{
				Cancel();
			}
		}
		
		private void titleTextBox_Leave(object sender, EventArgs e)
		{
			// The title reaches the preview only when focus leaves the box, not on each keystroke.
			UpdatePreview();
		}

		private void PreviewGroupBox_Enter(object sender, EventArgs e)
		{
		}

		private void PrintButton_Click(object sender, EventArgs e)
		{
			// Prints m_Task as it stands. Its title and times follow the form through
			// UpdatePreview, but its description, kind, priority and status change only when a
			// save is attempted.
			CommonUI.Print(m_Task);
		}
	}
}
