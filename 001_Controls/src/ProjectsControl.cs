/*
 * Shows projects in a tree split into a current group and a finished group, and an editing pane
 * for the selected project: its title, description, a one-row priority and status grid, and trees
 * of its linked alerts, cards, notes and tasks. Translate must run before Initialize, because
 * Initialize sets images on the group nodes that Translate creates. Choosing a project goes
 * through SetProject, which first saves the previous project with SaveProject and then reloads the
 * pane with RefreshProject. m_RefreshActive is raised around every selection made in code, so the
 * AfterSelect handler and SetProject skip their save and refresh. Edits are written back when the
 * selection changes, when RefreshAll runs and when focus leaves the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Kernel;
using Localization;


namespace Controls
{
    public partial class ProjectsControl : BaseControl
    {
        /// <summary>
        /// Group nodes of the links tree. Translate replaces them, and RefreshProject clears their
        /// children and fills them again for the selected project.
        /// </summary>
        private TreeNode m_AlertsTreeNode;
        private TreeNode m_CardsTreeNode;
        private TreeNode m_NotesTreeNode;
        private TreeNode m_TasksTreeNode;
        /// <summary>
        /// Root nodes of the project tree. Projects with status Finished go under m_PastTreeNode
        /// and every other status goes under m_CurrentTreeNode, both in RefreshAll and in
        /// SetProject's lookup.
        /// </summary>
        private TreeNode m_CurrentTreeNode;
        private TreeNode m_PastTreeNode;
        /// <summary>
        /// Project shown in the editing pane. SaveProject writes the pane back into it, and when it
        /// is null RefreshProject clears and disables the pane.
        /// </summary>
        private Project m_SelectedProject;
        /// <summary>
        /// Node of the selected project, highlighted in LightSalmon; SetProject clears the
        /// highlight on the old node before it moves to a new one.
        /// </summary>
        private TreeNode m_SelectedTreeNode;
        /// <summary>
        /// Placed at index 1 of the project tree's image list, which RefreshAll gives to every
        /// project node.
        /// </summary>
        private Image m_ProjectImage;
        /// <summary>
        /// Display texts in combo order. SaveProject casts the position of the chosen text to the
        /// enum, so the order of these lists decides which enum value each entry stands for.
        /// </summary>
        private List<string> m_Priorities;
        private List<string> m_Status;
        /// <summary>
        /// True only while code sets SelectedNode itself, so the AfterSelect event raised by that
        /// call does not start a second save and refresh.
        /// </summary>
        private bool m_RefreshActive;

        /// <summary>
        /// The lists start empty; Translate fills them and the combo cells.
        /// </summary>
        public ProjectsControl()
        {
            InitializeComponent();
            m_Priorities = new List<string>();
            m_Status = new List<string>();
        }

        /// <summary>
        /// Rebuilds every translated piece: the group nodes of both trees, the single grid row with
        /// its two combo cells, and the menu texts. The group node fields are replaced, so any
        /// project or link children are gone until RefreshAll or RefreshProject runs again.
        /// </summary>
        public override void Translate()
        {
            // Cleared like the grid and the lists below, so calling this again adds no second
            // set of groups; RefreshAll fills them again.
            projectsTreeView.Nodes.Clear();
            linksTreeView.Nodes.Clear();
            m_CurrentTreeNode = projectsTreeView.Nodes.Add(m_Translation.GetText(Translation.MiscTxt.ProjectsCurrent));
            m_PastTreeNode = projectsTreeView.Nodes.Add(m_Translation.GetText(Translation.MiscTxt.ProjectsPast));

            propertiesDdataGridView.Columns[0].HeaderText = m_Translation.GetText(Translation.ColumnTxt.Property);
            propertiesDdataGridView.Columns[1].HeaderText = m_Translation.GetText(Translation.ColumnTxt.Value);

            // The grid keeps exactly one row, because SaveProject and RefreshProject address it as
            // row 0 with cell indexes 1 and 3.
            propertiesDdataGridView.RowCount = 0;
            // CreateCells builds one cell per column from the grid's columns, four in all, and
            // columns 1 and 3 are then swapped for combo cells.
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(propertiesDdataGridView);

            // A cell is replaced by RemoveAt and Insert: Mono's cell indexer inserts instead of
            // replacing.
            row.Cells[0].Value           = m_Translation.GetText(Translation.MiscTxt.Priority);
            // Column 1 takes the priority combo and column 3 the status combo; columns 0 and 2
            // hold the labels, which the designer makes read-only.
            DataGridViewComboBoxCell p1 = new DataGridViewComboBoxCell();
            row.Cells.RemoveAt(1);
            row.Cells.Insert(1, p1);

            row.Cells[2].Value           = m_Translation.GetText(Translation.MiscTxt.Status);
            DataGridViewComboBoxCell p3 = new DataGridViewComboBoxCell();
            row.Cells.RemoveAt(3);
            row.Cells.Insert(3, p3);

            // Four priorities in this order, so choosing the second entry makes SaveProject store
            // enum value 1.
            m_Priorities.Clear();
            m_Priorities.Add(m_Translation.GetText(Translation.EnumTxt.PriorityVeryHigh));
            m_Priorities.Add(m_Translation.GetText(Translation.EnumTxt.PriorityHigh));
            m_Priorities.Add(m_Translation.GetText(Translation.EnumTxt.PriorityMedium));
            m_Priorities.Add(m_Translation.GetText(Translation.EnumTxt.PriorityLow));
            foreach (string p in m_Priorities)
            {
                p1.Items.Add(p);
            }

            // Five statuses in this order; choosing the fifth entry makes SaveProject store
            // Project.ProjectStatus value 4.
            m_Status.Clear();
            m_Status.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusNotConfirmed));
            m_Status.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusConfirmed));
            m_Status.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusPostponed));
            m_Status.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusStarted));
            m_Status.Add(m_Translation.GetText(Translation.EnumTxt.ActionStatusFinished));
            foreach (string s in m_Status)
            {
                p3.Items.Add(s);
            }            

            // The row is added only after both combos have their items.
            propertiesDdataGridView.Rows.Add(row);

            // Only these four groups get nodes; document and mail links have images in Initialize
            // but no group here.
            m_AlertsTreeNode = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Alerts));
            m_CardsTreeNode  = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Cards));
            m_NotesTreeNode  = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Notes));
            m_TasksTreeNode  = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Tasks));

            addAlertToolStripMenuItem.Text     = m_Translation.GetText(Translation.MenuTxt.AddAlert);
            addCardToolStripMenuItem.Text      = m_Translation.GetText(Translation.MenuTxt.AddCard);
            addDocumentToolStripMenuItem.Text  = m_Translation.GetText(Translation.MenuTxt.AddDocument);
            addMailToolStripMenuItem.Text      = m_Translation.GetText(Translation.MenuTxt.AddMail);
            addNoteToolStripMenuItem.Text      = m_Translation.GetText(Translation.MenuTxt.AddNote);
            addProjectToolStripMenuItem.Text   = m_Translation.GetText(Translation.MenuTxt.AddProject);
            // Both context menus carry an add-project entry, and each gets the same text.
            addProjectToolStripMenuItem1.Text  = m_Translation.GetText(Translation.MenuTxt.AddProject);
            addTaskToolStripMenuItem.Text      = m_Translation.GetText(Translation.MenuTxt.AddTask);
            removeProjectToolStripMenuItem.Text = m_Translation.GetText(Translation.MenuTxt.RemoveProject);
            removeProject1ToolStripMenuItem.Text = m_Translation.GetText(Translation.MenuTxt.RemoveProject);            
        }

        /// <summary>
        /// Loads images by relative path, so Image.FromFile resolves them against the process's
        /// current directory and throws if a file is absent. It then fills the project tree,
        /// disables the pane and installs the sorters.
        /// </summary>
        protected override void Initialize()                                 
        {
            m_ProjectImage = Image.FromFile("./Resources/project.png");

            // Index 0 is the folder image for the two group nodes, and index 1 is the project
            // image for project nodes.
            ImageList projectsImageList = new ImageList();
            projectsImageList.Images.Add(Image.FromFile("./Resources/folder.png"));
            projectsImageList.Images.Add(m_ProjectImage);
            projectsTreeView.ImageList = projectsImageList;

            m_CurrentTreeNode.ImageIndex = 0;
            m_CurrentTreeNode.SelectedImageIndex = m_CurrentTreeNode.ImageIndex;
            m_PastTreeNode.ImageIndex = 0;
            m_PastTreeNode.SelectedImageIndex = m_PastTreeNode.ImageIndex;
            
            // Images come in pairs of group and item: 0 and 1 alerts, 2 and 3 cards, 4 and 5
            // documents, 6 and 7 mail, 8 and 9 notes, 10 and 11 tasks. RefreshProject uses the odd
            // item indexes 1, 3, 9 and 11.
            ImageList linksImageList = new ImageList();
            linksImageList.Images.Add(Image.FromFile("./Resources/alerts.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/alert.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/card.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/card.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/document.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/document.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/mail.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/mail.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/notes.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/note.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/tasks.png"));
            linksImageList.Images.Add(Image.FromFile("./Resources/task.png"));
            linksTreeView.ImageList = linksImageList;

            // Each group node takes the even index of its pair, and the selected image matches so
            // the icon does not change on selection.
            m_AlertsTreeNode.ImageIndex = 0;
            m_AlertsTreeNode.SelectedImageIndex = m_AlertsTreeNode.ImageIndex;
            m_CardsTreeNode.ImageIndex = 2;
            m_CardsTreeNode.SelectedImageIndex = m_CardsTreeNode.ImageIndex;
            m_NotesTreeNode.ImageIndex = 8;
            m_NotesTreeNode.SelectedImageIndex = m_NotesTreeNode.ImageIndex;
            m_TasksTreeNode.ImageIndex = 10;
            m_TasksTreeNode.SelectedImageIndex = m_TasksTreeNode.ImageIndex;

            addProjectToolStripMenuItem.Image  = Image.FromFile("./Resources/add_project.png");
            addProjectToolStripMenuItem1.Image = Image.FromFile("./Resources/add_project.png");
            removeProjectToolStripMenuItem.Image = Image.FromFile("./Resources/remove.png");
            removeProject1ToolStripMenuItem.Image = Image.FromFile("./Resources/remove.png");
            removeItemToolStripMenuItem.Image = Image.FromFile("./Resources/remove.png");

            addAlertToolStripMenuItem.Image    = Image.FromFile("./Resources/add_alert.png");
            addCardToolStripMenuItem.Image     = Image.FromFile("./Resources/add_card.png");
            addNoteToolStripMenuItem.Image     = Image.FromFile("./Resources/add_note.png");
            addTaskToolStripMenuItem.Image     = Image.FromFile("./Resources/add_task.png");
            addDocumentToolStripMenuItem.Visible = false;
            addMailToolStripMenuItem.Visible     = false;

            addAlertButton.Image               = Image.FromFile("./Resources/add_alert.png");
            addCardButton.Image                = Image.FromFile("./Resources/add_card.png");
            addNoteButton.Image                = Image.FromFile("./Resources/add_note.png");
            addTaskButton.Image                = Image.FromFile("./Resources/add_task.png");
            removeButton.Image                 = Image.FromFile("./Resources/remove.png");
            printButton.Image                  = Image.FromFile("./Resources/print.png");

            // Starts with no selection, so the pane stays disabled until a project is chosen.
            RefreshAll(true);
            SetEnableCard(false);

            // Sorters are installed after the first fill; the order they apply is NodeSorter's.
            projectsTreeView.TreeViewNodeSorter = new NodeSorter();
            linksTreeView.TreeViewNodeSorter    = new NodeSorter();
        }

        /// <summary>
        /// Switches every editing control and toolbar button together. The project tree is left
        /// alone, so a project can still be chosen while the pane is disabled.
        /// </summary>
        private void SetEnableCard(bool iEnable)
        {
            titleTextBox.Enabled         = iEnable;
            propertiesDdataGridView.Enabled = iEnable;
            descTextBox.Enabled          = iEnable;
            linksTreeView.Enabled        = iEnable;
            addAlertButton.Enabled = iEnable;
            addCardButton.Enabled = iEnable;
            addNoteButton.Enabled = iEnable;
            addTaskButton.Enabled = iEnable;
            printButton.Enabled          = iEnable;
            removeButton.Enabled         = iEnable;
        }

        /// <summary>
        /// Makes iProject the selected project. If iTreeNode is null, the node is looked up by id
        /// under the group that matches the project's status. A null iProject keeps the current
        /// selection and only reloads the pane.
        /// </summary>
        public void SetProject(ref Project iProject, ref TreeNode iTreeNode)
        {
            // Saves before the fields change, while the pane still holds the old project's edits;
            // saving after the assignment would write the old text into the new project.
            if (!m_RefreshActive)
                SaveProject();

            if (iProject != null)
            {
                if (m_SelectedTreeNode != null)
                    m_SelectedTreeNode.BackColor = Color.Transparent;

                m_SelectedProject  = iProject;
                m_SelectedTreeNode = iTreeNode;

                // No node was passed, as when a project was just added: the group is expanded and
                // its children are matched by GetId. If none matches, the node stays null and
                // nothing is highlighted.
                if (m_SelectedTreeNode == null)
                {
                    TreeNode tn = null;
                    switch( m_SelectedProject.Status )
                    {
                        case Project.ProjectStatus.Finished:
                            m_PastTreeNode.Expand();
                            tn = m_PastTreeNode;
                            break;

                        default:
                            m_CurrentTreeNode.Expand();
                            tn = m_CurrentTreeNode;
                            break;
                    }
                    foreach (TreeNode t in tn.Nodes)
                    {
                        Project tp = (Project)t.Tag;
                        if (tp.GetId() == m_SelectedProject.GetId())
                        {
                            // Setting SelectedNode raises AfterSelect at once, and the raised flag
                            // stops that handler from calling SetProject again.
                            m_RefreshActive = true;
                            m_SelectedTreeNode = t;
                            projectsTreeView.SelectedNode = t;
                            m_RefreshActive = false;
                            break;
                        }
                    }
                }

                if (m_SelectedTreeNode != null)
                    m_SelectedTreeNode.BackColor = Color.LightSalmon;
            } 
            // RefreshProject reads the project again from the data manager, so the pane shows the
            // stored state.
            if (!m_RefreshActive)
                RefreshProject();
        }

        /// <summary>
        /// Copies the pane into the selected project field by field and counts a change only when a
        /// value differs. It passes the project to AddOrUpdateProject when something changed and a
        /// node is known, or whenever its id is negative, and then renames the node.
        /// </summary>
        public void SaveProject()
        {
            if( m_SelectedProject != null )
            {
                bool modified    = false;
                // The title is trimmed before it is compared, so "  Plan " is stored as "Plan" and
                // differs from a stored "Plan " only in that trim.
                string new_title = titleTextBox.Text.Trim();
                if( new_title != m_SelectedProject.Title )
                {
                    m_SelectedProject.Title = new_title;
                    modified       = true;
                }

                // Lines are joined with "\n" and no trailing newline, which matches
                // RefreshProject's Split('\n'); the lines "a" and "b" give "a\nb", and an empty
                // box gives "".
                string new_desc = "";
                string[] desc_l = descTextBox.Lines;
                for( int i=0; i<desc_l.GetLength(0); i++ )
                {
                    new_desc += desc_l[i];
                    if( i<(desc_l.GetLength(0)-1) )
                        new_desc += "\n";
                }
                if( new_desc != m_SelectedProject.Description )
                {
                    modified = true;
                    m_SelectedProject.Description = new_desc;
                }

                // A combo value that is null or not in the list gives IndexOf -1, and that -1 is
                // cast to the enum as it is.
                string   combo_v  = (string)propertiesDdataGridView[1, 0].Value;
                Kernel.Action.ActionPriority new_c_v = (Kernel.Action.ActionPriority)m_Priorities.IndexOf(combo_v);
                if( new_c_v != m_SelectedProject.Priority )
                {
                    modified  = true;
                    m_SelectedProject.Priority = new_c_v;
                }

                combo_v  = (string)propertiesDdataGridView[3, 0].Value;
                Project.ProjectStatus new_p_v = (Project.ProjectStatus)m_Status.IndexOf(combo_v);
                if (new_p_v != m_SelectedProject.Status)
                {
                    modified = true;
                    m_SelectedProject.Status = new_p_v;                    
                }


                // After AddOrUpdateProject, which takes the project by ref, the node's text is set
                // to the project's title.
                if ((m_SelectedTreeNode != null && modified) || m_SelectedProject.GetId() < 0)
                {
                    m_DataManager.AddOrUpdateProject(ref m_SelectedProject);
                    m_SelectedTreeNode.Text = m_SelectedProject.Title;
                }
            }
        }

        /// <summary>
        /// Saves pending edits, rebuilds both project groups from GetAllProjects collapsed, and
        /// selects the previous project again by id unless iResetSelection is true. RefreshProject
        /// then reloads the pane.
        /// </summary>
        public void RefreshAll(bool iResetSelection)
        {
            SaveProject();
            projectsTreeView.Focus();

            m_CurrentTreeNode.Nodes.Clear();
            m_CurrentTreeNode.Collapse();
            m_PastTreeNode.Nodes.Clear();
            m_PastTreeNode.Collapse();

            List<Project> projects = m_DataManager.GetAllProjects();
            TreeNode      last_node = null;
            bool          needs_selection = false;

            foreach (Project p in projects)
            {
                // needs_selection is true only for the project whose id matches the selected one,
                // and only when the selection is kept; RefreshAll(false) after adding a project
                // therefore selects it and expands only its group.
                if (m_SelectedProject != null)
                {
                    needs_selection = (!iResetSelection &&
                                      (p.GetId() == m_SelectedProject.GetId()));
                }
                else
                {
                    needs_selection = false;
                }

                switch (p.Status)
                {
                    case Project.ProjectStatus.Finished:
                        last_node = m_PastTreeNode.Nodes.Add(p.Title);
                        if (needs_selection)
                            m_PastTreeNode.Expand();
                        break;

                    default:
                        last_node = m_CurrentTreeNode.Nodes.Add(p.Title);
                        if (needs_selection)
                            m_CurrentTreeNode.Expand();
                        break;
                }

                last_node.Tag = p;
                // Index 1 is the project image; the groups keep index 0.
                last_node.ImageIndex = 1;
                last_node.SelectedImageIndex = last_node.ImageIndex;

                if (needs_selection)
                {
                    // Same guard as in SetProject: selecting in code must not save or refresh from
                    // inside the loop.
                    m_RefreshActive = true;
                    m_SelectedTreeNode = last_node;
                    projectsTreeView.SelectedNode = m_SelectedTreeNode;
                    m_RefreshActive = false;
                }
            }

            // The selection is dropped only after the loop, so the loop's id comparison could
            // still use it; with true, needs_selection never became true anyway.
            if (iResetSelection)
                m_SelectedProject = null;

            RefreshProject();
        }

        /// <summary>
        /// Clears the four link groups and reloads the selected project by id. It fills the pane
        /// and the link trees, or clears and disables the pane when nothing is selected or the
        /// project is no longer found.
        /// </summary>
        private void RefreshProject()
        {
            m_AlertsTreeNode.Nodes.Clear();
            m_CardsTreeNode.Nodes.Clear();
            m_NotesTreeNode.Nodes.Clear();
            m_TasksTreeNode.Nodes.Clear();

            if (m_SelectedProject != null)
            {
                // The field is replaced by what GetProject returns, so a project that has gone
                // from the data manager leaves the selection null.
                m_SelectedProject = m_DataManager.GetProject(m_SelectedProject.GetId());
                if (m_SelectedProject != null)
                {
                    SetEnableCard(true);

                    titleTextBox.Text = m_SelectedProject.Title;

                    string projectDesc = m_SelectedProject.Description;
                    string[] desc_l = projectDesc.Split('\n');
                    descTextBox.Lines = desc_l;

                    // These texts must equal entries of m_Priorities and m_Status, because
                    // SaveProject maps the cell values back with IndexOf.
                    propertiesDdataGridView[1, 0].Value = m_Translation.GetText(m_SelectedProject.Priority);
                    propertiesDdataGridView[3, 0].Value = m_Translation.GetText(m_SelectedProject.Status);

                    // Each link type is read with the owner kind "Project" and the id, and the
                    // type of the list chooses which links GetLinks returns. A group is expanded
                    // only when it has at least one child.
                    List<Alert> alerts = new List<Alert>();
                    m_DataManager.GetLinks("Project", m_SelectedProject.GetId(), ref alerts);
                    foreach (Alert a in alerts)
                    {
                        TreeNode tn = m_AlertsTreeNode.Nodes.Add(a.Title);
                        tn.Tag = a;
                        tn.ImageIndex = 1;
                        tn.SelectedImageIndex = tn.ImageIndex;
                    }
                    if( alerts.Count > 0)
                        m_AlertsTreeNode.Expand();

                    List<Card> cards = new List<Card>();
                    m_DataManager.GetLinks("Project", m_SelectedProject.GetId(), ref cards);
                    foreach (Card c in cards)
                    {
                        // Cards give their text through GetTitle() rather than a Title property.
                        TreeNode tn = m_CardsTreeNode.Nodes.Add(c.GetTitle());
                        tn.Tag = c;
                        tn.ImageIndex = 3;
                        tn.SelectedImageIndex = tn.ImageIndex;
                    }
                    if (cards.Count > 0)
                        m_CardsTreeNode.Expand();

                    List<Note> notes = new List<Note>();
                    m_DataManager.GetLinks( "Project", m_SelectedProject.GetId(), ref notes );
                    foreach (Note n in notes)
                    {
                        TreeNode tn = m_NotesTreeNode.Nodes.Add(n.Title);
                        tn.Tag = n;
                        tn.ImageIndex = 9;
                        tn.SelectedImageIndex = tn.ImageIndex;
                    }
                    if (notes.Count > 0)
                        m_NotesTreeNode.Expand();


                    List<Task> tasks = new List<Task>();
                    m_DataManager.GetLinks("Project", m_SelectedProject.GetId(), ref tasks);
                    foreach (Task t in tasks)
                    {
                        TreeNode tn = m_TasksTreeNode.Nodes.Add(t.Title);
                        tn.Tag = t;
                        tn.ImageIndex = 11;
                        tn.SelectedImageIndex = tn.ImageIndex;
                    }
                    if (tasks.Count > 0)
                        m_TasksTreeNode.Expand();

                }
                else
                {
                    // Reached when GetProject found nothing; the selection is already null here,
                    // so the next SaveProject does nothing.
                    titleTextBox.Text = "";
                    descTextBox.Clear();
                    SetEnableCard(false);
                }
            }
            else
            {
                titleTextBox.Text = "";
                descTextBox.Clear();
                SetEnableCard(false);
            }
        }        

        /// <summary>
        /// Creates an alert for the selected project through CommonUI.AddAlert. Only the link pane
        /// is reloaded, and only when the dialog reports Saved or Removed.
        /// </summary>
        private void AddAlert()
        {
            Alert a = new Alert();
            CommonUI.UserAction res = CommonUI.AddAlert(ref a, ref m_SelectedProject);
            if ((res == CommonUI.UserAction.Saved) ||
                (res == CommonUI.UserAction.Removed))
                RefreshProject();
        }

        /// <summary>
        /// Opens AddLinkForm as a modal dialog and reads its result fields after it closes. The
        /// link is added only when ExistsLink reports none, so picking an already linked card adds
        /// no duplicate, but the pane is still reloaded.
        /// </summary>
        private void AddCardLink()
        {
            AddLinkForm aForm = new AddLinkForm( true, false );
            aForm.SetKernel(ref m_DataManager, ref m_Translation);
            aForm.ShowDialog();
            CommonUI.UserAction res = aForm.m_UserAction;
            if ((res == CommonUI.UserAction.Saved) ||
                (res == CommonUI.UserAction.Removed))
            {
                Card c = aForm.m_Card;
                if (c != null)
                {
                    if (!m_DataManager.ExistsLink("Project", m_SelectedProject.GetId(), "Card", c.GetId()))
                    {
                        m_DataManager.AddLink("Project", m_SelectedProject.GetId(), ref c);
                    }

                    RefreshProject();
                }
            }
        }

        /// <summary>
        /// Like AddAlert, but on Saved or Removed it refreshes through CommonUI.RefreshAll instead
        /// of RefreshProject.
        /// </summary>
        private void AddNote()
        {
            Note a = new Note();
            CommonUI.UserAction res = CommonUI.AddNote(ref a, ref m_SelectedProject);
            if ((res == CommonUI.UserAction.Saved) ||
                (res == CommonUI.UserAction.Removed))
                CommonUI.RefreshAll();
        }

        /// <summary>
        /// Same flow as AddNote, for tasks.
        /// </summary>
        private void AddTask()
        {
            Task a = new Task();
            CommonUI.UserAction res = CommonUI.AddTask(ref a, ref m_SelectedProject);
            if ((res == CommonUI.UserAction.Saved) ||
                (res == CommonUI.UserAction.Removed))
                CommonUI.RefreshAll();
        }

        /// <summary>
        /// On Removed, RefreshAll(true) rebuilds the tree and drops the selection, which disables
        /// the pane.
        /// </summary>
        private void RemoveProject()
        {
            if (m_SelectedProject != null)
            {
                if (CommonUI.RemoveProject(ref m_SelectedProject) == CommonUI.UserAction.Removed)
                    RefreshAll(true);
            }
        }

        /// <summary>
        /// Ignores selections made in code. Group nodes have no Tag, so clicking the current or
        /// past group leaves the selection as it is; a node counts only when its Tag's type name is
        /// "Project".
        /// </summary>
        private void projectsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!m_RefreshActive)
            {
                Object obj = e.Node.Tag;
                if (obj != null)
                {
                    Type t = obj.GetType();
                    TreeNode tn;
                    if (t.Name.Equals("Project"))
                    {
                        Project p = (Project)obj;
                        tn = e.Node;
                        SetProject(ref p, ref tn);
                    }
                }
            }
        }

        /// <summary>
        /// The text is reset to the plain translation on every opening, so the appended title does
        /// not pile up. A trimmed title longer than 20 characters is cut: a 25-character title
        /// shows its first 20 characters and then "...".
        /// </summary>
        private void projectsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            removeProject1ToolStripMenuItem.Text = m_Translation.GetText(Translation.MenuTxt.RemoveProject);
            if (m_SelectedProject != null)
            {
                removeProject1ToolStripMenuItem.Enabled = true;
                string title = m_SelectedProject.Title.Trim();
                if (title.Length > 20)
                    title = title.Substring(0, 20) + "...";
                removeProject1ToolStripMenuItem.Text += " (" + title + ")" ;
            }
            else
            {
                removeProject1ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// The remove entry is shown only when the links tree has focus and its selected node
        /// carries a Tag. Group nodes carry none, so only linked items qualify. A card is only
        /// unlinked, so it is labelled "delete link"; all other linked items are deleted.
        /// </summary>
        private void projectContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            removeItemToolStripMenuItem.Visible = false;
            removeItemSeparatorToolStripMenuItem.Visible = false;
            if (linksTreeView.Focused)
            {
                TreeNode tn = linksTreeView.SelectedNode;
                if (tn != null)
                {
                    Object obj = tn.Tag;
                    if (obj != null)
                    {
                        Type t = obj.GetType();
                        removeItemToolStripMenuItem.Visible = true;
                        removeItemSeparatorToolStripMenuItem.Visible = true;
                        if (!t.Name.Equals("Card"))
                        {
                            removeItemToolStripMenuItem.Text = m_Translation.GetText(Translation.ButtonTxt.Delete) + " '" + tn.Text + "'";
                        }
                        else
                        {
                            removeItemToolStripMenuItem.Text = m_Translation.GetText(Translation.ButtonTxt.DeleteLink) + " '" + tn.Text + "'";
                        }
                    }
                }
            }

            // Reset and shortened the same way as in the project tree's menu. The add entries are
            // enabled only while a project is selected, because each of them acts on
            // m_SelectedProject.
            removeProjectToolStripMenuItem.Text = m_Translation.GetText(Translation.MenuTxt.RemoveProject);
            if( m_SelectedProject != null)
            {
                addAlertToolStripMenuItem.Enabled    = true;
                addCardToolStripMenuItem.Enabled     = true;
                addDocumentToolStripMenuItem.Enabled = true;
                addMailToolStripMenuItem.Enabled     = true;
                addNoteToolStripMenuItem.Enabled     = true;
                addTaskToolStripMenuItem.Enabled     = true;
                removeProjectToolStripMenuItem.Enabled = true;

                string title = m_SelectedProject.Title.Trim();
                if (title.Length > 20)
                    title = title.Substring(0, 20) + "...";
                removeProjectToolStripMenuItem.Text += " (" + title + ")"; 
            }
            else
            {
                addAlertToolStripMenuItem.Enabled    = false;
                addCardToolStripMenuItem.Enabled     = false;
                addDocumentToolStripMenuItem.Enabled = false;
                addMailToolStripMenuItem.Enabled     = false;
                addNoteToolStripMenuItem.Enabled     = false;
                addTaskToolStripMenuItem.Enabled     = false;
                removeProjectToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Dispatches on the type name of the node's Tag, and group nodes have none, so they are
        /// ignored. An edited alert or note reloads the pane, an edited task refreshes through
        /// CommonUI.RefreshAll, and a card is only shown with no refresh.
        /// </summary>
        private void linksTreeView_DoubleClick(object sender, EventArgs e)
        {
            TreeNode tn = linksTreeView.SelectedNode;
            if (tn!= null)
            {
                Object obj = tn.Tag;
                if (obj != null)
                {
                    Type t = obj.GetType();
                    if (t.Name.Equals("Alert"))
                    {
                        Alert a = (Alert)obj;
                        CommonUI.UserAction res = CommonUI.EditAlert(ref a);
                        if ((res == CommonUI.UserAction.Saved) ||
                            (res == CommonUI.UserAction.Removed))
                        {
                            RefreshProject();
                        }
                    }
                    else if (t.Name.Equals("Card"))
                    {
                        Card c = (Card)obj;

                        CommonUI.ShowCard(ref c);
                    }
                    else if (t.Name.Equals("Note"))
                    {
                        Note a = (Note)obj;
                        CommonUI.UserAction res = CommonUI.EditNote(ref a);
                        if ((res == CommonUI.UserAction.Saved) ||
                            (res == CommonUI.UserAction.Removed))
                        {
                            RefreshProject();
                        }
                    }
                    else if (t.Name.Equals("Task"))
                    {
                        Task a = (Task)obj;
                        CommonUI.UserAction res = CommonUI.EditTask(ref a);
                        if ((res == CommonUI.UserAction.Saved) ||
                            (res == CommonUI.UserAction.Removed))
                        {
                            CommonUI.RefreshAll();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The project tree's menu reuses the same add flow.
        /// </summary>
        private void addProjectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            addProjectToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// CommonUI.AddProject fills p by ref. On Saved, SetProject with a null node saves the
        /// current project and selects the new one, and RefreshAll(false) rebuilds the tree and
        /// selects the new project again by id.
        /// </summary>
        private void addProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Project p = null;
            if (CommonUI.AddProject(ref p) == CommonUI.UserAction.Saved)
            {
                TreeNode tn = null;
                SetProject(ref p, ref tn);
                RefreshAll(false);
            }
        }

        private void removeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveProject();
        }

        /// <summary>
        /// Same flow as RemoveProject, started from the project tree's menu.
        /// </summary>
        private void removeProject1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_SelectedProject != null)
            {
                if (CommonUI.RemoveProject(ref m_SelectedProject) == CommonUI.UserAction.Removed)
                    RefreshAll(true);
            }
        }

        private void addAlertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddAlert();
        }

        private void addCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddCardLink();
        }

        private void addDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void addMailToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void addNoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNote();
        }

        private void addTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddTask();
        }

        /// <summary>
        /// Reads m_SelectedProject's id without a null check. The entry is shown only for a tagged
        /// node in the focused links tree, and SetEnableCard disables that tree when no project is
        /// selected.
        /// </summary>
        private void removeItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveListViewSelection( linksTreeView, "Project", m_SelectedProject.GetId() );
            RefreshProject();
        }

        /// <summary>
        /// Saves pending edits when focus leaves the whole control, not only when the selection
        /// changes.
        /// </summary>
        private void ProjectsControl_Leave(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void rightTopSlitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the project list at a quarter of the width and splits description and links
        /// evenly; at 800 pixels wide the list gets 200, and a 520-wide project area splits at 260.
        /// </summary>
        private void ProjectsControl_Resize(object sender, EventArgs e)
        {
            mainSplitContainer.SplitterDistance = mainSplitContainer.Width / 4;
            projectSplitContainer.SplitterDistance = projectSplitContainer.Width / 2;
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        /// <summary>
        /// The toolbar buttons run the same methods as the matching context-menu entries.
        /// </summary>
        private void addAlertButton_Click(object sender, EventArgs e)
        {
            AddAlert();
        }

        private void addCardButton_Click(object sender, EventArgs e)
        {
            AddCardLink();
        }

        private void addNoteButton_Click(object sender, EventArgs e)
        {
            AddNote();
        }

        private void addTaskButton_Click(object sender, EventArgs e)
        {
            AddTask();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            RemoveProject();
        }

        /// <summary>
        /// The button is enabled only while the pane is, that is while a project is loaded.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            CommonUI.Print(m_SelectedProject);
        }
    }
}
