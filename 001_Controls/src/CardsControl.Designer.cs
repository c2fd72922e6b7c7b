namespace Controls
{
	partial class CardsControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.cardsTreeView = new System.Windows.Forms.TreeView();
			this.cardsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.addCardMainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.removeCard1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.editCardModel1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cardSplitContainer = new System.Windows.Forms.SplitContainer();
			this.editCardControl1 = new EditCardItemsControl();
			this.cardContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.addCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.removeItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeItemSeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.addAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addProjectLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.removeCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.editCardModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.addTaskButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.addProjectLinkButton = new System.Windows.Forms.Button();
			this.addNoteButton = new System.Windows.Forms.Button();
			this.addAlertButton = new System.Windows.Forms.Button();
			this.descTextBox = new System.Windows.Forms.TextBox();
			this.linksTreeView = new System.Windows.Forms.TreeView();
			this.printButton = new System.Windows.Forms.Button();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.cardsContextMenuStrip.SuspendLayout();
			this.cardSplitContainer.Panel1.SuspendLayout();
			this.cardSplitContainer.Panel2.SuspendLayout();
			this.cardSplitContainer.SuspendLayout();
			this.cardContextMenuStrip.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.BackColor = System.Drawing.SystemColors.Window;
			this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.mainSplitContainer.Location = new System.Drawing.Point( 0, 0 );
			this.mainSplitContainer.Name = "mainSplitContainer";
			this.mainSplitContainer.Panel1.Controls.Add( this.cardsTreeView );
			this.mainSplitContainer.Panel1MinSize = 100;
			this.mainSplitContainer.Panel2.Controls.Add( this.cardSplitContainer );
			this.mainSplitContainer.Size = new System.Drawing.Size( 800, 450 );
			this.mainSplitContainer.SplitterDistance = 275;
			this.mainSplitContainer.TabIndex = 0;
			// 
			// cardsTreeView
			// 
			this.cardsTreeView.ContextMenuStrip = this.cardsContextMenuStrip;
			this.cardsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cardsTreeView.Location = new System.Drawing.Point( 0, 0 );
			this.cardsTreeView.Name = "cardsTreeView";
			this.cardsTreeView.Size = new System.Drawing.Size( 275, 450 );
			this.cardsTreeView.TabIndex = 0;
			this.cardsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.cardsTreeView_AfterSelect );
			// 
			// cardsContextMenuStrip
			// 
			this.cardsContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.addCardMainToolStripMenuItem,
				this.toolStripMenuItem4,
				this.removeCard1ToolStripMenuItem,
				this.toolStripMenuItem5,
				this.editCardModel1ToolStripMenuItem} );
			this.cardsContextMenuStrip.Name = "cardsContextMenuStrip";
			this.cardsContextMenuStrip.Size = new System.Drawing.Size( 161, 82 );
			this.cardsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler( this.cardsContextMenuStrip_Opening );
			// 
			// addCardMainToolStripMenuItem
			// 
			this.addCardMainToolStripMenuItem.Name = "addCardMainToolStripMenuItem";
			this.addCardMainToolStripMenuItem.Size = new System.Drawing.Size( 160, 22 );
			this.addCardMainToolStripMenuItem.Text = "addCard";
			this.addCardMainToolStripMenuItem.Click += new System.EventHandler( this.addCardMainToolStripMenuItem_Click );
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size( 157, 6 );
			// 
			// removeCard1ToolStripMenuItem
			// 
			this.removeCard1ToolStripMenuItem.Name = "removeCard1ToolStripMenuItem";
			this.removeCard1ToolStripMenuItem.Size = new System.Drawing.Size( 160, 22 );
			this.removeCard1ToolStripMenuItem.Text = "removeCard1";
			this.removeCard1ToolStripMenuItem.Click += new System.EventHandler( this.removeCard1ToolStripMenuItem_Click );
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size( 157, 6 );
			// 
			// editCardModel1ToolStripMenuItem
			// 
			this.editCardModel1ToolStripMenuItem.Name = "editCardModel1ToolStripMenuItem";
			this.editCardModel1ToolStripMenuItem.Size = new System.Drawing.Size( 160, 22 );
			this.editCardModel1ToolStripMenuItem.Text = "editCardModel1";
			this.editCardModel1ToolStripMenuItem.Click += new System.EventHandler( this.editCardModel1ToolStripMenuItem_Click );
			// 
			// cardSplitContainer
			// 
			this.cardSplitContainer.BackColor = System.Drawing.SystemColors.Window;
			this.cardSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cardSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.cardSplitContainer.Location = new System.Drawing.Point( 0, 0 );
			this.cardSplitContainer.Name = "cardSplitContainer";
			this.cardSplitContainer.Panel1.Controls.Add( this.editCardControl1 );
			this.cardSplitContainer.Panel2.Controls.Add( this.splitContainer1 );
			this.cardSplitContainer.Size = new System.Drawing.Size( 521, 450 );
			this.cardSplitContainer.SplitterDistance = 246;
			this.cardSplitContainer.TabIndex = 0;
			// 
			// editCardControl1
			// 
			this.editCardControl1.BackColor = System.Drawing.SystemColors.Window;
			this.editCardControl1.ContextMenuStrip = this.cardContextMenuStrip;
			this.editCardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editCardControl1.Location = new System.Drawing.Point( 0, 0 );
			this.editCardControl1.Name = "editCardControl1";
			this.editCardControl1.Size = new System.Drawing.Size( 246, 450 );
			this.editCardControl1.TabIndex = 0;
			this.editCardControl1.DoubleClick += new System.EventHandler( this.editCardControl1_DoubleClick );
			// 
			// cardContextMenuStrip
			// 
			this.cardContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.addCardToolStripMenuItem,
				this.toolStripMenuItem2,
				this.removeItemToolStripMenuItem,
				this.removeItemSeparatorToolStripMenuItem,
				this.addAlertToolStripMenuItem,
				this.addDocumentToolStripMenuItem,
				this.addMailToolStripMenuItem,
				this.addNoteToolStripMenuItem,
				this.addProjectLinkToolStripMenuItem,
				this.addTaskToolStripMenuItem,
				this.toolStripMenuItem1,
				this.removeCardToolStripMenuItem,
				this.toolStripMenuItem3,
				this.editCardModelToolStripMenuItem} );
			this.cardContextMenuStrip.Name = "cardContextMenuStrip";
			this.cardContextMenuStrip.Size = new System.Drawing.Size( 157, 248 );
			this.cardContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler( this.cardContextMenuStrip_Opening );
			// 
			// addCardToolStripMenuItem
			// 
			this.addCardToolStripMenuItem.Name = "addCardToolStripMenuItem";
			this.addCardToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.addCardToolStripMenuItem.Text = "AddCard";
			this.addCardToolStripMenuItem.Click += new System.EventHandler( this.addCardToolStripMenuItem_Click );
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size( 153, 6 );
			// 
			// removeItemToolStripMenuItem
			// 
			this.removeItemToolStripMenuItem.Name = "removeItemToolStripMenuItem";
			this.removeItemToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.removeItemToolStripMenuItem.Text = "RemoveItem";
			this.removeItemToolStripMenuItem.Click += new System.EventHandler( this.removeItemToolStripMenuItem_Click );
			// 
			// removeItemSeparatorToolStripMenuItem
			// 
			this.removeItemSeparatorToolStripMenuItem.Name = "removeItemSeparatorToolStripMenuItem";
			this.removeItemSeparatorToolStripMenuItem.Size = new System.Drawing.Size( 153, 6 );
			// 
			// addAlertToolStripMenuItem
			// 
			this.addAlertToolStripMenuItem.Name = "addAlertToolStripMenuItem";
			this.addAlertToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.addAlertToolStripMenuItem.Text = "AddAlert";
			this.addAlertToolStripMenuItem.Click += new System.EventHandler( this.addAlertToolStripMenuItem_Click );
			// 
			// addDocumentToolStripMenuItem
			// 
			this.addDocumentToolStripMenuItem.Name = "addDocumentToolStripMenuItem";
			this.addDocumentToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.addDocumentToolStripMenuItem.Text = "AddDocument";
			// 
			// addMailToolStripMenuItem
			// 
			this.addMailToolStripMenuItem.Name = "addMailToolStripMenuItem";
			this.addMailToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.addMailToolStripMenuItem.Text = "AddMail";
			// 
			// addNoteToolStripMenuItem
			// 
			this.addNoteToolStripMenuItem.Name = "addNoteToolStripMenuItem";
			this.addNoteToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.addNoteToolStripMenuItem.Text = "AddNote";
			this.addNoteToolStripMenuItem.Click += new System.EventHandler( this.addNoteToolStripMenuItem_Click );
			// 
			// addProjectLinkToolStripMenuItem
			// 
			this.addProjectLinkToolStripMenuItem.Name = "addProjectLinkToolStripMenuItem";
			this.addProjectLinkToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.addProjectLinkToolStripMenuItem.Text = "AddProjectLink";
			this.addProjectLinkToolStripMenuItem.Click += new System.EventHandler( this.addProjectLinkToolStripMenuItem_Click );
			// 
			// addTaskToolStripMenuItem
			// 
			this.addTaskToolStripMenuItem.Name = "addTaskToolStripMenuItem";
			this.addTaskToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.addTaskToolStripMenuItem.Text = "AddTask";
			this.addTaskToolStripMenuItem.Click += new System.EventHandler( this.addTaskToolStripMenuItem_Click );
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size( 153, 6 );
			// 
			// removeCardToolStripMenuItem
			// 
			this.removeCardToolStripMenuItem.Name = "removeCardToolStripMenuItem";
			this.removeCardToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.removeCardToolStripMenuItem.Text = "RemoveCard";
			this.removeCardToolStripMenuItem.Click += new System.EventHandler( this.removeCardToolStripMenuItem_Click );
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size( 153, 6 );
			// 
			// editCardModelToolStripMenuItem
			// 
			this.editCardModelToolStripMenuItem.Name = "editCardModelToolStripMenuItem";
			this.editCardModelToolStripMenuItem.Size = new System.Drawing.Size( 156, 22 );
			this.editCardModelToolStripMenuItem.Text = "EditCardModel";
			this.editCardModelToolStripMenuItem.Click += new System.EventHandler( this.editCardModelToolStripMenuItem_Click );
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.SystemColors.Window;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add( this.splitContainer2 );
			this.splitContainer1.Panel2.Controls.Add( this.linksTreeView );
			this.splitContainer1.Panel2MinSize = 100;
			this.splitContainer1.Size = new System.Drawing.Size( 271, 450 );
			this.splitContainer1.SplitterDistance = 277;
			this.splitContainer1.TabIndex = 0;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Window;
			this.splitContainer2.Panel1.Controls.Add( this.printButton );
			this.splitContainer2.Panel1.Controls.Add( this.addTaskButton );
			this.splitContainer2.Panel1.Controls.Add( this.removeButton );
			this.splitContainer2.Panel1.Controls.Add( this.addProjectLinkButton );
			this.splitContainer2.Panel1.Controls.Add( this.addNoteButton );
			this.splitContainer2.Panel1.Controls.Add( this.addAlertButton );
			this.splitContainer2.Panel1MinSize = 20;
			this.splitContainer2.Panel2.Controls.Add( this.descTextBox );
			this.splitContainer2.Panel2MinSize = 20;
			this.splitContainer2.Size = new System.Drawing.Size( 271, 277 );
			this.splitContainer2.SplitterDistance = 24;
			this.splitContainer2.TabIndex = 0;
			// 
			// addTaskButton
			// 
			this.addTaskButton.Location = new System.Drawing.Point( 92, 0 );
			this.addTaskButton.Name = "addTaskButton";
			this.addTaskButton.Size = new System.Drawing.Size( 24, 24 );
			this.addTaskButton.TabIndex = 4;
			this.addTaskButton.UseVisualStyleBackColor = true;
			this.addTaskButton.Click += new System.EventHandler( this.addTaskButton_Click );
			// 
			// removeButton
			// 
			this.removeButton.Location = new System.Drawing.Point( 246, 0 );
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size( 24, 24 );
			this.removeButton.TabIndex = 3;
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler( this.removeButton_Click );
			// 
			// addProjectLinkButton
			// 
			this.addProjectLinkButton.Location = new System.Drawing.Point( 61, 0 );
			this.addProjectLinkButton.Name = "addProjectLinkButton";
			this.addProjectLinkButton.Size = new System.Drawing.Size( 24, 24 );
			this.addProjectLinkButton.TabIndex = 2;
			this.addProjectLinkButton.UseVisualStyleBackColor = true;
			this.addProjectLinkButton.Click += new System.EventHandler( this.addProjectLinkButton_Click );
			// 
			// addNoteButton
			// 
			this.addNoteButton.Location = new System.Drawing.Point( 30, 0 );
			this.addNoteButton.Name = "addNoteButton";
			this.addNoteButton.Size = new System.Drawing.Size( 24, 24 );
			this.addNoteButton.TabIndex = 1;
			this.addNoteButton.UseVisualStyleBackColor = true;
			this.addNoteButton.Click += new System.EventHandler( this.addNoteButton_Click );
			// 
			// addAlertButton
			// 
			this.addAlertButton.Location = new System.Drawing.Point( 0, 0 );
			this.addAlertButton.Name = "addAlertButton";
			this.addAlertButton.Size = new System.Drawing.Size( 24, 24 );
			this.addAlertButton.TabIndex = 0;
			this.addAlertButton.UseVisualStyleBackColor = true;
			this.addAlertButton.Click += new System.EventHandler( this.addAlertButton_Click );
			// 
			// descTextBox
			// 
			this.descTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.descTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.descTextBox.Location = new System.Drawing.Point( 0, 0 );
			this.descTextBox.Multiline = true;
			this.descTextBox.Name = "descTextBox";
			this.descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descTextBox.Size = new System.Drawing.Size( 271, 249 );
			this.descTextBox.TabIndex = 1;
			// 
			// linksTreeView
			// 
			this.linksTreeView.BackColor = System.Drawing.SystemColors.Window;
			this.linksTreeView.ContextMenuStrip = this.cardContextMenuStrip;
			this.linksTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linksTreeView.Location = new System.Drawing.Point( 0, 0 );
			this.linksTreeView.Name = "linksTreeView";
			this.linksTreeView.Size = new System.Drawing.Size( 271, 169 );
			this.linksTreeView.TabIndex = 0;
			this.linksTreeView.DoubleClick += new System.EventHandler( this.linksTreeView_DoubleClick );
			// 
			// printButton
			// 
			this.printButton.Location = new System.Drawing.Point( 216, 0 );
			this.printButton.Name = "printButton";
			this.printButton.Size = new System.Drawing.Size( 24, 24 );
			this.printButton.TabIndex = 5;
			this.printButton.UseVisualStyleBackColor = true;
			this.printButton.Click += new System.EventHandler( this.printButton_Click );
			// 
			// CardsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.mainSplitContainer );
			this.Name = "CardsControl";
			this.Size = new System.Drawing.Size( 800, 450 );
			this.Leave += new System.EventHandler( this.CardsControl_Leave );
			this.Resize += new System.EventHandler( this.CardsControl_Resize );
			this.mainSplitContainer.Panel1.ResumeLayout( false );
			this.mainSplitContainer.Panel2.ResumeLayout( false );
			this.mainSplitContainer.ResumeLayout( false );
			this.cardsContextMenuStrip.ResumeLayout( false );
			this.cardSplitContainer.Panel1.ResumeLayout( false );
			this.cardSplitContainer.Panel2.ResumeLayout( false );
			this.cardSplitContainer.ResumeLayout( false );
			this.cardContextMenuStrip.ResumeLayout( false );
			this.splitContainer1.Panel1.ResumeLayout( false );
			this.splitContainer1.Panel2.ResumeLayout( false );
			this.splitContainer1.ResumeLayout( false );
			this.splitContainer2.Panel1.ResumeLayout( false );
			this.splitContainer2.Panel2.ResumeLayout( false );
			this.splitContainer2.Panel2.PerformLayout();
			this.splitContainer2.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		private System.Windows.Forms.SplitContainer mainSplitContainer;
		private System.Windows.Forms.TreeView cardsTreeView;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer cardSplitContainer;
		private System.Windows.Forms.TreeView linksTreeView;
		private EditCardItemsControl editCardControl1;
		private System.Windows.Forms.ContextMenuStrip cardContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem removeCardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addCardToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem addNoteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addAlertToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addMailToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addTaskToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addDocumentToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ContextMenuStrip cardsContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addCardMainToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addProjectLinkToolStripMenuItem;
		private System.Windows.Forms.TextBox descTextBox;
		private System.Windows.Forms.ToolStripMenuItem removeItemToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator removeItemSeparatorToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem editCardModelToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem editCardModel1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem removeCard1ToolStripMenuItem;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Button addAlertButton;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button addProjectLinkButton;
		private System.Windows.Forms.Button addNoteButton;
		private System.Windows.Forms.Button addTaskButton;
		private System.Windows.Forms.Button printButton;
	}
}
