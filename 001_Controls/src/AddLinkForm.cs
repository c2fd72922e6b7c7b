/*
 * Lets the user pick one card or one project to link to, from two trees on separate tabs.
 * Initialize fills the card tree with card models as parent nodes and their cards as children, and
 * fills the project tree with two untagged group nodes that hold current and finished projects.
 * Selecting or double-clicking a node runs GetCardsSelection or GetProjectsSelection, which store
 * a valid choice in m_Card or m_Project, clear the other field and enable Ok. Ok, or a
 * double-click on a valid leaf, sets m_UserAction to Saved and hides the form, so the caller can
 * read whichever field is non-null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Kernel;

namespace Controls
{
    public partial class AddLinkForm : BaseForm
    {
        /// <summary>
        /// Results read by the caller. Each valid selection sets one of these fields and nulls the
        /// other, so at most one of them is non-null at a time.
        /// </summary>
        public Card m_Card;
        public Project m_Project;

        /// <summary>
        /// Set by the constructor and read only in Initialize, where a false flag disables the
        /// matching tab page.
        /// </summary>
        private bool m_EnableCards;
        private bool m_EnableProjects;

        public AddLinkForm(bool iEnableCards, bool iEnableProjects)
        {
            InitializeComponent();
            m_Card = null;
            m_EnableCards = iEnableCards;
            m_EnableProjects = iEnableProjects;
        }

        /// <summary>
        /// Replaces the designer's placeholder tab titles and button captions with translated text.
        /// </summary>
        protected override void Translate()
        {
            this.Text = m_Translation.GetText(Localization.Translation.FormTxt.AddLink);

            cardsTabPage.Text = m_Translation.GetText(Localization.Translation.KernelTxt.Cards);
            projectsTabPage.Text = m_Translation.GetText(Localization.Translation.KernelTxt.Projects);

            SaveButton.Text = m_Translation.GetText(Localization.Translation.ButtonTxt.Ok);
            CloseButton.Text = m_Translation.GetText(Localization.Translation.ButtonTxt.Cancel);
        }

        protected override void Initialize()
        {

            if (!m_EnableCards)
            {
                cardsTabPage.Enabled = false;
            }

            if (!m_EnableProjects)
            {
                projectsTabPage.Enabled = false;
            }

            // With cards off and projects on, the projects tab is shown first. With both off, the
            // cards tab stays selected even though it is disabled.
            if (!m_EnableCards && m_EnableProjects)
            {
                mainTabControl.SelectedTab = projectsTabPage;
            }
            // CARDS----------------------------------
            //set image list
            ImageList l_TreeImageList = new ImageList();
            // The image paths are relative to the process's working directory, and Image.FromFile
            // throws if a file is missing. Index 0 is the folder icon and index 1 the leaf icon,
            // matching the ImageIndex values set below. Both trees are filled whatever the enable
            // flags say.
            l_TreeImageList.Images.Add(Image.FromFile("./Resources/folder.png"));
            l_TreeImageList.Images.Add(Image.FromFile("./Resources/card.png"));
            cardsTreeView.ImageList = l_TreeImageList;
            //retrieve cards
            List<CardModel> l_Models = m_DataManager.GetAllCardModels();

            foreach (CardModel l_model in l_Models)
            {
                TreeNode l_TreeNode = cardsTreeView.Nodes.Add(l_model.Name);
                // A model node carries a CardModel Tag, so GetCardsSelection rejects it and
                // disables Ok.
                l_TreeNode.Tag = l_model;
                l_TreeNode.ImageIndex = 0;
                l_TreeNode.SelectedImageIndex = l_TreeNode.ImageIndex;

                List<Card> l_Cards = m_DataManager.GetAllCards(l_model);

                foreach (Card l_card in l_Cards)
                {
                    TreeNode l_TreeNodeChild = l_TreeNode.Nodes.Add(l_card.GetTitle());
                    l_TreeNodeChild.Tag = l_card;
                    l_TreeNodeChild.ImageIndex = 1;
                    l_TreeNodeChild.SelectedImageIndex = l_TreeNodeChild.ImageIndex;
                }
                // Every model node is expanded so that its cards are visible at once.
                l_TreeNode.Expand();
            }

            //projects--
            //set image list
            l_TreeImageList = new ImageList();
            l_TreeImageList.Images.Add(Image.FromFile("./Resources/folder.png"));
            l_TreeImageList.Images.Add(Image.FromFile("./Resources/project.png"));
            projectsTreeView.ImageList = l_TreeImageList;

            // The two group nodes get no Tag, which is how the selection code tells them apart
            // from project nodes.
            TreeNode l_NodeA = projectsTreeView.Nodes.Add(m_Translation.GetText(Localization.Translation.MiscTxt.ProjectsCurrent));
            l_NodeA.ImageIndex = 0;
            l_NodeA.SelectedImageIndex = l_NodeA.ImageIndex;

            TreeNode l_NodeC = projectsTreeView.Nodes.Add(m_Translation.GetText(Localization.Translation.MiscTxt.ProjectsPast));
            l_NodeC.ImageIndex = 0;
            l_NodeC.SelectedImageIndex = l_NodeC.ImageIndex;

            //retrieve projects
            List<Project> l_Projects = m_DataManager.GetAllProjects();

            foreach (Project l_project in l_Projects)
            {
                TreeNode l_TreeNodeChild = null;
                // Every status other than Finished goes under Opened.
                switch (l_project.Status)
                { 
                    case Project.ProjectStatus.Finished :
                        l_TreeNodeChild = l_NodeC.Nodes.Add(l_project.Title);
                        break;

                    default :
                        l_TreeNodeChild = l_NodeA.Nodes.Add(l_project.Title);
                        break;
                }
                l_TreeNodeChild.Tag = l_project;
                l_TreeNodeChild.ImageIndex = 1;
                l_TreeNodeChild.SelectedImageIndex = l_TreeNodeChild.ImageIndex;
            }

            // Only the current-projects group starts expanded; the finished group stays collapsed.
            l_NodeA.Expand();

            // Ok stays disabled until a card or project leaf is selected.
            SaveButton.Enabled = false;
        }

        /// <summary>
        /// Reads the card tree's current node. No node, or a null Tag, changes nothing. A non-Card
        /// Tag, such as a model node, disables Ok and clears m_Card. A Card enables Ok, takes the
        /// card, and clears the project choice and the project tree's selection.
        /// </summary>
        private void GetCardsSelection()
        { 
            TreeNode l_node = cardsTreeView.SelectedNode;

            if (l_node != null)
            {
                Object l_object = l_node.Tag;

                if (l_object != null)
                {
                    Type l_type = l_object.GetType();
                    // The check compares the runtime type's simple name, so only an object whose
                    // class is named exactly Card is accepted.
                    if (!l_type.Name.Equals("Card"))
                    {
                        SaveButton.Enabled = false;
                        m_Card = null;
                        return;
                    }

                    SaveButton.Enabled = true;
                    m_Card = (Card)l_object;
                    m_Project = null;
                    projectsTreeView.SelectedNode = null;
                }
            }
        }

        /// <summary>
        /// Works like GetCardsSelection but on the project tree. Group nodes have a null Tag and
        /// leave the current choice and the Ok state untouched.
        /// </summary>
        private void GetProjectsSelection()
        {
            TreeNode l_node = projectsTreeView.SelectedNode;

            if (l_node != null)
            {
                Object l_object = l_node.Tag;

                if (l_object != null)
                {
                    Type l_type = l_object.GetType();
                    if (!l_type.Name.Equals("Project"))
                    {
                        SaveButton.Enabled = false;
                        m_Project = null;
                        return;
                    }

                    SaveButton.Enabled = true;
                    m_Project = (Project)l_object;
                    m_Card = null;
                    cardsTreeView.SelectedNode = null;
                }
            }
        }

        private void cardsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            GetCardsSelection();
        }

        private void projectsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            GetProjectsSelection();
        }

        /// <summary>
        /// The selection is read again so that a double-click on a model node, which leaves m_Card
        /// null, does not close the form.
        /// </summary>
        private void cardsTreeView_DoubleClick(object sender, EventArgs e)
        {
            GetCardsSelection();

            if (m_Card != null)
            {
                m_UserAction = CommonUI.UserAction.Saved;
                this.Hide();
            }
        }

        private void projectsTreeView_DoubleClick(object sender, EventArgs e)
        {
            GetProjectsSelection();

            // A group node has no Tag and keeps the earlier choice, which a double-click on it
            // does not accept.
            if (m_Project != null && projectsTreeView.SelectedNode.Tag != null)
            {
                m_UserAction = CommonUI.UserAction.Saved;
                this.Hide();
            }
        }


        /// <summary>
        /// Only DialogResult is set; m_UserAction is not changed here.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// This can be clicked only while Ok is enabled, after a valid leaf was selected, so m_Card
        /// or m_Project holds the choice. DialogResult is not set here.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            m_UserAction = CommonUI.UserAction.Saved;
            this.Hide();
        }
    }
}
