/*
 * Lists cards under their card models in a left tree, edits the selected card's fields and
 * description, and shows the alerts, notes, projects and tasks linked to it. Picking a card node
 * goes through SetCard, which first saves the previous card with SaveCard and then reloads the new
 * one with RefreshCard. m_SelectedCard and m_SelectedTreeNode hold the current card and its
 * highlighted node. m_RefreshActive is raised only while code sets cardsTreeView.SelectedNode
 * itself, so the AfterSelect this fires does not save or reload. Initialize uses the four category
 * nodes that Translate creates, so Translate must run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Data;
using Kernel;
using Localization;

namespace Controls
{
	public partial class CardsControl : BaseControl
	{
		public CardsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each call adds a new set of four category nodes to linksTreeView and points the fields
		/// at them, so a second call would leave the old headers in the tree. Context menu items
		/// that appear in both menus get the same text.
		/// </summary>
		public override void Translate()
		{
			m_AlertsTreeNode = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Alerts));
			m_NotesTreeNode = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Notes));
			m_ProjectsTreeNode = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Projects));
			m_TasksTreeNode = linksTreeView.Nodes.Add(m_Translation.GetText(Translation.KernelTxt.Tasks));

			addAlertToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.AddAlert );
			addCardToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.AddCard );
			addCardMainToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.AddCard );
			addDocumentToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.AddDocument );
			addMailToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.AddMail );
			addNoteToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.AddNote );
			addProjectLinkToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.AddProjectLink );
			addTaskToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.AddTask );
			removeCardToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.RemoveCard );
			removeCard1ToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.RemoveCard );
			editCardModelToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.CardModelEdition );
			editCardModel1ToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.CardModelEdition );
		}

		/// <summary>
		/// Gives the embedded editor the same data manager and translation as this control, then
		/// loads icons from ./Resources relative to the working directory.
		/// </summary>
		protected override void Initialize()
		{
			editCardControl1.SetKernel( ref m_DataManager, ref m_Translation );
			editCardControl1.Translate();

			m_CardImage = Image.FromFile("./Resources/card.png");

			// Index 0 is the model folder icon and index 1 the card icon, matching the ImageIndex
			// values set in RefreshAll.
			ImageList l_CardsImageList = new ImageList();
			l_CardsImageList.Images.Add(Image.FromFile("./Resources/folder.png"));
			l_CardsImageList.Images.Add(m_CardImage);
			cardsTreeView.ImageList = l_CardsImageList;

			// Icons come in pairs, even for a category header and odd for an item: 0/1 alerts, 2/3
			// document, 4/5 mail, 6/7 notes, 8/9 projects, 10/11 tasks. RefreshCard gives items 1,
			// 7, 9 and 11.
			ImageList l_LinksImageList = new ImageList();
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/alerts.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/alert.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/document.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/document.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/mail.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/mail.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/notes.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/note.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/projects.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/project.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/tasks.png"));
			l_LinksImageList.Images.Add(Image.FromFile("./Resources/task.png"));
			linksTreeView.ImageList = l_LinksImageList;

			// These nodes come from Translate; without that earlier call they are null here.
			m_AlertsTreeNode.ImageIndex = 0;
			m_AlertsTreeNode.SelectedImageIndex = m_AlertsTreeNode.ImageIndex;
			m_NotesTreeNode.ImageIndex = 6;
			m_NotesTreeNode.SelectedImageIndex = m_NotesTreeNode.ImageIndex;
			m_ProjectsTreeNode.ImageIndex = 8;
			m_ProjectsTreeNode.SelectedImageIndex = m_ProjectsTreeNode.ImageIndex;
			m_TasksTreeNode.ImageIndex = 10;
			m_TasksTreeNode.SelectedImageIndex = m_TasksTreeNode.ImageIndex;

			addCardToolStripMenuItem.Image = Image.FromFile("./Resources/add_card.png");
			addCardMainToolStripMenuItem.Image = Image.FromFile("./Resources/add_card.png");
			removeCardToolStripMenuItem.Image = Image.FromFile("./Resources/remove.png");
			removeCard1ToolStripMenuItem.Image = Image.FromFile("./Resources/remove.png");
			printButton.Image = Image.FromFile("./Resources/print.png");
			removeItemToolStripMenuItem.Image = Image.FromFile("./Resources/remove.png");
			editCardModelToolStripMenuItem.Image = Image.FromFile("./Resources/card_model.png");
			editCardModel1ToolStripMenuItem.Image = Image.FromFile("./Resources/card_model.png");
			addAlertToolStripMenuItem.Image = Image.FromFile("./Resources/add_alert.png");
			addNoteToolStripMenuItem.Image = Image.FromFile("./Resources/add_note.png");
			addProjectLinkToolStripMenuItem.Image = Image.FromFile("./Resources/add_project.png");
			addTaskToolStripMenuItem.Image = Image.FromFile("./Resources/add_task.png");
			addAlertButton.Image = Image.FromFile("./Resources/add_alert.png");
			addNoteButton.Image = Image.FromFile("./Resources/add_note.png");
			addProjectLinkButton.Image = Image.FromFile("./Resources/add_project.png");
			addTaskButton.Image = Image.FromFile("./Resources/add_task.png");
			removeButton.Image = Image.FromFile("./Resources/remove.png");

			addDocumentToolStripMenuItem.Visible = false;
			addMailToolStripMenuItem.Visible = false;

			// Builds the tree with nothing selected, so the card inputs start disabled.
			RefreshAll( true );

			SetEnableCard( false );

			// Assigning a sorter sorts the nodes already added and orders nodes added later by
			// NodeSorter.
			cardsTreeView.TreeViewNodeSorter = new NodeSorter();
			linksTreeView.TreeViewNodeSorter = new NodeSorter();
		}

		/// <summary>
		/// Enables or disables every per-card input together. The card tree and its menu stay
		/// usable, so the user can still pick or add a card.
		/// </summary>
		private void SetEnableCard( bool iEnable )
		{
			editCardControl1.Enabled = iEnable;
			descTextBox.Enabled = iEnable;
			linksTreeView.Enabled = iEnable;
			addAlertButton.Enabled = iEnable;
			addNoteButton.Enabled = iEnable;
			addProjectLinkButton.Enabled = iEnable;
			addTaskButton.Enabled = iEnable;
			printButton.Enabled = iEnable;
			removeButton.Enabled = iEnable;
		}

		/// <summary>
		/// Finds the node for m_SelectedCard by matching the model id among top-level nodes, then
		/// the card id among that model's children. m_SelectedCard must not be null. If no child
		/// matches, m_SelectedTreeNode is left as it was, and the outer loop still stops after the
		/// first model match.
		/// </summary>
		private void UpdateSelectedTreeNode( bool iSelect )
		{
			CardModel l_SelectedCardModel = m_SelectedCard.GetModel();
			long l_CardModelId = l_SelectedCardModel.GetId();

			foreach( TreeNode cardNode in cardsTreeView.Nodes )
			{
				CardModel l_CardModel = (CardModel)cardNode.Tag;
				if( l_CardModel.GetId() == l_CardModelId )
				{
					foreach( TreeNode l_CardNode in cardNode.Nodes )
					{
						Card l_Card = (Card)l_CardNode.Tag;
						if( l_Card.GetId() == m_SelectedCard.GetId() )
						{
							m_SelectedTreeNode = l_CardNode;
							cardNode.Expand();
							// Selecting raises AfterSelect and so SetCard. m_RefreshActive keeps
							// that nested call from saving or reloading while the outer call is
							// still running.
							if( iSelect )
							{
								m_RefreshActive = true;
								cardsTreeView.SelectedNode = m_SelectedTreeNode;
								m_RefreshActive = false;
							}
							break;
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// iTreeNode may be null when the caller only knows the card, and then the node is looked
		/// up by id. With a null iCard the previous card stays selected but is still saved and
		/// reloaded. Example: card A is selected and the user clicks B. SaveCard writes A's edits,
		/// A's node loses its highlight, B's node turns salmon, and RefreshCard loads B.
		/// </summary>
		public void SetCard( ref Card iCard, ref TreeNode iTreeNode )
		{
			// Runs before m_SelectedCard changes, so the edits saved belong to the outgoing card.
			if( !m_RefreshActive )
			{
				SaveCard();
			}

			if( iCard != null )
			{
				if( m_SelectedTreeNode != null )
				{
					m_SelectedTreeNode.BackColor = Color.Transparent;
				}

				m_SelectedCard = iCard;
				m_SelectedTreeNode = iTreeNode;
				if( m_SelectedTreeNode == null )
				{
					UpdateSelectedTreeNode( true );
				}

				if( m_SelectedTreeNode != null )
				{
					m_SelectedTreeNode.BackColor = Color.LightSalmon;
				}
			}

			if( !m_RefreshActive )
			{
				RefreshCard();
			}
		}

		/// <summary>
		/// Writes editor and description changes into m_SelectedCard and stores the card only if
		/// something differs. UpdateCard reports whether the editor's fields changed.
		/// </summary>
		public void SaveCard()
		{
			if( m_SelectedCard != null )
			{
				bool l_NeedSave = editCardControl1.UpdateCard( ref m_SelectedCard );
					
				// Joins the text box lines with '\n' and no trailing break, the form RefreshCard
				// splits on. Lines "a" and "b" give "a\nb". An empty box gives "".
				string l_Desc = "";
				string[] l_Lines = descTextBox.Lines;
				for( int i=0; i<l_Lines.GetLength(0); i++ )
				{
					l_Desc += l_Lines[i];
					if( i<l_Lines.GetLength(0)-1 )
					{
						l_Desc += '\n';
					}
				}

				if( l_Desc != m_SelectedCard.Description )
				{
					l_NeedSave = true;
					m_SelectedCard.Description = l_Desc;
				}

				if( l_NeedSave )
				{
					m_DataManager.AddOrUpdateCard( ref m_SelectedCard );
					// The node may be unknown right after a card is added; it is looked up without
					// selecting so AfterSelect is not raised.
					if( m_SelectedTreeNode == null )
					{
						UpdateSelectedTreeNode( false );
					}
					m_SelectedTreeNode.Text = m_SelectedCard.GetTitle();
				}
			}
		}

		/// <summary>
		/// Rebuilds the whole card tree from the data manager. With iResetSelection the previous
		/// card's model stays expanded but no card stays selected. Without it the same card id is
		/// selected again.
		/// </summary>
		public void RefreshAll( bool iResetSelection )
		{
			// Saves first, because the rebuild drops every node and the editor is reloaded at the
			// end.
			SaveCard();

			cardsTreeView.Focus();

			cardsTreeView.Nodes.Clear();

			// -1 marks no selection and so matches no id in the loop below.
			long l_SelectedModelId = -1;
			long l_SelectedCardId = -1;
			if( m_SelectedCard != null )
			{
				l_SelectedModelId = m_SelectedCard.GetModel().GetId();
				if( !iResetSelection )
				{
					l_SelectedCardId = m_SelectedCard.GetId();
				}
			}
			
			List<CardModel> l_Models = m_DataManager.GetAllCardModels();
			foreach( CardModel l_Model in l_Models )
			{
				TreeNode l_ModelTreeNode = cardsTreeView.Nodes.Add(l_Model.Name);
				l_ModelTreeNode.Tag = l_Model;
				l_ModelTreeNode.ImageIndex = 0;
				l_ModelTreeNode.SelectedImageIndex = l_ModelTreeNode.ImageIndex;

				List<Card> l_Cards = m_DataManager.GetAllCards(l_Model);
				foreach( Card l_Card in l_Cards )
				{
					TreeNode l_CardTreeNode = l_ModelTreeNode.Nodes.Add(l_Card.GetTitle());
					l_CardTreeNode.Tag = l_Card;
					l_CardTreeNode.ImageIndex = 1;
					l_CardTreeNode.SelectedImageIndex = l_CardTreeNode.ImageIndex;

					// The AfterSelect raised here still runs SetCard, which points
					// m_SelectedTreeNode at the rebuilt node and highlights it. m_RefreshActive
					// skips the save and reload mid-build.
					if( !iResetSelection && l_SelectedCardId == l_Card.GetId() )
					{
						m_RefreshActive = true;
						cardsTreeView.SelectedNode = l_CardTreeNode;
						m_RefreshActive = false;
					}
				}

				if( l_Model.GetId() == l_SelectedModelId )
				{
					l_ModelTreeNode.Expand();
				}
			}

			// Cleared only after the loop, which needed the old card's model id.
			if( iResetSelection )
			{
				m_SelectedCard = null;
			}

			RefreshCard();
		}

		/// <summary>
		/// Reloads the selected card by id and fills the four link categories under their headers.
		/// Every path ends by handing the card, possibly null, to the editor.
		/// </summary>
		private void RefreshCard()
		{
			m_AlertsTreeNode.Nodes.Clear();
			m_NotesTreeNode.Nodes.Clear();
			m_ProjectsTreeNode.Nodes.Clear();
			m_TasksTreeNode.Nodes.Clear();

			if( m_SelectedCard != null )
			{
				// Re-reading by id picks up changes made elsewhere. A null result takes the else
				// branch below and disables the inputs.
				m_SelectedCard = m_DataManager.GetCard( m_SelectedCard.GetId() );
				if( m_SelectedCard != null )
				{
					SetEnableCard(true);

					string l_Desc = m_SelectedCard.Description;
					string[] l_Lines = l_Desc.Split('\n');
					descTextBox.Lines = l_Lines;

					List<Alert> l_Alerts = new List<Alert>();
					// The element type of the list passed by ref decides which kind of linked item
					// is fetched for this card.
					m_DataManager.GetLinks("Card", m_SelectedCard.GetId(), ref l_Alerts);
					foreach( Alert l_Alert in l_Alerts )
					{
						TreeNode l_TreeNode = m_AlertsTreeNode.Nodes.Add(l_Alert.Title);
						l_TreeNode.Tag = l_Alert;
						l_TreeNode.ImageIndex = 1;
						l_TreeNode.SelectedImageIndex = l_TreeNode.ImageIndex;
					}
					// A header is expanded only when it has children, so empty categories stay
					// collapsed.
					if( l_Alerts.Count>0 ) m_AlertsTreeNode.Expand();

					List<Note> l_Notes = new List<Note>();
					m_DataManager.GetLinks("Card", m_SelectedCard.GetId(), ref l_Notes);
					foreach( Note l_Note in l_Notes )
					{
						TreeNode l_TreeNode = m_NotesTreeNode.Nodes.Add(l_Note.Title);
						l_TreeNode.Tag = l_Note;
						l_TreeNode.ImageIndex = 7;
						l_TreeNode.SelectedImageIndex = l_TreeNode.ImageIndex;
					}
					if( l_Notes.Count>0 ) m_NotesTreeNode.Expand();

					List<Project> l_Projects = new List<Project>();
					m_DataManager.GetLinks("Card", m_SelectedCard.GetId(), ref l_Projects);
					foreach( Project l_Project in l_Projects )
					{
						TreeNode l_TreeNode = m_ProjectsTreeNode.Nodes.Add(l_Project.Title);
						l_TreeNode.Tag = l_Project;
						l_TreeNode.ImageIndex = 9;
						l_TreeNode.SelectedImageIndex = l_TreeNode.ImageIndex;
					}
					if( l_Projects.Count>0 ) m_ProjectsTreeNode.Expand();

					List<Task> l_Tasks = new List<Task>();
					m_DataManager.GetLinks("Card", m_SelectedCard.GetId(), ref l_Tasks);
					foreach( Task l_Task in l_Tasks )
					{
						TreeNode l_TreeNode = m_TasksTreeNode.Nodes.Add(l_Task.Title);
						l_TreeNode.Tag = l_Task;
						l_TreeNode.ImageIndex = 11;
						l_TreeNode.SelectedImageIndex = l_TreeNode.ImageIndex;
					}
					if( l_Tasks.Count>0 ) m_TasksTreeNode.Expand();
				}
				else
				{
					descTextBox.Clear();
					SetEnableCard(false);
				}
			}
			else
			{
				descTextBox.Clear();
				SetEnableCard(false);
			}

			editCardControl1.RefreshCard( ref m_SelectedCard );
		}

		/// <summary>
		/// The dialog creates the alert for the current card. On Saved or Removed it calls
		/// CommonUI.RefreshAll rather than this control's RefreshCard. AddNote and AddTask below
		/// follow the same pattern.
		/// </summary>
		private void AddAlert()
		{
			Alert l_Alert = new Alert();
            CommonUI.UserAction l_UserAction = CommonUI.AddAlert(ref l_Alert, ref m_SelectedCard);
            if (l_UserAction == CommonUI.UserAction.Saved ||
                l_UserAction == CommonUI.UserAction.Removed)
            {
				CommonUI.RefreshAll();
            }
		}

		private void AddNote()
		{
			Note l_Note = new Note();
			CommonUI.UserAction l_UserAction = CommonUI.AddNote(ref l_Note, ref m_SelectedCard);
            if (l_UserAction == CommonUI.UserAction.Saved ||
                l_UserAction == CommonUI.UserAction.Removed)
            {
				CommonUI.RefreshAll();
            }
		}

		/// <summary>
		/// Picks an existing project with AddLinkForm and links it to the current card. The
		/// ExistsLink check means choosing an already linked project adds no second link. Only this
		/// card's view is reloaded.
		/// </summary>
		private void AddProject()
		{
			AddLinkForm l_AddLinkForm = new AddLinkForm( false, true );
			l_AddLinkForm.SetKernel( ref m_DataManager, ref m_Translation );
			l_AddLinkForm.ShowDialog();
			CommonUI.UserAction l_UserAction = l_AddLinkForm.m_UserAction;
			if( l_UserAction == CommonUI.UserAction.Saved ||
				l_UserAction == CommonUI.UserAction.Removed )
			{
				Project l_Project = l_AddLinkForm.m_Project;
				if( l_Project != null )
				{
					if( !m_DataManager.ExistsLink( "Card", m_SelectedCard.GetId(), "Project", l_Project.GetId() ) )
					{
						m_DataManager.AddLink( "Card", m_SelectedCard.GetId(), ref l_Project );
					}
					RefreshCard();
				}
			}
		}

		private void AddTask()
		{
			Task l_Task = new Task();
			CommonUI.UserAction l_UserAction = CommonUI.AddTask(ref l_Task, ref m_SelectedCard);
            if (l_UserAction == CommonUI.UserAction.Saved ||
                l_UserAction == CommonUI.UserAction.Removed)
            {
				CommonUI.RefreshAll();
            }
		}

		/// <summary>
		/// CommonUI asks for the removal. Only a Removed result rebuilds the tree and clears the
		/// selection.
		/// </summary>
		private void RemoveCard()
		{
			if( m_SelectedCard != null )
			{
				if( CommonUI.RemoveCard( ref m_SelectedCard ) == CommonUI.UserAction.Removed )
				{
					RefreshAll( true );
				}
			}
		}

		private void cardsContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// The text is reset from the translation before the title is appended. Otherwise each
			// opening would add another suffix, as in "Remove card (A) (A)".
			removeCard1ToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.RemoveCard );
			if( m_SelectedCard != null )
			{
				removeCard1ToolStripMenuItem.Enabled = true;
				removeCard1ToolStripMenuItem.Text += " (" + m_SelectedCard.GetTitle() + ")";
			}
			else
			{
				removeCard1ToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// The remove-item entry and its separator are hidden unless the links tree has focus and
		/// its selected node carries a Tag. Category headers have no Tag, so they never offer
		/// removal.
		/// </summary>
		private void cardContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			removeItemToolStripMenuItem.Visible = false;
			removeItemSeparatorToolStripMenuItem.Visible = false;

			if( linksTreeView.Focused )
			{
				TreeNode l_TreeNode = linksTreeView.SelectedNode;
				if( l_TreeNode != null )
				{
					object l_Object = l_TreeNode.Tag;
					if( l_Object != null )
					{
						Type l_Type = l_Object.GetType();

						removeItemToolStripMenuItem.Visible = true;
						removeItemSeparatorToolStripMenuItem.Visible = true;
						// A project is unlinked from the card instead of removed, so the item
						// reads DeleteLink.
						if( !l_Type.Name.Equals("Project") )
						{
							removeItemToolStripMenuItem.Text = m_Translation.GetText( Translation.ButtonTxt.Delete ) + " '" + l_TreeNode.Text + "'";
						}
						else
						{
							removeItemToolStripMenuItem.Text = m_Translation.GetText( Translation.ButtonTxt.DeleteLink ) + " '" + l_TreeNode.Text + "'";
						}
					}
				}
			}

			// The add entries and remove card need a current card, so with none they are greyed
			// out rather than hidden.
			removeCardToolStripMenuItem.Text = m_Translation.GetText( Translation.MenuTxt.RemoveCard );
			if( m_SelectedCard != null )
			{
				addAlertToolStripMenuItem.Enabled = true;
				addDocumentToolStripMenuItem.Enabled = true;
				addMailToolStripMenuItem.Enabled = true;
				addNoteToolStripMenuItem.Enabled = true;
				addProjectLinkToolStripMenuItem.Enabled = true;
				addTaskToolStripMenuItem.Enabled = true;
				removeCardToolStripMenuItem.Enabled = true;
				removeCardToolStripMenuItem.Text += " (" + m_SelectedCard.GetTitle() + ")";
			}
			else
			{
				addAlertToolStripMenuItem.Enabled = false;
				addDocumentToolStripMenuItem.Enabled = false;
				addMailToolStripMenuItem.Enabled = false;
				addNoteToolStripMenuItem.Enabled = false;
				addProjectLinkToolStripMenuItem.Enabled = false;
				addTaskToolStripMenuItem.Enabled = false;
				removeCardToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Dispatches on the Tag's type name. RefreshAll gives every node in this tree a Tag.
		/// Picking a model node saves the current card but keeps it selected.
		/// </summary>
		private void cardsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			object l_Object = e.Node.Tag;
			Type l_Type = l_Object.GetType();

			if( l_Type.Name.Equals("CardModel") )
			{
				SaveCard();
				CardModel l_CardModel = (CardModel)l_Object;
			}
			else if( l_Type.Name.Equals("Card") )
			{
				Card l_Card = (Card)l_Object;
				TreeNode l_TreeNode = e.Node;
				SetCard( ref l_Card, ref l_TreeNode );
			}
		}

		/// <summary>
		/// Opens the editor matching the double-clicked item. Alerts and notes reload only this
		/// card, tasks call CommonUI.RefreshAll, and projects are only shown, with no reload.
		/// </summary>
		private void linksTreeView_DoubleClick(object sender, EventArgs e)
		{
			TreeNode l_TreeNode = linksTreeView.SelectedNode;
			if( l_TreeNode != null )
			{
				object l_Object = l_TreeNode.Tag;
				if( l_Object != null )
				{
					Type l_Type = l_Object.GetType();
					if( l_Type.Name.Equals("Alert") )
					{
						Alert l_Alert = (Alert)l_Object;
						CommonUI.UserAction l_UserAction = CommonUI.EditAlert(ref l_Alert);
						if( l_UserAction == CommonUI.UserAction.Saved ||
							l_UserAction == CommonUI.UserAction.Removed )
						{
							RefreshCard();
						}
					}
					else if( l_Type.Name.Equals("Note") )
					{
						Note l_Note = (Note)l_Object;
						CommonUI.UserAction l_UserAction = CommonUI.EditNote(ref l_Note);
						if( l_UserAction == CommonUI.UserAction.Saved ||
							l_UserAction == CommonUI.UserAction.Removed )
						{
							RefreshCard();
						}
					}
					else if( l_Type.Name.Equals("Project") )
					{
						Project l_Project = (Project)l_Object;
						CommonUI.ShowProject(ref l_Project);
					}
					else if( l_Type.Name.Equals("Task") )
					{
						Task l_Task = (Task)l_Object;
						CommonUI.UserAction l_UserAction = CommonUI.EditTask(ref l_Task);
						if( l_UserAction == CommonUI.UserAction.Saved ||
							l_UserAction == CommonUI.UserAction.Removed )
						{
							CommonUI.RefreshAll();
						}
					}
				}
			}
		}

		private void addCardMainToolStripMenuItem_Click(object sender, EventArgs e)
		{
			addCardToolStripMenuItem_Click( sender, e );
		}

		/// <summary>
		/// Stores the new card and makes it current with no node, since the tree does not contain
		/// it yet. RefreshAll(false) then rebuilds the tree and selects the new card by its id.
		/// </summary>
		private void addCardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Card l_Card = null;
			if( CommonUI.AddCard( ref l_Card ) == CommonUI.UserAction.Saved )
			{
				m_DataManager.AddOrUpdateCard( ref l_Card );
				TreeNode l_TreeNode = null;
				SetCard( ref l_Card, ref l_TreeNode );
				RefreshAll( false );
			}
		}

		private void removeCardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveCard();
		}

		private void addAlertToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddAlert();
		}

		private void addNoteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddNote();
		}

		private void addProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Project l_Project = new Project();
			CommonUI.UserAction l_UserAction = CommonUI.EditProject(ref l_Project);
			if( l_UserAction == CommonUI.UserAction.Saved ||
				l_UserAction == CommonUI.UserAction.Removed )
			{
				if( !m_DataManager.ExistsLink( "Card", m_SelectedCard.GetId(), "Project", l_Project.GetId() ) )
				{
					m_DataManager.AddLink( "Card", m_SelectedCard.GetId(), ref l_Project );
				}
				RefreshCard();
			}
		}

		private void addProjectLinkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddProject();
		}

		private void addTaskToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddTask();
		}

		/// <summary>
		/// Passes the links tree and the current card as owner to RemoveListViewSelection, then
		/// reloads the card so the removed entry disappears.
		/// </summary>
		private void removeItemToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveListViewSelection( linksTreeView, "Card", m_SelectedCard.GetId() );
			RefreshCard();
		}

		/// <summary>
		/// Model edits can rename models or change cards, so the tree is rebuilt while keeping the
		/// current card selected. editCardModel1ToolStripMenuItem_Click below does the same from
		/// the card tree's menu.
		/// </summary>
		private void editCardModelToolStripMenuItem_Click(object sender, EventArgs e)
		{
			 CommonUI.EditCardModel();
			 RefreshAll( false );
		}

		private void editCardModel1ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CommonUI.EditCardModel();
			RefreshAll( false );
		}

		private void removeCard1ToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if( m_SelectedCard != null )
			{
				if( CommonUI.RemoveCard( ref m_SelectedCard ) == CommonUI.UserAction.Removed )
				{
					RefreshAll( true );
				}
			}
		}

		private void editCardControl1_DoubleClick(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Saves pending edits when focus moves out of the whole control.
		/// </summary>
		private void CardsControl_Leave(object sender, EventArgs e)
		{
			SaveCard();
		}

		/// <summary>
		/// Keeps the card tree at a quarter and the editor at half of its container, and
		/// right-aligns remove and print over the description box. Example: a 800-pixel-wide main
		/// container gives a 200-pixel card tree. If descTextBox.Right is 271 with 24-pixel
		/// buttons, remove goes to 247 and print to 247 - 6 - 24 = 217.
		/// </summary>
		private void CardsControl_Resize(object sender, EventArgs e)
		{
			mainSplitContainer.SplitterDistance = mainSplitContainer.Width/4;
			cardSplitContainer.SplitterDistance = cardSplitContainer.Width/2;
			removeButton.Left = descTextBox.Right - removeButton.Width;
			printButton.Left = removeButton.Left - 6 - printButton.Width;
		}

		private void addAlertButton_Click(object sender, EventArgs e)
		{
			AddAlert();
		}

		private void addNoteButton_Click(object sender, EventArgs e)
		{
			AddNote();
		}

		private void addProjectLinkButton_Click(object sender, EventArgs e)
		{
			AddProject();
		}

		private void addTaskButton_Click(object sender, EventArgs e)
		{
			AddTask();
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			RemoveCard();
		}

		private void printButton_Click(object sender, EventArgs e)
		{
			CommonUI.Print( m_SelectedCard );
		}

		/// <summary>
		/// Category header nodes created in Translate; RefreshCard clears and refills their
		/// children.
		/// </summary>
		TreeNode m_AlertsTreeNode;
		TreeNode m_NotesTreeNode;
		TreeNode m_ProjectsTreeNode;
		TreeNode m_TasksTreeNode;
		/// <summary>
		/// Current card, replaced by a fresh copy on each RefreshCard. Its node is the one drawn in
		/// LightSalmon.
		/// </summary>
		Card m_SelectedCard;
		TreeNode m_SelectedTreeNode;
		Image m_CardImage;
		/// <summary>
		/// True only around code that sets cardsTreeView.SelectedNode itself.
		/// </summary>
		bool m_RefreshActive;
	}
}
