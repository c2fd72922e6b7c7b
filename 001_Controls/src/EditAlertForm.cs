/*
 * Edits one Alert held in m_Alert. Initialize copies its priority, repeat rule, time, title,
 * description and links into the controls. Save copies them back, stores the alert through the
 * data manager and then stores its links under the "Alert" key. Combo box indexes are cast
 * straight to and from the alert's enums, so the item order in Translate must match those enums.
 * Remove deletes the alert at once and Close writes nothing; a successful Save, Remove or Close
 * sets DialogResult and hides the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using Kernel;

namespace Controls
{
	/// <summary>
	/// Edits an alert: its time, priority, repeat rule, title, description and links to cards and
	/// projects.
	/// </summary>
	public class EditAlertForm : BaseForm
	{
		/// <summary>
		/// The alert being edited. Only Save writes the control values into this object, which it
		/// then passes by ref to AddOrUpdateAlert.
		/// </summary>
		public Alert m_Alert;

		private System.Windows.Forms.GroupBox timeGroupBox;
		private System.Windows.Forms.Label dateLabel;
		private System.Windows.Forms.DateTimePicker alertDateTimePicker;
		private System.Windows.Forms.NumericUpDown hourNumericUpDown;
		private System.Windows.Forms.Label hourLabel;
		private System.Windows.Forms.NumericUpDown minuteNumericUpDown;
		private System.Windows.Forms.GroupBox settingsGroupBox;
		private System.Windows.Forms.Label priorityLabel;
		private System.Windows.Forms.ComboBox priorityComboBox;
		private System.Windows.Forms.Button repeatButton;
		private System.Windows.Forms.NumericUpDown repeatNumericUpDown;
		private System.Windows.Forms.ComboBox unitComboBox;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.GroupBox descGroupBox;
		private System.Windows.Forms.TextBox descTextBox;
		private System.Windows.Forms.GroupBox linksGroupBox;
		private System.Windows.Forms.ListView linksListView;
		private System.Windows.Forms.Button addLinksbutton;
		private System.Windows.Forms.Button removeLinksButton;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button RemoveButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button PrintButton;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.timeGroupBox = new System.Windows.Forms.GroupBox();
			this.dateLabel = new System.Windows.Forms.Label();
			this.alertDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.hourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.hourLabel = new System.Windows.Forms.Label();
			this.minuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.settingsGroupBox = new System.Windows.Forms.GroupBox();
			this.priorityLabel = new System.Windows.Forms.Label();
			this.priorityComboBox = new System.Windows.Forms.ComboBox();
			this.repeatButton = new System.Windows.Forms.Button();
			this.repeatNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.unitComboBox = new System.Windows.Forms.ComboBox();
			this.titleLabel = new System.Windows.Forms.Label();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.descGroupBox = new System.Windows.Forms.GroupBox();
			this.descTextBox = new System.Windows.Forms.TextBox();
			this.linksGroupBox = new System.Windows.Forms.GroupBox();
			this.linksListView = new System.Windows.Forms.ListView();
			this.addLinksbutton = new System.Windows.Forms.Button();
			this.removeLinksButton = new System.Windows.Forms.Button();
			this.SaveButton = new System.Windows.Forms.Button();
			this.RemoveButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.PrintButton = new System.Windows.Forms.Button();
			this.timeGroupBox.SuspendLayout();
			this.settingsGroupBox.SuspendLayout();
			this.descGroupBox.SuspendLayout();
			this.linksGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// timeGroupBox
			// 
			this.timeGroupBox.Controls.Add(this.dateLabel);
			this.timeGroupBox.Controls.Add(this.alertDateTimePicker);
			this.timeGroupBox.Controls.Add(this.hourNumericUpDown);
			this.timeGroupBox.Controls.Add(this.hourLabel);
			this.timeGroupBox.Controls.Add(this.minuteNumericUpDown);
			this.timeGroupBox.Location = new System.Drawing.Point(12, 12);
			this.timeGroupBox.Name = "timeGroupBox";
			this.timeGroupBox.Size = new System.Drawing.Size(527, 51);
			this.timeGroupBox.TabIndex = 11;
			this.timeGroupBox.TabStop = false;
			this.timeGroupBox.Text = "Time";
			// 
			// dateLabel
			// 
			this.dateLabel.AutoSize = true;
			this.dateLabel.Location = new System.Drawing.Point(6, 24);
			this.dateLabel.Name = "dateLabel";
			this.dateLabel.Size = new System.Drawing.Size(30, 13);
			this.dateLabel.TabIndex = 0;
			this.dateLabel.Text = "Date";
			// 
			// alertDateTimePicker
			// 
			this.alertDateTimePicker.Location = new System.Drawing.Point(78, 20);
			this.alertDateTimePicker.Name = "alertDateTimePicker";
			this.alertDateTimePicker.Size = new System.Drawing.Size(220, 20);
			this.alertDateTimePicker.TabIndex = 1;
			// 
			// hourNumericUpDown
			// 
			this.hourNumericUpDown.Location = new System.Drawing.Point(320, 20);
			this.hourNumericUpDown.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			this.hourNumericUpDown.Name = "hourNumericUpDown";
			this.hourNumericUpDown.Size = new System.Drawing.Size(45, 20);
			this.hourNumericUpDown.TabIndex = 2;
			// 
			// hourLabel
			// 
			this.hourLabel.AutoSize = true;
			this.hourLabel.Location = new System.Drawing.Point(368, 24);
			this.hourLabel.Name = "hourLabel";
			this.hourLabel.Size = new System.Drawing.Size(13, 13);
			this.hourLabel.TabIndex = 3;
			this.hourLabel.Text = "h";
			// 
			// minuteNumericUpDown
			// 
			this.minuteNumericUpDown.Location = new System.Drawing.Point(384, 20);
			this.minuteNumericUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			this.minuteNumericUpDown.Name = "minuteNumericUpDown";
			this.minuteNumericUpDown.Size = new System.Drawing.Size(45, 20);
			this.minuteNumericUpDown.TabIndex = 4;
			// 
			// settingsGroupBox
			// 
			this.settingsGroupBox.Controls.Add(this.priorityLabel);
			this.settingsGroupBox.Controls.Add(this.priorityComboBox);
			this.settingsGroupBox.Controls.Add(this.repeatButton);
			this.settingsGroupBox.Controls.Add(this.repeatNumericUpDown);
			this.settingsGroupBox.Controls.Add(this.unitComboBox);
			this.settingsGroupBox.Location = new System.Drawing.Point(12, 69);
			this.settingsGroupBox.Name = "settingsGroupBox";
			this.settingsGroupBox.Size = new System.Drawing.Size(527, 51);
			this.settingsGroupBox.TabIndex = 12;
			this.settingsGroupBox.TabStop = false;
			this.settingsGroupBox.Text = "Settings";
			// 
			// priorityLabel
			// 
			this.priorityLabel.AutoSize = true;
			this.priorityLabel.Location = new System.Drawing.Point(6, 24);
			this.priorityLabel.Name = "priorityLabel";
			this.priorityLabel.Size = new System.Drawing.Size(38, 13);
			this.priorityLabel.TabIndex = 0;
			this.priorityLabel.Text = "Priority";
			// 
			// priorityComboBox
			// 
			this.priorityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.priorityComboBox.Location = new System.Drawing.Point(78, 20);
			this.priorityComboBox.Name = "priorityComboBox";
			this.priorityComboBox.Size = new System.Drawing.Size(140, 21);
			this.priorityComboBox.TabIndex = 1;
			// 
			// repeatButton
			// 
			this.repeatButton.Location = new System.Drawing.Point(240, 19);
			this.repeatButton.Name = "repeatButton";
			this.repeatButton.Size = new System.Drawing.Size(120, 23);
			this.repeatButton.TabIndex = 2;
			this.repeatButton.Text = "Repeat";
			this.repeatButton.UseVisualStyleBackColor = true;
			this.repeatButton.Click += new System.EventHandler(this.repeatButton_Click);
			// 
			// repeatNumericUpDown
			// 
			this.repeatNumericUpDown.Location = new System.Drawing.Point(366, 20);
			this.repeatNumericUpDown.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.repeatNumericUpDown.Name = "repeatNumericUpDown";
			this.repeatNumericUpDown.Size = new System.Drawing.Size(50, 20);
			this.repeatNumericUpDown.TabIndex = 3;
			// 
			// unitComboBox
			// 
			this.unitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.unitComboBox.Location = new System.Drawing.Point(422, 20);
			this.unitComboBox.Name = "unitComboBox";
			this.unitComboBox.Size = new System.Drawing.Size(99, 21);
			this.unitComboBox.TabIndex = 4;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Location = new System.Drawing.Point(6, 22);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(27, 13);
			this.titleLabel.TabIndex = 15;
			this.titleLabel.Text = "Title";
			// 
			// titleTextBox
			// 
			this.titleTextBox.Location = new System.Drawing.Point(57, 19);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(464, 20);
			this.titleTextBox.TabIndex = 1;
			// 
			// descGroupBox
			// 
			this.descGroupBox.Controls.Add(this.descTextBox);
			this.descGroupBox.Controls.Add(this.titleLabel);
			this.descGroupBox.Controls.Add(this.titleTextBox);
			this.descGroupBox.Location = new System.Drawing.Point(12, 126);
			this.descGroupBox.Name = "descGroupBox";
			this.descGroupBox.Size = new System.Drawing.Size(527, 205);
			this.descGroupBox.TabIndex = 0;
			this.descGroupBox.TabStop = false;
			this.descGroupBox.Text = "Description";
			// 
			// descTextBox
			// 
			this.descTextBox.Location = new System.Drawing.Point(8, 45);
			this.descTextBox.Multiline = true;
			this.descTextBox.Name = "descTextBox";
			this.descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descTextBox.Size = new System.Drawing.Size(513, 154);
			this.descTextBox.TabIndex = 2;
			// 
			// linksGroupBox
			// 
			this.linksGroupBox.Controls.Add(this.linksListView);
			this.linksGroupBox.Controls.Add(this.removeLinksButton);
			this.linksGroupBox.Controls.Add(this.addLinksbutton);
			this.linksGroupBox.Location = new System.Drawing.Point(12, 337);
			this.linksGroupBox.Name = "linksGroupBox";
			this.linksGroupBox.Size = new System.Drawing.Size(527, 103);
			this.linksGroupBox.TabIndex = 3;
			this.linksGroupBox.TabStop = false;
			this.linksGroupBox.Text = "Links";
			// 
			// linksListView
			// 
			this.linksListView.Location = new System.Drawing.Point(7, 19);
			this.linksListView.Name = "linksListView";
			this.linksListView.Size = new System.Drawing.Size(422, 75);
			this.linksListView.TabIndex = 4;
			this.linksListView.UseCompatibleStateImageBehavior = false;
			this.linksListView.View = System.Windows.Forms.View.SmallIcon;
			this.linksListView.DoubleClick += new System.EventHandler(this.linksListView_DoubleClick);
			// 
			// addLinksbutton
			// 
			this.addLinksbutton.Location = new System.Drawing.Point(435, 22);
			this.addLinksbutton.Name = "addLinksbutton";
			this.addLinksbutton.Size = new System.Drawing.Size(86, 23);
			this.addLinksbutton.TabIndex = 5;
			this.addLinksbutton.Text = "Add";
			this.addLinksbutton.UseVisualStyleBackColor = true;
			this.addLinksbutton.Click += new System.EventHandler(this.addLinksbutton_Click);
			// 
			// removeLinksButton
			// 
			this.removeLinksButton.Location = new System.Drawing.Point(435, 66);
			this.removeLinksButton.Name = "removeLinksButton";
			this.removeLinksButton.Size = new System.Drawing.Size(86, 23);
			this.removeLinksButton.TabIndex = 6;
			this.removeLinksButton.Text = "Remove";
			this.removeLinksButton.UseVisualStyleBackColor = true;
			this.removeLinksButton.Click += new System.EventHandler(this.removeLinksButton_Click);
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(383, 446);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 7;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// RemoveButton
			// 
			this.RemoveButton.Location = new System.Drawing.Point(12, 446);
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.Size = new System.Drawing.Size(75, 23);
			this.RemoveButton.TabIndex = 9;
			this.RemoveButton.Text = "Remove";
			this.RemoveButton.UseVisualStyleBackColor = true;
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(464, 446);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 8;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// PrintButton
			// 
			this.PrintButton.Location = new System.Drawing.Point(93, 446);
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size(75, 23);
			this.PrintButton.TabIndex = 10;
			this.PrintButton.Text = "Print";
			this.PrintButton.UseVisualStyleBackColor = true;
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// EditAlertForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(551, 481);
			this.Controls.Add(this.PrintButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.RemoveButton);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.linksGroupBox);
			this.Controls.Add(this.descGroupBox);
			this.Controls.Add(this.settingsGroupBox);
			this.Controls.Add(this.timeGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditAlertForm";
			this.ShowInTaskbar = false;
			this.Text = "EditAlertForm";
			this.timeGroupBox.ResumeLayout(false);
			this.timeGroupBox.PerformLayout();
			this.settingsGroupBox.ResumeLayout(false);
			this.settingsGroupBox.PerformLayout();
			this.descGroupBox.ResumeLayout(false);
			this.descGroupBox.PerformLayout();
			this.linksGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Only keeps the alert reference and does not assign to the ref parameter; the controls
		/// are filled later by Initialize.
		/// </summary>
		public EditAlertForm(ref Alert iAlert)
		{
			InitializeComponent();
			m_Alert = iAlert;
		}

		protected override void Translate()
		{
			SetTitle(m_Translation.GetText(Translation.FormTxt.EditAlert), m_Alert.CreationTime, m_Alert.UpdateTime);
			timeGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Schedule);
			dateLabel.Text = m_Translation.GetText(Translation.MiscTxt.Date);
			settingsGroupBox.Text = m_Translation.GetText(Translation.MenuTxt.Params);
			priorityLabel.Text = m_Translation.GetText(Translation.MiscTxt.Priority);
			repeatButton.Text = m_Translation.GetText(Translation.ButtonTxt.Repeat);
			descGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Description);

			// Combo index equals the enum value, so the items follow the enum order.
			priorityComboBox.Items.Clear();
			priorityComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.PriorityVeryHigh));
			priorityComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.PriorityHigh));
			priorityComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.PriorityMedium));
			priorityComboBox.Items.Add(m_Translation.GetText(Translation.EnumTxt.PriorityLow));

			// Items follow the RepeatUnit order Day, Week, Month, Year, because Initialize,
			// repeatButton_Click and Save all cast SelectedIndex to and from Alert.RepeatUnit.
			unitComboBox.Items.Clear();
			unitComboBox.Items.Add(m_Translation.GetText(Translation.MiscTxt.Days));
			unitComboBox.Items.Add(m_Translation.GetText(Translation.MiscTxt.Weeks));
			unitComboBox.Items.Add(m_Translation.GetText(Translation.MiscTxt.Months));
			unitComboBox.Items.Add(m_Translation.GetText(Translation.MiscTxt.Years));

			linksGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Links);
			titleLabel.Text = m_Translation.GetText(Translation.MiscTxt.Title);
			addLinksbutton.Text = m_Translation.GetText(Translation.ButtonTxt.Add);
			removeLinksButton.Text = m_Translation.GetText(Translation.ButtonTxt.Delete);
			SaveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Save);
			RemoveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Delete);
			CloseButton.Text = m_Translation.GetText(Translation.ButtonTxt.Close);
			PrintButton.Text = m_Translation.GetText(Translation.ButtonTxt.Print);
		}

		/// <summary>
		/// The priority and unit indexes need the items Translate adds, because setting any index
		/// other than -1 on an empty combo box throws.
		/// </summary>
		protected override void Initialize()
		{
			// Image 0 is the card icon and image 1 the project icon, as in EditTaskForm.
			System.Windows.Forms.ImageList itsmall = new System.Windows.Forms.ImageList();
			itsmall.Images.Add(Image.FromFile("./Resources/card.png"));
			itsmall.Images.Add(Image.FromFile("./Resources/project.png"));
			linksListView.SmallImageList = itsmall;

			priorityComboBox.SelectedIndex = (int)m_Alert.Priority;
			unitComboBox.SelectedIndex = (int)m_Alert.Unit;
			repeatNumericUpDown.Value = m_Alert.RepeatValue;

			// An unset time cannot go into the picker, so a new alert defaults, as a new task
			// does, to two days ahead at the agenda's first hour.
			if (m_Alert.AlertTime > DateTime.MinValue && m_Alert.AlertTime < DateTime.MaxValue)
			{
				SetAlertTime(m_Alert.AlertTime);
			}
			else
			{
				long lMinHour = 0;
				m_DataManager.GetParamValue("TaskMinHour", ref lMinHour);
				// With TaskMinHour 8 this gives 08:00 two days from today. lMinHour starts at 0,
				// so a call that leaves it unchanged gives midnight.
				SetAlertTime(DateTime.Now.AddDays(2).Date.AddHours(lMinHour));
			}

			titleTextBox.Text = m_Alert.Title;
			// The description keeps its lines separated by '\n'. Splitting here and joining with
			// "\n" in Save keeps that form whatever separator the text box uses.
			descTextBox.Lines = m_Alert.Description.Split(new char[] { '\n' });

			LoadLinks("Alert", m_Alert.GetId(), linksListView);
		}

		/// <summary>
		/// Spreads one time over the picker and the two spinners. Save later ignores the picker's
		/// own time of day.
		/// </summary>
		private void SetAlertTime(DateTime iTime)
		{
			alertDateTimePicker.Value = iTime;
			hourNumericUpDown.Value = iTime.Hour;
			minuteNumericUpDown.Value = iTime.Minute;
		}

		/// <summary>
		/// Moves the alert to now plus the repeat value in the repeat unit; Save stores it.
		/// </summary>
		private void repeatButton_Click(object sender, EventArgs e)
		{
			int lValue = (int)repeatNumericUpDown.Value;
			DateTime lTime = DateTime.Now;
			// For example, a value of 3 with Week gives now plus 21 days, and a value of 0 gives
			// now. AddMonths and AddYears move a 31st to the last day of a shorter month.
			switch ((Alert.RepeatUnit)unitComboBox.SelectedIndex)
			{
				case Alert.RepeatUnit.Day:
					lTime = lTime.AddDays(lValue);
					break;
				case Alert.RepeatUnit.Week:
					lTime = lTime.AddDays(7 * lValue);
					break;
				case Alert.RepeatUnit.Month:
					lTime = lTime.AddMonths(lValue);
					break;
				case Alert.RepeatUnit.Year:
					lTime = lTime.AddYears(lValue);
					break;
			}
			SetAlertTime(lTime);
		}

		/// <summary>
		/// Adds a card link to this form's list; it reaches the store only when Save calls
		/// SaveLinks.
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

		private void CloseButton_Click(object sender, EventArgs e)
		{
			// Cancel writes nothing to the store from this form.
			DialogResult = DialogResult.Cancel;
			Hide();
		}

		/// <summary>
		/// Deletes the alert from the store at once, with no confirmation. Both this and Save
		/// return OK, so m_UserAction is what tells removal apart from saving.
		/// </summary>
		private void RemoveButton_Click(object sender, EventArgs e)
		{
			m_DataManager.RemoveAlert(m_Alert.GetId());
			DialogResult = DialogResult.OK;
			m_HasChanged = true;
			m_UserAction = CommonUI.UserAction.Removed;
			Hide();
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			string title = titleTextBox.Text.Trim();
			// A blank title, such as "  " which trims to "", stops the save with a message. The
			// form stays open and nothing is stored.
			if (title == "")
			{
				string title1 = m_Translation.GetText(Translation.FormTxt.EditAlert);
				string msg = m_Translation.GetText(Translation.MessageTxt.TitleError);
				MessageBox.Show(msg, title1, MessageBoxButtons.OK);
				return;
			}
			m_Alert.Title = title;
			m_Alert.Description = String.Join("\n", descTextBox.Lines);
			m_Alert.Priority = (Kernel.Action.ActionPriority)priorityComboBox.SelectedIndex;
			// Rebuilds the time from the picker's date plus the spinners. Hour 9 and minute 30
			// give 09:30 on the picked day, whatever time the picker itself holds.
			m_Alert.AlertTime = alertDateTimePicker.Value.Date.AddHours((int)hourNumericUpDown.Value).AddMinutes((int)minuteNumericUpDown.Value);
			m_Alert.RepeatValue = (long)repeatNumericUpDown.Value;
			m_Alert.Unit = (Alert.RepeatUnit)unitComboBox.SelectedIndex;
			m_DataManager.AddOrUpdateAlert(ref m_Alert);
			// Runs after AddOrUpdateAlert and reads the id afterwards, so the links use whatever
			// id the store call leaves on m_Alert.
			SaveLinks("Alert", m_Alert.GetId(), linksListView);

			m_HasChanged = true;
			DialogResult = DialogResult.OK;
			m_UserAction = CommonUI.UserAction.Saved;
			Hide();
		}

		private void PrintButton_Click(object sender, EventArgs e)
		{
			// Prints m_Alert, which holds the edits from the controls only after Save.
			CommonUI.Print(m_Alert);
		}
	}
}
