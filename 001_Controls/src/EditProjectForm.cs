/*
 * Shows one project in a dialog where its title, description, priority and status can be edited,
 * saved, deleted or printed. The constructor keeps the caller's Project object. Translate fills
 * the labels and both combo boxes, and Initialize then selects entries and loads the text boxes,
 * so the combo items must exist before Initialize runs. The button handlers set DialogResult,
 * m_HasChanged and m_UserAction, write through m_DataManager, and hide the form rather than close
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Localization;
using Kernel;

namespace Controls
{
	public class EditProjectForm : BaseForm
	{
		#region UI elements

		private System.ComponentModel.IContainer components;

		#endregion

		#region Controls

		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button RemoveButton;
		private System.Windows.Forms.Button CloseButton;

		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.Label titleLabel;

		private System.Windows.Forms.Label priorityLabel;
		private System.Windows.Forms.ComboBox priorityComboBox;

		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.ComboBox statusComboBox;

		private System.Windows.Forms.GroupBox settingsGroupBox;
		private System.Windows.Forms.GroupBox descGroupBox;

		private System.Windows.Forms.TextBox descTextBox;
		private System.Windows.Forms.Button PrintButton;
		#endregion

		/// <summary>
		/// This is the same object the caller passed in, so Save edits it in place. Remove sets
		/// only this field to null, not the caller's variable.
		/// </summary>
		public Project m_Project;

		#region Constructor
		public EditProjectForm(ref Project iProject)
		{
			InitializeComponent();
			m_Project = iProject;
		}

		protected override void Translate()
		{
			SetTitle(
				m_Translation.GetText(Translation.FormTxt.EditProject),
				m_Project.CreationTime, m_Project.UpdateTime
			);
			settingsGroupBox.Text = m_Translation.GetText(Translation.MenuTxt.Params);
			descGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Description);
			priorityLabel.Text = m_Translation.GetText(Translation.MiscTxt.Priority);
			statusLabel.Text = m_Translation.GetText(Translation.MiscTxt.Status);
			titleLabel.Text = m_Translation.GetText(Translation.MiscTxt.Title);

			// Each item's position is cast straight to an enum in Initialize and Save, so the Add
			// order must follow the enum values: the first item maps to value 0.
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
			// The casts assume each stored value is a valid index into the lists Translate built.
			// A status of 5 against the five items (0 to 4) would throw.
			priorityComboBox.SelectedIndex = (int)m_Project.Priority;
			statusComboBox.SelectedIndex = (int)m_Project.Status;

			// An empty title shows the translated default text. Save compares against the stored
			// empty title, so saving without editing stores that default.
			if (m_Project.Title.Length > 0)
			{
				titleTextBox.Text = m_Project.Title;
			}
			else
			{
				titleTextBox.Text = m_Translation.GetText(Translation.KernelTxt.NewProjectTitle);
			}

			// Splitting on '\n' mirrors the join in Save: "a\nb" becomes the lines "a" and "b".
			string[] descs = m_Project.Description.Split('\n');
			descTextBox.Lines = descs;
		}
		#endregion

		#region Event handlers

		private void CloseButton_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Hide();
		}

		/// <summary>
		/// Deletes by id at once, with no confirmation, then reports OK with m_UserAction set to
		/// Removed.
		/// </summary>
		private void RemoveButton_Click(object sender, EventArgs e)
		{
			m_DataManager.RemoveProject(m_Project.GetId());
			m_Project = null;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			m_HasChanged = true;
			m_UserAction = CommonUI.UserAction.Removed;
			Hide();
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			// This starts false and becomes true only if some field differs. An unchanged form
			// still returns OK, but it skips the data manager and leaves m_UserAction as it was.
			m_HasChanged = false;

			string title = titleTextBox.Text.Trim();
			if (title != m_Project.Title)
			{
				m_Project.Title = title;
				m_HasChanged = true;
			}

			// Joins lines with "\n" and no trailing separator: lines "a" and "b" give "a\nb", and
			// an empty box gives "".
			string desc = "";
			string[] lines = descTextBox.Lines;
			for (int i = 0; i < lines.GetLength(0); i++)
			{
				desc += lines[i];
				if (i < lines.GetLength(0) - 1)
				{
					desc += "\n";
				}
			}
			if (desc != m_Project.Description)
			{
				m_HasChanged = true;
				m_Project.Description = desc;
			}

			// The DropDownList style limits SelectedIndex to one of the items Translate added.
			Kernel.Action.ActionPriority priority = (Kernel.Action.ActionPriority)priorityComboBox.SelectedIndex;
			if (priority != m_Project.Priority)
			{
				m_HasChanged = true;
				m_Project.Priority = priority;
			}

			Project.ProjectStatus status = (Project.ProjectStatus)statusComboBox.SelectedIndex;
			if (status != m_Project.Status)
			{
				m_HasChanged = true;
				m_Project.Status = status;
			}

			if (m_HasChanged)
			{
				m_DataManager.AddOrUpdateProject(ref m_Project);
				m_UserAction = CommonUI.UserAction.Saved;
			}

			Hide();
		}

		private void PrintButton_Click(object sender, EventArgs e)
		{
			CommonUI.Print(m_Project);
		}

		#endregion

		#region UI initalization

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the buttons along the bottom, priority and status in settingsGroupBox, and title
		/// and description in descGroupBox. The Text values set here are replaced by Translate.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditProjectForm));
			this.SaveButton = new System.Windows.Forms.Button();
			this.RemoveButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.titleLabel = new System.Windows.Forms.Label();
			this.priorityLabel = new System.Windows.Forms.Label();
			this.priorityComboBox = new System.Windows.Forms.ComboBox();
			this.statusLabel = new System.Windows.Forms.Label();
			this.statusComboBox = new System.Windows.Forms.ComboBox();
			this.settingsGroupBox = new System.Windows.Forms.GroupBox();
			this.descGroupBox = new System.Windows.Forms.GroupBox();
			this.descTextBox = new System.Windows.Forms.TextBox();
			this.PrintButton = new System.Windows.Forms.Button();
			this.settingsGroupBox.SuspendLayout();
			this.descGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(277, 310);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 5;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// RemoveButton
			// 
			this.RemoveButton.Location = new System.Drawing.Point(12, 310);
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.Size = new System.Drawing.Size(75, 23);
			this.RemoveButton.TabIndex = 7;
			this.RemoveButton.Text = "Remove";
			this.RemoveButton.UseVisualStyleBackColor = true;
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(358, 310);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 6;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// titleTextBox
			// 
			this.titleTextBox.Location = new System.Drawing.Point(53, 19);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(362, 20);
			this.titleTextBox.TabIndex = 3;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Location = new System.Drawing.Point(7, 22);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(27, 13);
			this.titleLabel.TabIndex = 5;
			this.titleLabel.Text = "Title";
			// 
			// priorityLabel
			// 
			this.priorityLabel.AutoSize = true;
			this.priorityLabel.Location = new System.Drawing.Point(6, 22);
			this.priorityLabel.Name = "priorityLabel";
			this.priorityLabel.Size = new System.Drawing.Size(38, 13);
			this.priorityLabel.TabIndex = 6;
			this.priorityLabel.Text = "Priority";
			// 
			// priorityComboBox
			// 
			this.priorityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.priorityComboBox.FormattingEnabled = true;
			this.priorityComboBox.Location = new System.Drawing.Point(53, 19);
			this.priorityComboBox.Name = "priorityComboBox";
			this.priorityComboBox.Size = new System.Drawing.Size(158, 21);
			this.priorityComboBox.TabIndex = 1;
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Location = new System.Drawing.Point(217, 22);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(37, 13);
			this.statusLabel.TabIndex = 8;
			this.statusLabel.Text = "Status";
			// 
			// statusComboBox
			// 
			this.statusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.statusComboBox.FormattingEnabled = true;
			this.statusComboBox.Location = new System.Drawing.Point(260, 19);
			this.statusComboBox.Name = "statusComboBox";
			this.statusComboBox.Size = new System.Drawing.Size(155, 21);
			this.statusComboBox.TabIndex = 2;
			// 
			// settingsGroupBox
			// 
			this.settingsGroupBox.Controls.Add(this.priorityComboBox);
			this.settingsGroupBox.Controls.Add(this.statusComboBox);
			this.settingsGroupBox.Controls.Add(this.priorityLabel);
			this.settingsGroupBox.Controls.Add(this.statusLabel);
			this.settingsGroupBox.Location = new System.Drawing.Point(12, 12);
			this.settingsGroupBox.Name = "settingsGroupBox";
			this.settingsGroupBox.Size = new System.Drawing.Size(421, 52);
			this.settingsGroupBox.TabIndex = 10;
			this.settingsGroupBox.TabStop = false;
			this.settingsGroupBox.Text = "groupBox1";
			// 
			// descGroupBox
			// 
			this.descGroupBox.Controls.Add(this.descTextBox);
			this.descGroupBox.Controls.Add(this.titleLabel);
			this.descGroupBox.Controls.Add(this.titleTextBox);
			this.descGroupBox.Location = new System.Drawing.Point(12, 70);
			this.descGroupBox.Name = "descGroupBox";
			this.descGroupBox.Size = new System.Drawing.Size(421, 234);
			this.descGroupBox.TabIndex = 11;
			this.descGroupBox.TabStop = false;
			this.descGroupBox.Text = "groupBox1";
			// 
			// descTextBox
			// 
			this.descTextBox.Location = new System.Drawing.Point(6, 45);
			this.descTextBox.Multiline = true;
			this.descTextBox.Name = "descTextBox";
			this.descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descTextBox.Size = new System.Drawing.Size(409, 183);
			this.descTextBox.TabIndex = 4;
			// 
			// PrintButton
			// 
			this.PrintButton.Location = new System.Drawing.Point(93, 310);
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size(75, 23);
			this.PrintButton.TabIndex = 12;
			this.PrintButton.Text = "Print";
			this.PrintButton.UseVisualStyleBackColor = true;
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// EditProjectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(444, 345);
			this.Controls.Add(this.PrintButton);
			this.Controls.Add(this.descGroupBox);
			this.Controls.Add(this.settingsGroupBox);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.RemoveButton);
			this.Controls.Add(this.SaveButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditProjectForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "EditProjectForm";
			this.settingsGroupBox.ResumeLayout(false);
			this.settingsGroupBox.PerformLayout();
			this.descGroupBox.ResumeLayout(false);
			this.descGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
