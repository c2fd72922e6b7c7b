/*
 * Drives the main window from end to end. Each test builds a WinApp.MainForm inside a using (new
 * WorkDir()) block, acts on its controls or dialogs, checks the displayed texts or the stored
 * data, and disposes the form. Stored data is read through the form's m_DataManager, so what the
 * window shows or saves can be compared with what is stored. Texts flattens a tree view, letting a
 * title be found at any depth.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controls;
using Data;
using Kernel;
using Xunit;

namespace Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The main window loads its images and gives every menu entry, toolbar button and tab
        /// a French text of its own.
        /// </summary>
        [Fact]
        public void TheMainWindowShowsEveryEntryWithItsFrenchText()
        {
            using (new WorkDir())
            {
                WinApp.MainForm lForm = new WinApp.MainForm();
                // Texts are gathered in a fixed order: each top-level menu followed by its
                // menu-item children (other item kinds are skipped), then the toolbar buttons,
                // then the tab pages.
                List<string> lTexts = new List<string>();
                MenuStrip lMenu = UI.Field<MenuStrip>(lForm, "menuStrip1");
                foreach (ToolStripMenuItem lItem in lMenu.Items)
                {
                    lTexts.Add(lItem.Text);
                    foreach (ToolStripItem lSubItem in lItem.DropDownItems)
                    {
                        if (lSubItem is ToolStripMenuItem)
                        {
                            lTexts.Add(lSubItem.Text);
                        }
                    }
                }
                foreach (ToolStripItem lButton in UI.Field<ToolStrip>(lForm, "addTaskToolStrip").Items)
                {
                    lTexts.Add(lButton.Text);
                }
                foreach (TabPage lPage in UI.Field<TabControl>(lForm, "MainTabControl").TabPages)
                {
                    lTexts.Add(lPage.Text);
                }

                // The first four entries are the first menu and its three items; the last six are
                // the tab pages, which only holds while the tabs are gathered last and number six.
                Assert.Equal(new[] { "Fichier", "Importer", "Exporter", "Quitter" }, lTexts.GetRange(0, 4));
                Assert.Contains("Paramètres", lTexts);
                Assert.Contains("Nouvelle alerte", lTexts);
                Assert.Equal(new[] { "Tableau de bord", "Fiches", "Projets", "Agenda", "Chercher", "Explorateur de données" }, lTexts.GetRange(lTexts.Count - 6, 6));
                // The null and empty checks cover every gathered entry, not just the ones named
                // above.
                Assert.DoesNotContain(null, lTexts);
                Assert.DoesNotContain("", lTexts);
                // The window title must begin with the translated main-form text followed by the
                // version tag.
                Assert.StartsWith(new Localization.Translation().GetText(Localization.Translation.FormTxt.MainForm) + " - v1.6", lForm.Text);
                lForm.Dispose();
            }
        }

        /// <summary>
        /// Walks the tree depth-first, adding each node's text before its descendants', so Contains
        /// finds a title at any level.
        /// </summary>
        private static List<string> Texts(TreeNodeCollection iNodes)
        {
            List<string> lTexts = new List<string>();
            foreach (TreeNode lNode in iNodes)
            {
                lTexts.Add(lNode.Text);
                lTexts.AddRange(Texts(lNode.Nodes));
            }
            return lTexts;
        }

        [Fact]
        public void ClosingTheMainWindowAsksFirstAndNoKeepsItOpen()
        {
            using (new WorkDir())
            {
                WinApp.MainForm lForm = new WinApp.MainForm();
                lForm.Show();
                string lAsked = null;
                // Set up before Close, because lAsked is expected to be filled once Close returns.
                // It records the question's text and answers No.
                UI.OnNext(f => f.GetType().Name == "MessageBoxForm", f =>
                {
                    lAsked = UI.Field<string>(f, "msgbox_text");
                    UI.Call(f, "NoClick", null, EventArgs.Empty);
                });

                lForm.Close();

                Assert.Equal(new Localization.Translation().GetText(Localization.Translation.MessageTxt.ExitQuestion), lAsked);
                // Answering No must cancel the close, so the form stays visible.
                Assert.True(lForm.Visible);
                lForm.Dispose();
            }
        }

        [Fact]
        public void ANewCardFromTheToolbarIsStoredInThePickedModelWithAValuePerItem()
        {
            using (new WorkDir())
            {
                WinApp.MainForm lForm = new WinApp.MainForm();
                DataManager lData = UI.Field<DataManager>(lForm, "m_DataManager");
                // Index 1 here and SelectedIndex 1 in the dialog must name the same model, or the
                // count check fails.
                CardModel lModel = lData.GetAllCardModels()[1];
                int lCount = lData.GetAllCards(lModel).Count;
                UI.OnNext<AddCardForm>(f =>
                {
                    UI.Find<ComboBox>(f, "modelComboBox").SelectedIndex = 1;
                    UI.Click(f, "SaveButton");
                });

                UI.Field<ToolStripButton>(lForm, "addCardToolStripButton").PerformClick();

                List<Card> lCards = lData.GetAllCards(lModel);
                Assert.Equal(lCount + 1, lCards.Count);
                // The new card is expected at index lCount, the old count, and must hold one value
                // per item of its model.
                Assert.Equal(lModel.GetItems().Count, lCards[lCount].GetValuesHashtable().Count);
                lForm.Dispose();
            }
        }

        [Fact]
        public void TheRefreshShowsRowsAddedBehindTheProgramsBack()
        {
            using (new WorkDir())
            {
                WinApp.MainForm lForm = new WinApp.MainForm();
                DataManager lData = UI.Field<DataManager>(lForm, "m_DataManager");
                // The note and card are written straight to the data store, bypassing the window,
                // so the refresh button has to bring them into the trees.
                Note lNote = new Note { Title = "Note ajoutée" };
                lData.AddOrUpdateNote(ref lNote);
                CardModel lModel = lData.GetAllCardModels()[0];
                Card lCard = new Card(lModel);
                // The value goes to the model's first item flagged IsInTitle, so the card has a
                // title to search for in the cards tree.
                lCard.SetValue(lModel.GetItems().Find(i => i.IsInTitle).GetId(), "Fiche ajoutée");
                lData.AddOrUpdateCard(ref lCard);

                UI.Field<ToolStripButton>(lForm, "refreshToolStripButton").PerformClick();

                TreeView lResume = UI.Find<TreeView>(UI.Field<ResumeControl>(lForm, "m_ResumeControl"), "linksTreeView");
                Assert.Contains("Note ajoutée", Texts(lResume.Nodes));
                TreeView lCards = UI.Find<TreeView>(UI.Field<CardsControl>(lForm, "m_CardsControl"), "cardsTreeView");
                Assert.Contains(lCard.GetTitle(), Texts(lCards.Nodes));
                lForm.Dispose();
            }
        }

        [Fact]
        public void AValueEditedInTheCardsTabIsStoredWhenAnotherCardIsSelected()
        {
            using (new WorkDir())
            {
                WinApp.MainForm lForm = new WinApp.MainForm();
                DataManager lData = UI.Field<DataManager>(lForm, "m_DataManager");
                lForm.Show();
                UI.Field<TabControl>(lForm, "MainTabControl").SelectedIndex = 1;
                CardsControl lControl = UI.Field<CardsControl>(lForm, "m_CardsControl");
                TreeView lTree = UI.Find<TreeView>(lControl, "cardsTreeView");
                // Card nodes sit one level below model nodes. They are gathered into one flat list
                // so that two different cards can be picked, even across models.
                List<TreeNode> lCardNodes = new List<TreeNode>();
                foreach (TreeNode lModelNode in lTree.Nodes)
                {
                    foreach (TreeNode lCardNode in lModelNode.Nodes)
                    {
                        lCardNodes.Add(lCardNode);
                    }
                }

                lTree.SelectedNode = lCardNodes[0];
                // Row 2, cell 1 is the value edited. The row's Tag holds the model item whose id
                // is used below to read the stored value.
                DataGridViewRow lRow = UI.Find<DataGridView>(lControl, "cardDataGridView").Rows[2];
                lRow.Cells[1].Value = "Valeur changée";
                // Selecting another card is the step expected to store the edit; no save is
                // called.
                lTree.SelectedNode = lCardNodes[1];

                // The card is fetched again by id, so the check reads the stored value rather than
                // the node's object.
                Card lStored = lData.GetCard(((Card)lCardNodes[0].Tag).GetId());
                Assert.Equal("Valeur changée", lStored.GetValue(((CardModelItem)lRow.Tag).GetId()));
                lForm.Dispose();
            }
        }

        [Fact]
        public void TheDataBrowserListsTheStoredItemsOfTheChosenKind()
        {
            using (new WorkDir())
            {
                WinApp.MainForm lForm = new WinApp.MainForm();
                DataManager lData = UI.Field<DataManager>(lForm, "m_DataManager");
                DataBrowserControl lControl = UI.Field<DataBrowserControl>(lForm, "m_DataBrowserControl");
                DataGridView lGrid = UI.Find<DataGridView>(lControl, "m_DataGridView");
                // Rebuilt on every call, since the grid's rows change when a radio button switches
                // the kind shown.
                Func<List<object>> lTags = () =>
                {
                    List<object> lList = new List<object>();
                    foreach (DataGridViewRow lRow in lGrid.Rows)
                    {
                        lList.Add(lRow.Tag);
                    }
                    return lList;
                };

                UI.Find<RadioButton>(lControl, "NotesRadioButton").Checked = true;
                List<Note> lNotes = lData.GetAllNotes();
                Assert.Equal(lNotes.Count, lTags().Count);
                // Notes are matched by title, and each must have a row whose tag is a Note. Tasks
                // below are checked only by count and type.
                Assert.All(lNotes, n => Assert.Contains(lTags(), t => t is Note && ((Note)t).Title == n.Title));

                UI.Find<RadioButton>(lControl, "TasksRadioButton").Checked = true;
                Assert.Equal(lData.GetAllTasks().Count, lTags().Count);
                Assert.All(lTags(), t => Assert.IsType<Task>(t));
                lForm.Dispose();
            }
        }
    }
}
