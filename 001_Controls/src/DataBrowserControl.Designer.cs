namespace Controls
{
    partial class DataBrowserControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TasksRadioButton = new System.Windows.Forms.RadioButton();
            this.ProjectsRadioButton = new System.Windows.Forms.RadioButton();
            this.NotesRadioButton = new System.Windows.Forms.RadioButton();
            this.CardsRadioButton = new System.Windows.Forms.RadioButton();
            this.AlertsRadioButton = new System.Windows.Forms.RadioButton();
            this.DataLabel = new System.Windows.Forms.Label();
            this.m_DataGridView = new System.Windows.Forms.DataGridView();
            this.Icon = new System.Windows.Forms.DataGridViewImageColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.TasksRadioButton);
            this.splitContainer1.Panel1.Controls.Add(this.ProjectsRadioButton);
            this.splitContainer1.Panel1.Controls.Add(this.NotesRadioButton);
            this.splitContainer1.Panel1.Controls.Add(this.CardsRadioButton);
            this.splitContainer1.Panel1.Controls.Add(this.AlertsRadioButton);
            this.splitContainer1.Panel1.Controls.Add(this.DataLabel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.m_DataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(693, 368);
            this.splitContainer1.SplitterDistance = 27;
            this.splitContainer1.TabIndex = 0;
            // 
            // TasksRadioButton
            // 
            this.TasksRadioButton.AutoSize = true;
            this.TasksRadioButton.Location = new System.Drawing.Point(282, 4);
            this.TasksRadioButton.Name = "TasksRadioButton";
            this.TasksRadioButton.Size = new System.Drawing.Size(54, 17);
            this.TasksRadioButton.TabIndex = 6;
            this.TasksRadioButton.TabStop = true;
            this.TasksRadioButton.Text = "Tasks";
            this.TasksRadioButton.UseVisualStyleBackColor = true;
            this.TasksRadioButton.CheckedChanged += new System.EventHandler(this.TasksRadioButton_CheckedChanged);
            // 
            // ProjectsRadioButton
            // 
            this.ProjectsRadioButton.AutoSize = true;
            this.ProjectsRadioButton.Location = new System.Drawing.Point(213, 4);
            this.ProjectsRadioButton.Name = "ProjectsRadioButton";
            this.ProjectsRadioButton.Size = new System.Drawing.Size(63, 17);
            this.ProjectsRadioButton.TabIndex = 5;
            this.ProjectsRadioButton.TabStop = true;
            this.ProjectsRadioButton.Text = "Projects";
            this.ProjectsRadioButton.UseVisualStyleBackColor = true;
            this.ProjectsRadioButton.CheckedChanged += new System.EventHandler(this.ProjectsRadioButton_CheckedChanged);
            // 
            // NotesRadioButton
            // 
            this.NotesRadioButton.AutoSize = true;
            this.NotesRadioButton.Location = new System.Drawing.Point(154, 4);
            this.NotesRadioButton.Name = "NotesRadioButton";
            this.NotesRadioButton.Size = new System.Drawing.Size(53, 17);
            this.NotesRadioButton.TabIndex = 4;
            this.NotesRadioButton.TabStop = true;
            this.NotesRadioButton.Text = "Notes";
            this.NotesRadioButton.UseVisualStyleBackColor = true;
            this.NotesRadioButton.CheckedChanged += new System.EventHandler(this.NotesRadioButton_CheckedChanged);
            // 
            // CardsRadioButton
            // 
            this.CardsRadioButton.AutoSize = true;
            this.CardsRadioButton.Location = new System.Drawing.Point(96, 4);
            this.CardsRadioButton.Name = "CardsRadioButton";
            this.CardsRadioButton.Size = new System.Drawing.Size(52, 17);
            this.CardsRadioButton.TabIndex = 3;
            this.CardsRadioButton.TabStop = true;
            this.CardsRadioButton.Text = "Cards";
            this.CardsRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.CardsRadioButton.UseVisualStyleBackColor = true;
            this.CardsRadioButton.CheckedChanged += new System.EventHandler(this.CardsRadioButton_CheckedChanged);
            // 
            // AlertsRadioButton
            // 
            this.AlertsRadioButton.AutoSize = true;
            this.AlertsRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AlertsRadioButton.Location = new System.Drawing.Point(39, 4);
            this.AlertsRadioButton.Name = "AlertsRadioButton";
            this.AlertsRadioButton.Size = new System.Drawing.Size(51, 17);
            this.AlertsRadioButton.TabIndex = 2;
            this.AlertsRadioButton.TabStop = true;
            this.AlertsRadioButton.Text = "Alerts";
            this.AlertsRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.AlertsRadioButton.UseVisualStyleBackColor = true;
            this.AlertsRadioButton.CheckedChanged += new System.EventHandler(this.AlertsRadioButton_CheckedChanged);
            // 
            // DataLabel
            // 
            this.DataLabel.AutoSize = true;
            this.DataLabel.Location = new System.Drawing.Point(3, 6);
            this.DataLabel.Name = "DataLabel";
            this.DataLabel.Size = new System.Drawing.Size(30, 13);
            this.DataLabel.TabIndex = 0;
            this.DataLabel.Text = "Data";
            // 
            // m_DataGridView
            // 
            this.m_DataGridView.AllowUserToAddRows = false;
            this.m_DataGridView.AllowUserToDeleteRows = false;
            this.m_DataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_DataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Icon});
            this.m_DataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DataGridView.Location = new System.Drawing.Point(0, 0);
            this.m_DataGridView.Name = "m_DataGridView";
            this.m_DataGridView.ReadOnly = true;
            this.m_DataGridView.RowHeadersVisible = false;
            this.m_DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_DataGridView.Size = new System.Drawing.Size(693, 337);
            this.m_DataGridView.TabIndex = 0;
            this.m_DataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_DataGridView_CellDoubleClick);
            // 
            // Icon
            // 
            this.Icon.HeaderText = "";
            this.Icon.Name = "Icon";
            this.Icon.ReadOnly = true;
            // 
            // DataBrowserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DataBrowserControl";
            this.Size = new System.Drawing.Size(693, 368);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_DataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView m_DataGridView;
        private System.Windows.Forms.Label DataLabel;
        private System.Windows.Forms.DataGridViewImageColumn Icon;
        private System.Windows.Forms.RadioButton AlertsRadioButton;
        private System.Windows.Forms.RadioButton CardsRadioButton;
        private System.Windows.Forms.RadioButton NotesRadioButton;
        private System.Windows.Forms.RadioButton ProjectsRadioButton;
        private System.Windows.Forms.RadioButton TasksRadioButton;

    }
}
