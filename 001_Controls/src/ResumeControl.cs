/*
 * Builds a summary view with three panes: an agenda planning control on the left, an info control
 * in the middle, and a tree on the right listing the alerts, notes and tasks that
 * m_DataManager.GetNoLinks returns. Translate must run before Initialize, because it creates the
 * root and category nodes that Initialize decorates and RefreshAll fills. RefreshAll reloads both
 * child controls and rebuilds the tree leaves, and every menu action that may change data calls it
 * afterwards. The tree and the agenda control share one context menu, and its Opening handler
 * decides whether a remove entry appears.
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
    public class ResumeControl : BaseControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private AgendaPlanningControl m_AgendaPlanningControl;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView linksTreeView;
        private ContextMenuStrip linksContextMenuStrip;
        private ToolStripMenuItem addAlertToolStripMenuItem;
        private ToolStripMenuItem addNoteToolStripMenuItem;
        private ToolStripMenuItem addTaskToolStripMenuItem;
        private ToolStripMenuItem removeItemToolStripMenuItem;
        private ToolStripSeparator removeItemSeparatorToolStripMenuItem;

        private InfoControl m_InfoControl;

        /// <summary>
        /// Created by Translate and reused by Initialize and RefreshAll. Only the children of the
        /// three category nodes are cleared and rebuilt.
        /// </summary>
        private TreeNode m_MainLinksTreeNode;
        private TreeNode m_AlertsTreeNode;
        private TreeNode m_NotesTreeNode;
        private TreeNode m_TasksTreeNode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests two split containers: splitContainer1 holds the agenda on the left and
        /// splitContainer2, which splits the info control from the tree. Both the agenda and the
        /// tree use linksContextMenuStrip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_AgendaPlanningControl = new Controls.AgendaPlanningControl();
            this.linksContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeItemSeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.addAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.m_InfoControl = new Controls.InfoControl();
            this.linksTreeView = new System.Windows.Forms.TreeView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.linksContextMenuStrip.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();

            // splitContainer1
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.m_AgendaPlanningControl);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(800, 450);
            this.splitContainer1.SplitterDistance = 275;
            this.splitContainer1.TabIndex = 0;

            // m_AgendaPlanningControl
            this.m_AgendaPlanningControl.BackColor = SystemColors.Control;
            this.m_AgendaPlanningControl.ContextMenuStrip = linksContextMenuStrip;
            this.m_AgendaPlanningControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_AgendaPlanningControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_AgendaPlanningControl.Location = new System.Drawing.Point(0, 0);
            this.m_AgendaPlanningControl.Name = "m_AgendaPlanningControl";
            this.m_AgendaPlanningControl.Size = new System.Drawing.Size(275, 450);
            this.m_AgendaPlanningControl.TabIndex = 0;

            // linksContextMenuStrip
            this.linksContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.removeItemToolStripMenuItem,
                this.removeItemSeparatorToolStripMenuItem,
                this.addAlertToolStripMenuItem,
                this.addNoteToolStripMenuItem,
                this.addTaskToolStripMenuItem
            });
            this.linksContextMenuStrip.Name = "contextMenuStrip1";
            this.linksContextMenuStrip.Size = new System.Drawing.Size(147, 98);
            this.linksContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.linksContextMenuStrip_Opening);
            // 
            // removeItemToolStripMenuItem
            // 
            this.removeItemToolStripMenuItem.Name = "removeItemToolStripMenuItem";
            this.removeItemToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.removeItemToolStripMenuItem.Text = "RemoveItem";
            this.removeItemToolStripMenuItem.Click += new System.EventHandler(this.removeItemToolStripMenuItem_Click);
            // 
            // removeItemSeparatorToolStripMenuItem
            // 
            this.removeItemSeparatorToolStripMenuItem.Name = "removeItemSeparatorToolStripMenuItem";
            this.removeItemSeparatorToolStripMenuItem.Size = new System.Drawing.Size(143, 6);
            // 
            // addAlertToolStripMenuItem
            // 
            this.addAlertToolStripMenuItem.Name = "addAlertToolStripMenuItem";
            this.addAlertToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.addAlertToolStripMenuItem.Text = "AddAlert";
            this.addAlertToolStripMenuItem.Click += new System.EventHandler(this.addAlertToolStripMenuItem_Click);
            // 
            // addNoteToolStripMenuItem
            // 
            this.addNoteToolStripMenuItem.Name = "addNoteToolStripMenuItem";
            this.addNoteToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.addNoteToolStripMenuItem.Text = "AddNote";
            this.addNoteToolStripMenuItem.Click += new System.EventHandler(this.addNoteToolStripMenuItem_Click);
            // 
            // addTaskToolStripMenuItem
            // 
            this.addTaskToolStripMenuItem.Name = "addTaskToolStripMenuItem";
            this.addTaskToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.addTaskToolStripMenuItem.Text = "AddTask";
            this.addTaskToolStripMenuItem.Click += new System.EventHandler(this.addTaskToolStripMenuItem_Click);

            // splitContainer2
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.m_InfoControl);
            this.splitContainer2.Panel2.Controls.Add(this.linksTreeView);
            this.splitContainer2.Size = new System.Drawing.Size(521, 450);
            this.splitContainer2.SplitterDistance = 246;
            this.splitContainer2.TabIndex = 0;

            // m_InfoControl
            this.m_InfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_InfoControl.Location = new System.Drawing.Point(0, 0);
            this.m_InfoControl.Name = "m_InfoControl";
            this.m_InfoControl.Size = new System.Drawing.Size(246, 450);
            this.m_InfoControl.TabIndex = 0;

            // linksTreeView
            this.linksTreeView.ContextMenuStrip = this.linksContextMenuStrip;
            this.linksTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linksTreeView.Location = new System.Drawing.Point(0, 0);
            this.linksTreeView.Name = "linksTreeView";
            this.linksTreeView.Size = new System.Drawing.Size(271, 450);
            this.linksTreeView.TabIndex = 0;
            this.linksTreeView.DoubleClick += new System.EventHandler(this.linksTreeView_DoubleClick);
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ResumeControl";
            this.Size = new System.Drawing.Size(800, 450);
            this.Resize += new System.EventHandler(this.ResumeControl_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.linksContextMenuStrip.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        #region Constructor
        public ResumeControl()
		{
			InitializeComponent();

            m_AgendaPlanningControl.SetWeekPlanning(false);
		}

        /// <summary>
        /// Adds the root and its three category nodes and keeps references to them. None of these
        /// nodes gets a Tag, which keeps the remove entry hidden while one of them is selected.
        /// </summary>
        public override void Translate()
        {
            m_MainLinksTreeNode = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.MiscTxt.Ghost));
            m_AlertsTreeNode = m_MainLinksTreeNode.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Alerts));
            m_NotesTreeNode = m_MainLinksTreeNode.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Notes));
            m_TasksTreeNode = m_MainLinksTreeNode.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Tasks));
            
            addAlertToolStripMenuItem.Text = m_Translation.GetText(Translation.MenuTxt.AddAlert);
            addNoteToolStripMenuItem.Text = m_Translation.GetText(Translation.MenuTxt.AddNote);
            addTaskToolStripMenuItem.Text = m_Translation.GetText(Translation.MenuTxt.AddTask);
        }

        protected override void Initialize()
        {
            m_AgendaPlanningControl.SetKernel(ref m_DataManager, ref m_Translation);
            m_InfoControl.SetKernel(ref m_DataManager, ref m_Translation);

            // Image indices follow the Add order: 1, 7 and 9 are the leaf icons for alert, note
            // and task, 6 and 8 are the note and task categories, and 10 is the root. Inserting or
            // removing an Add shifts every index after it. Image.FromFile resolves these paths
            // against the current working directory and throws if a file is missing.
            ImageList imagesList = new ImageList();
            imagesList.Images.Add(Image.FromFile("./Resources/alerts.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/alert.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/document.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/document.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/mail.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/mail.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/notes.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/note.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/tasks.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/task.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/ghost.png"));
            linksTreeView.ImageList = imagesList;

            m_MainLinksTreeNode.Expand();
            m_MainLinksTreeNode.ImageIndex = 10;
            m_MainLinksTreeNode.SelectedImageIndex = m_MainLinksTreeNode.ImageIndex;

            m_NotesTreeNode.ImageIndex = 6;
            m_NotesTreeNode.SelectedImageIndex = m_NotesTreeNode.ImageIndex;

            m_TasksTreeNode.ImageIndex = 8;
            m_TasksTreeNode.SelectedImageIndex = m_TasksTreeNode.ImageIndex;

            removeItemToolStripMenuItem.Image = Image.FromFile("./Resources/remove.png");
            addAlertToolStripMenuItem.Image = Image.FromFile("./Resources/add_alert.png");
            addNoteToolStripMenuItem.Image = Image.FromFile("./Resources/add_note.png");
            addTaskToolStripMenuItem.Image = Image.FromFile("./Resources/add_task.png");

            // Assigning a sorter makes the TreeView sort its existing nodes with it, category
            // nodes included, and keep new ones sorted.
            linksTreeView.TreeViewNodeSorter = new NodeSorter();

            RefreshAll();
        }

        public override void RefreshAll()
        {
            m_AgendaPlanningControl.RefreshPlanning();
            m_InfoControl.RefreshAll();

            #region Treeview
            // Only the leaves are cleared, so the category nodes and the fields pointing to them
            // survive every refresh.
            m_AlertsTreeNode.Nodes.Clear();
            m_NotesTreeNode.Nodes.Clear();
            m_TasksTreeNode.Nodes.Clear();

            List<Alert> alertList = new List<Alert>();
            m_DataManager.GetNoLinks(ref alertList);
            foreach (Alert alert in alertList)
            {
                // The Tag holds the Alert itself. Opening tests for a Tag, and TreeNodeDoubleClick
                // and RemoveListViewSelection receive the node or the tree that carries it.
                TreeNode newTreeNode = m_AlertsTreeNode.Nodes.Add(alert.Title);
                newTreeNode.Tag = alert;
                newTreeNode.ImageIndex = 1;
                newTreeNode.SelectedImageIndex = newTreeNode.ImageIndex;
            }
            // A category is expanded only when it has children. An empty one is not collapsed here
            // and keeps whatever state it had.
            if (alertList.Count > 0)
            {
                m_AlertsTreeNode.Expand();
            }

            List<Note> noteList = new List<Note>();
            m_DataManager.GetNoLinks(ref noteList);
            foreach (Note note in noteList)
            {
                TreeNode newTreeNode = m_NotesTreeNode.Nodes.Add(note.Title);
                newTreeNode.Tag = note;
                newTreeNode.ImageIndex = 7;
                newTreeNode.SelectedImageIndex = newTreeNode.ImageIndex;
            }
            if (noteList.Count > 0)
            {
                m_NotesTreeNode.Expand();
            }

            List<Task> taskList = new List<Task>();
            m_DataManager.GetNoLinks(ref taskList);
            foreach (Task task in taskList)
            {
                TreeNode newTreeNode = m_TasksTreeNode.Nodes.Add(task.Title);
                newTreeNode.Tag = task;
                newTreeNode.ImageIndex = 9;
                newTreeNode.SelectedImageIndex = newTreeNode.ImageIndex;
            }
            if (taskList.Count > 0)
            {
                m_TasksTreeNode.Expand();
            }
            #endregion
        }
        #endregion
        #region Event handling
        /// <summary>
        /// SelectedNode may be null or a category node without a Tag, and it is passed on as is.
        /// </summary>
        private void linksTreeView_DoubleClick(object sender, EventArgs e)
        {
            TreeNodeDoubleClick(linksTreeView.SelectedNode);
        }

        /// <summary>
        /// A new Alert goes to CommonUI.EditAlert. The view is rebuilt only when that returns Saved
        /// or Removed, so a cancel causes no reload.
        /// </summary>
        private void addAlertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Alert newAlert = new Alert();
            CommonUI.UserAction action = CommonUI.EditAlert(ref newAlert);
            if (action == CommonUI.UserAction.Saved || action == CommonUI.UserAction.Removed)
            {
                RefreshAll();
            }
        }

        private void addNoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Note newKernelNote = new Note();
            CommonUI.UserAction action = CommonUI.EditNote(ref newKernelNote);
            if (action == CommonUI.UserAction.Saved || action == CommonUI.UserAction.Removed)
            {
                RefreshAll();
            }
        }

        private void addTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Task newTask = new Task();
            CommonUI.UserAction action = CommonUI.EditTask(ref newTask);
            if (action == CommonUI.UserAction.Saved || action == CommonUI.UserAction.Removed)
            {
                RefreshAll();
            }
        }

        private void linksContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Both remove entries are hidden first, so they appear only when the tree has focus
            // and its selected node has a Tag. Opening the menu from the agenda control therefore
            // shows them only if the tree still holds focus.
            removeItemToolStripMenuItem.Visible = false;
            removeItemSeparatorToolStripMenuItem.Visible = false;

            if (linksTreeView.Focused)
            {
                TreeNode node = linksTreeView.SelectedNode;
                if (node != null)
                {
                    object tag = node.Tag;
                    if (tag != null)
                    {
                        Type type = tag.GetType();
                        removeItemToolStripMenuItem.Visible = true;
                        removeItemSeparatorToolStripMenuItem.Visible = true;

                        // Compares the runtime type's simple name: a "Card" tag gets the
                        // DeleteLink text and any other tag gets the Delete text, each followed by
                        // the node's text in quotes.
                        if (!type.Name.Equals("Card"))
                        {
                            removeItemToolStripMenuItem.Text = m_Translation.GetText(Translation.ButtonTxt.Delete) + " '" + node.Text + "'";
                        }
                        else
                        {
                            removeItemToolStripMenuItem.Text = m_Translation.GetText(Translation.ButtonTxt.DeleteLink) + " '" + node.Text + "'";
                        }
                    }
                }
            }
        }

        private void removeItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RemoveListViewSelection receives the tree with an empty string and -1. RefreshAll
            // then reloads all three panes.
            RemoveListViewSelection(linksTreeView, "", -1L);
            RefreshAll();
        }

        private void ResumeControl_Resize(object sender, EventArgs e)
        {
            // Overrides the fixed-panel sizing on every resize: splitContainer1 gives a third of
            // its width to the agenda (900 pixels gives 300), and splitContainer2 splits the rest
            // evenly between info and tree.
            splitContainer1.SplitterDistance = splitContainer1.Width / 3;
            splitContainer2.SplitterDistance = splitContainer2.Width / 2;
        }
        #endregion
    }
}
