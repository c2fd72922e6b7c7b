/*
 * Edits one Note held in m_Note. Initialize copies its title, description and links into the
 * controls. Save writes the trimmed title and description back, stores the note through the data
 * manager and then stores its links under the "Note" key. Remove deletes the note at once and
 * Close writes nothing; a successful Save, Remove or Close sets DialogResult and hides the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using Kernel;

namespace Controls
{
	/// <summary>
	/// Edits a note's title and description and its links to cards and projects.
	/// </summary>
	public class EditNoteForm : BaseForm
	{
		public Note m_Note;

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
			this.descGroupBox.SuspendLayout();
			this.linksGroupBox.SuspendLayout();
			this.SuspendLayout();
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
			this.descGroupBox.Location = new System.Drawing.Point(12, 12);
			this.descGroupBox.Name = "descGroupBox";
			this.descGroupBox.Size = new System.Drawing.Size(527, 265);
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
			this.descTextBox.Size = new System.Drawing.Size(513, 214);
			this.descTextBox.TabIndex = 2;
			// 
			// linksGroupBox
			// 
			this.linksGroupBox.Controls.Add(this.linksListView);
			this.linksGroupBox.Controls.Add(this.removeLinksButton);
			this.linksGroupBox.Controls.Add(this.addLinksbutton);
			this.linksGroupBox.Location = new System.Drawing.Point(12, 283);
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
			this.SaveButton.Location = new System.Drawing.Point(383, 392);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 7;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// RemoveButton
			// 
			this.RemoveButton.Location = new System.Drawing.Point(12, 392);
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.Size = new System.Drawing.Size(75, 23);
			this.RemoveButton.TabIndex = 9;
			this.RemoveButton.Text = "Remove";
			this.RemoveButton.UseVisualStyleBackColor = true;
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(464, 392);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 8;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// PrintButton
			// 
			this.PrintButton.Location = new System.Drawing.Point(93, 392);
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size(75, 23);
			this.PrintButton.TabIndex = 10;
			this.PrintButton.Text = "Print";
			this.PrintButton.UseVisualStyleBackColor = true;
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// EditNoteForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(551, 427);
			this.Controls.Add(this.PrintButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.RemoveButton);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.linksGroupBox);
			this.Controls.Add(this.descGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditNoteForm";
			this.ShowInTaskbar = false;
			this.Text = "EditNoteForm";
			this.descGroupBox.ResumeLayout(false);
			this.descGroupBox.PerformLayout();
			this.linksGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Only keeps the note reference; the controls are filled later by Initialize.
		/// </summary>
		public EditNoteForm(ref Note iNote)
		{
			InitializeComponent();
			m_Note = iNote;
		}

		protected override void Translate()
		{
			SetTitle(m_Translation.GetText(Translation.FormTxt.EditNote), m_Note.CreationTime, m_Note.UpdateTime);
			descGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Description);
			linksGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.Links);
			titleLabel.Text = m_Translation.GetText(Translation.MiscTxt.Title);
			addLinksbutton.Text = m_Translation.GetText(Translation.ButtonTxt.Add);
			removeLinksButton.Text = m_Translation.GetText(Translation.ButtonTxt.Delete);
			SaveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Save);
			RemoveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Delete);
			CloseButton.Text = m_Translation.GetText(Translation.ButtonTxt.Close);
			PrintButton.Text = m_Translation.GetText(Translation.ButtonTxt.Print);
		}

		protected override void Initialize()
		{
			// Image 0 is the card icon and image 1 the project icon, as in EditTaskForm.
			System.Windows.Forms.ImageList itsmall = new System.Windows.Forms.ImageList();
			itsmall.Images.Add(Image.FromFile("./Resources/card.png"));
			itsmall.Images.Add(Image.FromFile("./Resources/project.png"));
			linksListView.SmallImageList = itsmall;

			titleTextBox.Text = m_Note.Title;
			// Lines are split on '\n' here and joined with "\n" in Save, so the stored description
			// keeps that separator whatever the text box uses.
			descTextBox.Lines = m_Note.Description.Split(new char[] { '\n' });

			// Links are looked up by the "Note" key and this note's id, the same pair SaveLinks
			// writes under.
			LoadLinks("Note", m_Note.GetId(), linksListView);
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
			DialogResult = DialogResult.Cancel;
			Hide();
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			// Deletes at once with no confirmation. Both this and Save return OK, so m_UserAction
			// set to Removed is what tells them apart.
			m_DataManager.RemoveNote(m_Note.GetId());
			DialogResult = DialogResult.OK;
			m_HasChanged = true;
			m_UserAction = CommonUI.UserAction.Removed;
			Hide();
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			string title = titleTextBox.Text.Trim();
			// A title that trims to empty shows a message and returns. The form stays open and
			// nothing is stored.
			if (title == "")
			{
				string title1 = m_Translation.GetText(Translation.FormTxt.EditNote);
				string msg = m_Translation.GetText(Translation.MessageTxt.TitleError);
				MessageBox.Show(msg, title1, MessageBoxButtons.OK);
				return;
			}
			m_Note.Title = title;
			m_Note.Description = String.Join("\n", descTextBox.Lines);
			m_DataManager.AddOrUpdateNote(ref m_Note);
			// Runs after AddOrUpdateNote and reads the id afterwards, so the links use the id the
			// store call leaves on m_Note.
			SaveLinks("Note", m_Note.GetId(), linksListView);

			m_HasChanged = true;
			DialogResult = DialogResult.OK;
			m_UserAction = CommonUI.UserAction.Saved;
			Hide();
		}

		private void PrintButton_Click(object sender, EventArgs e)
		{
			// Prints m_Note, which holds the edits from the controls only after Save.
			CommonUI.Print(m_Note);
		}
	}
}
