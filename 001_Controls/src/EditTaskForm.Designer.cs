namespace Controls
{
	partial class EditTaskForm
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTaskForm));
			this.statusComboBox = new System.Windows.Forms.ComboBox();
			this.statusLabel = new System.Windows.Forms.Label();
			this.priorityComboBox = new System.Windows.Forms.ComboBox();
			this.priorityLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.CloseButton = new System.Windows.Forms.Button();
			this.RemoveButton = new System.Windows.Forms.Button();
			this.SaveButton = new System.Windows.Forms.Button();
			this.beginLabel = new System.Windows.Forms.Label();
			this.taskDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.endLabel = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.typeLabel = new System.Windows.Forms.Label();
			this.taskTypeComboBox = new System.Windows.Forms.ComboBox();
			this.timeGroupBox = new System.Windows.Forms.GroupBox();
			this.endMComboBox = new System.Windows.Forms.ComboBox();
			this.endHComboBox = new System.Windows.Forms.ComboBox();
			this.beginMComboBox = new System.Windows.Forms.ComboBox();
			this.beginHComboBox = new System.Windows.Forms.ComboBox();
			this.settingsGroupBox = new System.Windows.Forms.GroupBox();
			this.descGroupBox = new System.Windows.Forms.GroupBox();
			this.descTextBox = new System.Windows.Forms.TextBox();
			this.linksGroupBox = new System.Windows.Forms.GroupBox();
			this.linksListView = new System.Windows.Forms.ListView();
			this.removeLinksButton = new System.Windows.Forms.Button();
			this.addLinksbutton = new System.Windows.Forms.Button();
			this.PreviewGroupBox = new System.Windows.Forms.GroupBox();
			this.m_AgendaPlanningControl = new Controls.AgendaPlanningControl();
			this.PrintButton = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.timeGroupBox.SuspendLayout();
			this.settingsGroupBox.SuspendLayout();
			this.descGroupBox.SuspendLayout();
			this.linksGroupBox.SuspendLayout();
			this.PreviewGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusComboBox
			// 
			this.statusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.statusComboBox.FormattingEnabled = true;
			this.statusComboBox.Location = new System.Drawing.Point(78, 73);
			this.statusComboBox.Name = "statusComboBox";
			this.statusComboBox.Size = new System.Drawing.Size(160, 21);
			this.statusComboBox.TabIndex = 9;
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Location = new System.Drawing.Point(6, 76);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(37, 13);
			this.statusLabel.TabIndex = 18;
			this.statusLabel.Text = "Status";
			// 
			// priorityComboBox
			// 
			this.priorityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.priorityComboBox.FormattingEnabled = true;
			this.priorityComboBox.Location = new System.Drawing.Point(78, 46);
			this.priorityComboBox.Name = "priorityComboBox";
			this.priorityComboBox.Size = new System.Drawing.Size(160, 21);
			this.priorityComboBox.TabIndex = 8;
			// 
			// priorityLabel
			// 
			this.priorityLabel.AutoSize = true;
			this.priorityLabel.Location = new System.Drawing.Point(6, 49);
			this.priorityLabel.Name = "priorityLabel";
			this.priorityLabel.Size = new System.Drawing.Size(38, 13);
			this.priorityLabel.TabIndex = 16;
			this.priorityLabel.Text = "Priority";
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
			this.titleTextBox.TabIndex = 13;
			this.titleTextBox.Leave += new System.EventHandler(this.titleTextBox_Leave);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(465, 509);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 16;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// RemoveButton
			// 
			this.RemoveButton.Location = new System.Drawing.Point(12, 509);
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.Size = new System.Drawing.Size(75, 23);
			this.RemoveButton.TabIndex = 17;
			this.RemoveButton.Text = "Remove";
			this.RemoveButton.UseVisualStyleBackColor = true;
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(384, 509);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 15;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// beginLabel
			// 
			this.beginLabel.AutoSize = true;
			this.beginLabel.Location = new System.Drawing.Point(6, 24);
			this.beginLabel.Name = "beginLabel";
			this.beginLabel.Size = new System.Drawing.Size(34, 13);
			this.beginLabel.TabIndex = 20;
			this.beginLabel.Text = "Begin";
			// 
			// taskDateTimePicker
			// 
			this.taskDateTimePicker.Location = new System.Drawing.Point(48, 20);
			this.taskDateTimePicker.Name = "taskDateTimePicker";
			this.taskDateTimePicker.Size = new System.Drawing.Size(201, 20);
			this.taskDateTimePicker.TabIndex = 1;
			this.taskDateTimePicker.ValueChanged += new System.EventHandler(this.taskDateTimePicker_ValueChanged);
			// 
			// endLabel
			// 
			this.endLabel.AutoSize = true;
			this.endLabel.Location = new System.Drawing.Point(387, 24);
			this.endLabel.Name = "endLabel";
			this.endLabel.Size = new System.Drawing.Size(26, 13);
			this.endLabel.TabIndex = 25;
			this.endLabel.Text = "End";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(464, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(13, 13);
			this.label6.TabIndex = 28;
			this.label6.Text = "h";
			// 
			// typeLabel
			// 
			this.typeLabel.AutoSize = true;
			this.typeLabel.Location = new System.Drawing.Point(6, 22);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(66, 13);
			this.typeLabel.TabIndex = 30;
			this.typeLabel.Text = "Type of task";
			// 
			// taskTypeComboBox
			// 
			this.taskTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.taskTypeComboBox.FormattingEnabled = true;
			this.taskTypeComboBox.Location = new System.Drawing.Point(78, 19);
			this.taskTypeComboBox.Name = "taskTypeComboBox";
			this.taskTypeComboBox.Size = new System.Drawing.Size(160, 21);
			this.taskTypeComboBox.TabIndex = 7;
			// 
			// timeGroupBox
			// 
			this.timeGroupBox.Controls.Add(this.endMComboBox);
			this.timeGroupBox.Controls.Add(this.endHComboBox);
			this.timeGroupBox.Controls.Add(this.beginMComboBox);
			this.timeGroupBox.Controls.Add(this.beginHComboBox);
			this.timeGroupBox.Controls.Add(this.beginLabel);
			this.timeGroupBox.Controls.Add(this.endLabel);
			this.timeGroupBox.Controls.Add(this.taskDateTimePicker);
			this.timeGroupBox.Controls.Add(this.label6);
			this.timeGroupBox.Controls.Add(this.label4);
			this.timeGroupBox.Location = new System.Drawing.Point(12, 12);
			this.timeGroupBox.Name = "timeGroupBox";
			this.timeGroupBox.Size = new System.Drawing.Size(528, 51);
			this.timeGroupBox.TabIndex = 32;
			this.timeGroupBox.TabStop = false;
			this.timeGroupBox.Text = "Time";
			// 
			// endMComboBox
			// 
			this.endMComboBox.FormattingEnabled = true;
			this.endMComboBox.Location = new System.Drawing.Point(483, 20);
			this.endMComboBox.Name = "endMComboBox";
			this.endMComboBox.Size = new System.Drawing.Size(39, 21);
			this.endMComboBox.TabIndex = 32;
			this.endMComboBox.SelectedIndexChanged += new System.EventHandler(this.endMComboBox_SelectedIndexChanged);
			// 
			// endHComboBox
			// 
			this.endHComboBox.FormattingEnabled = true;
			this.endHComboBox.Location = new System.Drawing.Point(419, 20);
			this.endHComboBox.Name = "endHComboBox";
			this.endHComboBox.Size = new System.Drawing.Size(39, 21);
			this.endHComboBox.TabIndex = 31;
			this.endHComboBox.SelectedIndexChanged += new System.EventHandler(this.endHComboBox_SelectedIndexChanged);
			// 
			// beginMComboBox
			// 
			this.beginMComboBox.FormattingEnabled = true;
			this.beginMComboBox.Location = new System.Drawing.Point(326, 20);
			this.beginMComboBox.Name = "beginMComboBox";
			this.beginMComboBox.Size = new System.Drawing.Size(39, 21);
			this.beginMComboBox.TabIndex = 30;
			this.beginMComboBox.SelectedIndexChanged += new System.EventHandler(this.beginMComboBox_SelectedIndexChanged);
			// 
			// beginHComboBox
			// 
			this.beginHComboBox.FormattingEnabled = true;
			this.beginHComboBox.Location = new System.Drawing.Point(262, 20);
			this.beginHComboBox.Name = "beginHComboBox";
			this.beginHComboBox.Size = new System.Drawing.Size(39, 21);
			this.beginHComboBox.TabIndex = 29;
			this.beginHComboBox.SelectedIndexChanged += new System.EventHandler(this.beginHComboBox_SelectedIndexChanged);
			// 
			// settingsGroupBox
			// 
			this.settingsGroupBox.Controls.Add(this.typeLabel);
			this.settingsGroupBox.Controls.Add(this.taskTypeComboBox);
			this.settingsGroupBox.Controls.Add(this.statusLabel);
			this.settingsGroupBox.Controls.Add(this.statusComboBox);
			this.settingsGroupBox.Controls.Add(this.priorityComboBox);
			this.settingsGroupBox.Controls.Add(this.priorityLabel);
			this.settingsGroupBox.Location = new System.Drawing.Point(12, 69);
			this.settingsGroupBox.Name = "settingsGroupBox";
			this.settingsGroupBox.Size = new System.Drawing.Size(249, 103);
			this.settingsGroupBox.TabIndex = 33;
			this.settingsGroupBox.TabStop = false;
			this.settingsGroupBox.Text = "groupBox1";
			// 
			// descGroupBox
			// 
			this.descGroupBox.Controls.Add(this.descTextBox);
			this.descGroupBox.Controls.Add(this.titleLabel);
			this.descGroupBox.Controls.Add(this.titleTextBox);
			this.descGroupBox.Location = new System.Drawing.Point(12, 178);
			this.descGroupBox.Name = "descGroupBox";
			this.descGroupBox.Size = new System.Drawing.Size(527, 325);
			this.descGroupBox.TabIndex = 34;
			this.descGroupBox.TabStop = false;
			this.descGroupBox.Text = "groupBox2";
			// 
			// descTextBox
			// 
			this.descTextBox.Location = new System.Drawing.Point(8, 45);
			this.descTextBox.Multiline = true;
			this.descTextBox.Name = "descTextBox";
			this.descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descTextBox.Size = new System.Drawing.Size(513, 274);
			this.descTextBox.TabIndex = 14;
			// 
			// linksGroupBox
			// 
			this.linksGroupBox.Controls.Add(this.linksListView);
			this.linksGroupBox.Controls.Add(this.removeLinksButton);
			this.linksGroupBox.Controls.Add(this.addLinksbutton);
			this.linksGroupBox.Location = new System.Drawing.Point(267, 69);
			this.linksGroupBox.Name = "linksGroupBox";
			this.linksGroupBox.Size = new System.Drawing.Size(273, 103);
			this.linksGroupBox.TabIndex = 35;
			this.linksGroupBox.TabStop = false;
			this.linksGroupBox.Text = "groupBox1";
			// 
			// linksListView
			// 
			this.linksListView.Location = new System.Drawing.Point(7, 19);
			this.linksListView.Name = "linksListView";
			this.linksListView.Size = new System.Drawing.Size(168, 75);
			this.linksListView.TabIndex = 10;
			this.linksListView.UseCompatibleStateImageBehavior = false;
			this.linksListView.View = System.Windows.Forms.View.SmallIcon;
			this.linksListView.DoubleClick += new System.EventHandler(this.linksListView_DoubleClick);
			// 
			// removeLinksButton
			// 
			this.removeLinksButton.Location = new System.Drawing.Point(181, 66);
			this.removeLinksButton.Name = "removeLinksButton";
			this.removeLinksButton.Size = new System.Drawing.Size(86, 23);
			this.removeLinksButton.TabIndex = 12;
			this.removeLinksButton.Text = "button2";
			this.removeLinksButton.UseVisualStyleBackColor = true;
			this.removeLinksButton.Click += new System.EventHandler(this.removeLinksButton_Click);
			// 
			// addLinksbutton
			// 
			this.addLinksbutton.Location = new System.Drawing.Point(181, 22);
			this.addLinksbutton.Name = "addLinksbutton";
			this.addLinksbutton.Size = new System.Drawing.Size(86, 23);
			this.addLinksbutton.TabIndex = 11;
			this.addLinksbutton.Text = "button1";
			this.addLinksbutton.UseVisualStyleBackColor = true;
			this.addLinksbutton.Click += new System.EventHandler(this.addLinksbutton_Click);
			// 
			// PreviewGroupBox
			// 
			this.PreviewGroupBox.Controls.Add(this.m_AgendaPlanningControl);
			this.PreviewGroupBox.Location = new System.Drawing.Point(546, 12);
			this.PreviewGroupBox.Name = "PreviewGroupBox";
			this.PreviewGroupBox.Size = new System.Drawing.Size(269, 520);
			this.PreviewGroupBox.TabIndex = 36;
			this.PreviewGroupBox.TabStop = false;
			this.PreviewGroupBox.Text = "groupBox1";
			this.PreviewGroupBox.Enter += new System.EventHandler(this.PreviewGroupBox_Enter);
			// 
			// m_AgendaPlanningControl
			// 
			this.m_AgendaPlanningControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_AgendaPlanningControl.Cursor = System.Windows.Forms.Cursors.No;
			this.m_AgendaPlanningControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_AgendaPlanningControl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_AgendaPlanningControl.Location = new System.Drawing.Point(3, 16);
			this.m_AgendaPlanningControl.Name = "m_AgendaPlanningControl";
			this.m_AgendaPlanningControl.Size = new System.Drawing.Size(263, 501);
			this.m_AgendaPlanningControl.TabIndex = 0;
			// 
			// PrintButton
			// 
			this.PrintButton.Location = new System.Drawing.Point(93, 509);
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size(75, 23);
			this.PrintButton.TabIndex = 37;
			this.PrintButton.Text = "Print";
			this.PrintButton.UseVisualStyleBackColor = true;
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(307, 23);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(13, 13);
			this.label4.TabIndex = 24;
			this.label4.Text = "h";
			// 
			// EditTaskForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(827, 544);
			this.Controls.Add(this.PrintButton);
			this.Controls.Add(this.PreviewGroupBox);
			this.Controls.Add(this.linksGroupBox);
			this.Controls.Add(this.descGroupBox);
			this.Controls.Add(this.settingsGroupBox);
			this.Controls.Add(this.timeGroupBox);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.RemoveButton);
			this.Controls.Add(this.SaveButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditTaskForm";
			this.ShowInTaskbar = false;
			this.Text = "EditTaskForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditTaskForm_FormClosing);
			this.timeGroupBox.ResumeLayout(false);
			this.timeGroupBox.PerformLayout();
			this.settingsGroupBox.ResumeLayout(false);
			this.settingsGroupBox.PerformLayout();
			this.descGroupBox.ResumeLayout(false);
			this.descGroupBox.PerformLayout();
			this.linksGroupBox.ResumeLayout(false);
			this.PreviewGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ComboBox statusComboBox;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.ComboBox priorityComboBox;
		private System.Windows.Forms.Label priorityLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button RemoveButton;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Label beginLabel;
		private System.Windows.Forms.DateTimePicker taskDateTimePicker;
		private System.Windows.Forms.Label endLabel;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.ComboBox taskTypeComboBox;
		private System.Windows.Forms.GroupBox timeGroupBox;
		private System.Windows.Forms.GroupBox settingsGroupBox;
		private System.Windows.Forms.GroupBox descGroupBox;
		private System.Windows.Forms.GroupBox linksGroupBox;
		private System.Windows.Forms.Button removeLinksButton;
		private System.Windows.Forms.Button addLinksbutton;
		private System.Windows.Forms.ListView linksListView;
		private System.Windows.Forms.TextBox descTextBox;
		private System.Windows.Forms.ComboBox beginMComboBox;
		private System.Windows.Forms.ComboBox beginHComboBox;
		private System.Windows.Forms.ComboBox endMComboBox;
		private System.Windows.Forms.ComboBox endHComboBox;
		private System.Windows.Forms.GroupBox PreviewGroupBox;
		private AgendaPlanningControl m_AgendaPlanningControl;
		private System.Windows.Forms.Button PrintButton;
		private System.Windows.Forms.Label label4;
	}
}
