namespace Controls
{
    partial class ProjectsControl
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
            this.components = new System.ComponentModel.Container();
            this.projectsTreeView = new System.Windows.Forms.TreeView();
            this.projectsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addProjectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.removeProject1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topSplitContainer = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.projectContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.removeItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeItemSeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.addAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTaskButton = new System.Windows.Forms.Button();
            this.addNoteButton = new System.Windows.Forms.Button();
            this.addCardButton = new System.Windows.Forms.Button();
            this.addAlertButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.PropertiesSplitContainer = new System.Windows.Forms.SplitContainer();
            this.propertiesDdataGridView = new System.Windows.Forms.DataGridView();
            this.Property = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Property2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.projectSplitContainer = new System.Windows.Forms.SplitContainer();
            this.descTextBox = new System.Windows.Forms.TextBox();
            this.linksTreeView = new System.Windows.Forms.TreeView();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.printButton = new System.Windows.Forms.Button();
            this.projectsContextMenuStrip.SuspendLayout();
            this.topSplitContainer.Panel1.SuspendLayout();
            this.topSplitContainer.Panel2.SuspendLayout();
            this.topSplitContainer.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.projectContextMenuStrip.SuspendLayout();
            this.PropertiesSplitContainer.Panel1.SuspendLayout();
            this.PropertiesSplitContainer.Panel2.SuspendLayout();
            this.PropertiesSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesDdataGridView)).BeginInit();
            this.projectSplitContainer.Panel1.SuspendLayout();
            this.projectSplitContainer.Panel2.SuspendLayout();
            this.projectSplitContainer.SuspendLayout();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectsTreeView
            // 
            this.projectsTreeView.ContextMenuStrip = this.projectsContextMenuStrip;
            this.projectsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectsTreeView.Location = new System.Drawing.Point(0, 0);
            this.projectsTreeView.Name = "projectsTreeView";
            this.projectsTreeView.Size = new System.Drawing.Size(275, 450);
            this.projectsTreeView.TabIndex = 0;
            this.projectsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.projectsTreeView_AfterSelect);
            // 
            // projectsContextMenuStrip
            // 
            this.projectsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addProjectToolStripMenuItem1,
            this.toolStripMenuItem3,
            this.removeProject1ToolStripMenuItem});
            this.projectsContextMenuStrip.Name = "projectsContextMenuStrip";
            this.projectsContextMenuStrip.Size = new System.Drawing.Size(165, 54);
            this.projectsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.projectsContextMenuStrip_Opening);
            // 
            // addProjectToolStripMenuItem1
            // 
            this.addProjectToolStripMenuItem1.Name = "addProjectToolStripMenuItem1";
            this.addProjectToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            this.addProjectToolStripMenuItem1.Text = "AddProject";
            this.addProjectToolStripMenuItem1.Click += new System.EventHandler(this.addProjectToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(161, 6);
            // 
            // removeProject1ToolStripMenuItem
            // 
            this.removeProject1ToolStripMenuItem.Name = "removeProject1ToolStripMenuItem";
            this.removeProject1ToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.removeProject1ToolStripMenuItem.Text = "RemoveProject1";
            this.removeProject1ToolStripMenuItem.Click += new System.EventHandler(this.removeProject1ToolStripMenuItem_Click);
            // 
            // topSplitContainer
            // 
            this.topSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.topSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.topSplitContainer.Name = "topSplitContainer";
            this.topSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.topSplitContainer.Panel1.Controls.Add(this.splitContainer1);
            this.topSplitContainer.Panel1MinSize = 20;
            this.topSplitContainer.Panel2.Controls.Add(this.PropertiesSplitContainer);
            this.topSplitContainer.Size = new System.Drawing.Size(521, 450);
            this.topSplitContainer.SplitterDistance = 23;
            this.topSplitContainer.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.titleTextBox);
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel2.Controls.Add(this.printButton);
            this.splitContainer1.Panel2.Controls.Add(this.addTaskButton);
            this.splitContainer1.Panel2.Controls.Add(this.addNoteButton);
            this.splitContainer1.Panel2.Controls.Add(this.addCardButton);
            this.splitContainer1.Panel2.Controls.Add(this.addAlertButton);
            this.splitContainer1.Panel2.Controls.Add(this.removeButton);
            this.splitContainer1.Size = new System.Drawing.Size(521, 23);
            this.splitContainer1.SplitterDistance = 331;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // titleTextBox
            // 
            this.titleTextBox.ContextMenuStrip = this.projectContextMenuStrip;
            this.titleTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleTextBox.Location = new System.Drawing.Point(0, 0);
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size(331, 20);
            this.titleTextBox.TabIndex = 0;
            // 
            // projectContextMenuStrip
            // 
            this.projectContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addProjectToolStripMenuItem,
            this.toolStripMenuItem2,
            this.removeItemToolStripMenuItem,
            this.removeItemSeparatorToolStripMenuItem,
            this.addAlertToolStripMenuItem,
            this.addCardToolStripMenuItem,
            this.addDocumentToolStripMenuItem,
            this.addMailToolStripMenuItem,
            this.addNoteToolStripMenuItem,
            this.addTaskToolStripMenuItem,
            this.toolStripMenuItem1,
            this.removeProjectToolStripMenuItem});
            this.projectContextMenuStrip.Name = "cardContextMenuStrip";
            this.projectContextMenuStrip.Size = new System.Drawing.Size(159, 220);
            this.projectContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.projectContextMenuStrip_Opening);
            // 
            // addProjectToolStripMenuItem
            // 
            this.addProjectToolStripMenuItem.Name = "addProjectToolStripMenuItem";
            this.addProjectToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.addProjectToolStripMenuItem.Text = "AddProject";
            this.addProjectToolStripMenuItem.Click += new System.EventHandler(this.addProjectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(155, 6);
            // 
            // removeItemToolStripMenuItem
            // 
            this.removeItemToolStripMenuItem.Name = "removeItemToolStripMenuItem";
            this.removeItemToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.removeItemToolStripMenuItem.Text = "RemoveItem";
            this.removeItemToolStripMenuItem.Click += new System.EventHandler(this.removeItemToolStripMenuItem_Click);
            // 
            // removeItemSeparatorToolStripMenuItem
            // 
            this.removeItemSeparatorToolStripMenuItem.Name = "removeItemSeparatorToolStripMenuItem";
            this.removeItemSeparatorToolStripMenuItem.Size = new System.Drawing.Size(155, 6);
            // 
            // addAlertToolStripMenuItem
            // 
            this.addAlertToolStripMenuItem.Name = "addAlertToolStripMenuItem";
            this.addAlertToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.addAlertToolStripMenuItem.Text = "AddAlert";
            this.addAlertToolStripMenuItem.Click += new System.EventHandler(this.addAlertToolStripMenuItem_Click);
            // 
            // addCardToolStripMenuItem
            // 
            this.addCardToolStripMenuItem.Name = "addCardToolStripMenuItem";
            this.addCardToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.addCardToolStripMenuItem.Text = "AddCard";
            this.addCardToolStripMenuItem.Click += new System.EventHandler(this.addCardToolStripMenuItem_Click);
            // 
            // addDocumentToolStripMenuItem
            // 
            this.addDocumentToolStripMenuItem.Name = "addDocumentToolStripMenuItem";
            this.addDocumentToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.addDocumentToolStripMenuItem.Text = "AddDocument";
            this.addDocumentToolStripMenuItem.Click += new System.EventHandler(this.addDocumentToolStripMenuItem_Click);
            // 
            // addMailToolStripMenuItem
            // 
            this.addMailToolStripMenuItem.Name = "addMailToolStripMenuItem";
            this.addMailToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.addMailToolStripMenuItem.Text = "AddMail";
            this.addMailToolStripMenuItem.Click += new System.EventHandler(this.addMailToolStripMenuItem_Click);
            // 
            // addNoteToolStripMenuItem
            // 
            this.addNoteToolStripMenuItem.Name = "addNoteToolStripMenuItem";
            this.addNoteToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.addNoteToolStripMenuItem.Text = "AddNote";
            this.addNoteToolStripMenuItem.Click += new System.EventHandler(this.addNoteToolStripMenuItem_Click);
            // 
            // addTaskToolStripMenuItem
            // 
            this.addTaskToolStripMenuItem.Name = "addTaskToolStripMenuItem";
            this.addTaskToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.addTaskToolStripMenuItem.Text = "AddTask";
            this.addTaskToolStripMenuItem.Click += new System.EventHandler(this.addTaskToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
            // 
            // removeProjectToolStripMenuItem
            // 
            this.removeProjectToolStripMenuItem.Name = "removeProjectToolStripMenuItem";
            this.removeProjectToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.removeProjectToolStripMenuItem.Text = "RemoveProject";
            this.removeProjectToolStripMenuItem.Click += new System.EventHandler(this.removeProjectToolStripMenuItem_Click);
            // 
            // addTaskButton
            // 
            this.addTaskButton.Location = new System.Drawing.Point(94, 0);
            this.addTaskButton.Name = "addTaskButton";
            this.addTaskButton.Size = new System.Drawing.Size(24, 24);
            this.addTaskButton.TabIndex = 4;
            this.addTaskButton.UseVisualStyleBackColor = true;
            this.addTaskButton.Click += new System.EventHandler(this.addTaskButton_Click);
            // 
            // addNoteButton
            // 
            this.addNoteButton.Location = new System.Drawing.Point(64, 0);
            this.addNoteButton.Name = "addNoteButton";
            this.addNoteButton.Size = new System.Drawing.Size(24, 24);
            this.addNoteButton.TabIndex = 3;
            this.addNoteButton.UseVisualStyleBackColor = true;
            this.addNoteButton.Click += new System.EventHandler(this.addNoteButton_Click);
            // 
            // addCardButton
            // 
            this.addCardButton.Location = new System.Drawing.Point(33, 0);
            this.addCardButton.Name = "addCardButton";
            this.addCardButton.Size = new System.Drawing.Size(24, 24);
            this.addCardButton.TabIndex = 2;
            this.addCardButton.UseVisualStyleBackColor = true;
            this.addCardButton.Click += new System.EventHandler(this.addCardButton_Click);
            // 
            // addAlertButton
            // 
            this.addAlertButton.Location = new System.Drawing.Point(2, 0);
            this.addAlertButton.Name = "addAlertButton";
            this.addAlertButton.Size = new System.Drawing.Size(24, 24);
            this.addAlertButton.TabIndex = 1;
            this.addAlertButton.UseVisualStyleBackColor = true;
            this.addAlertButton.Click += new System.EventHandler(this.addAlertButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(162, 0);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(24, 24);
            this.removeButton.TabIndex = 0;
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // PropertiesSplitContainer
            // 
            this.PropertiesSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertiesSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.PropertiesSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.PropertiesSplitContainer.Name = "PropertiesSplitContainer";
            this.PropertiesSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.PropertiesSplitContainer.Panel1.Controls.Add(this.propertiesDdataGridView);
            this.PropertiesSplitContainer.Panel2.Controls.Add(this.projectSplitContainer);
            this.PropertiesSplitContainer.Size = new System.Drawing.Size(521, 423);
            this.PropertiesSplitContainer.SplitterDistance = 25;
            this.PropertiesSplitContainer.TabIndex = 0;
            // 
            // propertiesDdataGridView
            // 
            this.propertiesDdataGridView.AllowUserToAddRows = false;
            this.propertiesDdataGridView.AllowUserToDeleteRows = false;
            this.propertiesDdataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.propertiesDdataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.propertiesDdataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.propertiesDdataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.propertiesDdataGridView.ColumnHeadersVisible = false;
            this.propertiesDdataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Property,
            this.Value,
            this.Property2,
            this.Value2});
            this.propertiesDdataGridView.ContextMenuStrip = this.projectContextMenuStrip;
            this.propertiesDdataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesDdataGridView.GridColor = System.Drawing.SystemColors.Control;
            this.propertiesDdataGridView.Location = new System.Drawing.Point(0, 0);
            this.propertiesDdataGridView.Name = "propertiesDdataGridView";
            this.propertiesDdataGridView.RowHeadersVisible = false;
            this.propertiesDdataGridView.Size = new System.Drawing.Size(521, 25);
            this.propertiesDdataGridView.TabIndex = 0;
            // 
            // Property
            // 
            this.Property.FillWeight = 2F;
            this.Property.HeaderText = "Property";
            this.Property.Name = "Property";
            this.Property.ReadOnly = true;
            // 
            // Value
            // 
            this.Value.FillWeight = 3F;
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            // 
            // Property2
            // 
            this.Property2.FillWeight = 2F;
            this.Property2.HeaderText = "Property2";
            this.Property2.Name = "Property2";
            this.Property2.ReadOnly = true;
            // 
            // Value2
            // 
            this.Value2.FillWeight = 3F;
            this.Value2.HeaderText = "Value2";
            this.Value2.Name = "Value2";
            // 
            // projectSplitContainer
            // 
            this.projectSplitContainer.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.projectSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.projectSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.projectSplitContainer.Name = "projectSplitContainer";
            this.projectSplitContainer.Panel1.Controls.Add(this.descTextBox);
            this.projectSplitContainer.Panel2.Controls.Add(this.linksTreeView);
            this.projectSplitContainer.Size = new System.Drawing.Size(521, 394);
            this.projectSplitContainer.SplitterDistance = 248;
            this.projectSplitContainer.TabIndex = 0;
            this.projectSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.rightTopSlitContainer_SplitterMoved);
            // 
            // descTextBox
            // 
            this.descTextBox.ContextMenuStrip = this.projectContextMenuStrip;
            this.descTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descTextBox.Location = new System.Drawing.Point(0, 0);
            this.descTextBox.Multiline = true;
            this.descTextBox.Name = "descTextBox";
            this.descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.descTextBox.Size = new System.Drawing.Size(248, 394);
            this.descTextBox.TabIndex = 1;
            // 
            // linksTreeView
            // 
            this.linksTreeView.ContextMenuStrip = this.projectContextMenuStrip;
            this.linksTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linksTreeView.Location = new System.Drawing.Point(0, 0);
            this.linksTreeView.Name = "linksTreeView";
            this.linksTreeView.Size = new System.Drawing.Size(269, 394);
            this.linksTreeView.TabIndex = 0;
            this.linksTreeView.DoubleClick += new System.EventHandler(this.linksTreeView_DoubleClick);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.BackColor = System.Drawing.SystemColors.Window;
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Panel1.Controls.Add(this.projectsTreeView);
            this.mainSplitContainer.Panel2.Controls.Add(this.topSplitContainer);
            this.mainSplitContainer.Size = new System.Drawing.Size(800, 450);
            this.mainSplitContainer.SplitterDistance = 275;
            this.mainSplitContainer.TabIndex = 0;
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(132, 0);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(24, 24);
            this.printButton.TabIndex = 5;
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // ProjectsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.projectContextMenuStrip;
            this.Controls.Add(this.mainSplitContainer);
            this.Name = "ProjectsControl";
            this.Size = new System.Drawing.Size(800, 450);
            this.Leave += new System.EventHandler(this.ProjectsControl_Leave);
            this.Resize += new System.EventHandler(this.ProjectsControl_Resize);
            this.projectsContextMenuStrip.ResumeLayout(false);
            this.topSplitContainer.Panel1.ResumeLayout(false);
            this.topSplitContainer.Panel2.ResumeLayout(false);
            this.topSplitContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.projectContextMenuStrip.ResumeLayout(false);
            this.PropertiesSplitContainer.Panel1.ResumeLayout(false);
            this.PropertiesSplitContainer.Panel2.ResumeLayout(false);
            this.PropertiesSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertiesDdataGridView)).EndInit();
            this.projectSplitContainer.Panel1.ResumeLayout(false);
            this.projectSplitContainer.Panel1.PerformLayout();
            this.projectSplitContainer.Panel2.ResumeLayout(false);
            this.projectSplitContainer.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView projectsTreeView;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.SplitContainer projectSplitContainer;
        private System.Windows.Forms.SplitContainer PropertiesSplitContainer;
        private System.Windows.Forms.TreeView linksTreeView;
        private System.Windows.Forms.DataGridView propertiesDdataGridView;
        private System.Windows.Forms.SplitContainer topSplitContainer;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.ContextMenuStrip projectContextMenuStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem addAlertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addCardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addMailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeProjectToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip projectsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addProjectToolStripMenuItem1;
        private System.Windows.Forms.TextBox descTextBox;
        private System.Windows.Forms.ToolStripMenuItem removeItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator removeItemSeparatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem removeProject1ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Property;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Property2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addNoteButton;
        private System.Windows.Forms.Button addCardButton;
        private System.Windows.Forms.Button addAlertButton;
        private System.Windows.Forms.Button addTaskButton;
        private System.Windows.Forms.Button printButton;
    }
}
