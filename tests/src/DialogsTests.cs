/*
 * Drives the program's dialogs the way a user would. A handler given to UI.OnNext acts on the next
 * dialog of that type to appear: it fills controls found by name and clicks buttons, and the
 * CommonUI call that opened the dialog then returns the user action. Each test reads the base
 * afterwards to see what the dialog stored, refused or removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using Data;
using Kernel;
using SourceGrid.Planning;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The dialogs that the program opens, driven as a person would drive them.
    /// </summary>
    public class DialogsTests
    {
        [Fact]
        public void ANoteAddedFromACardIsStoredWithItsLinkAndAnEmptyTitleIsRefused()
        {
            using (UI lUI = new UI())
            {
                Card lCard = lUI.Data.GetAllCards()[0];
                int lNotes = lUI.Data.GetAllNotes().Count;

                Note lRefused = new Note();
                // Saving with no title is refused with a message box, which is closed here, and
                // the dialog is then closed. AddNote reports Closed and stores nothing.
                UI.OnNext<EditNoteForm>(f =>
                {
                    UI.CloseNextMessageBox();
                    UI.OnNext<EditNoteForm>(g => UI.Click(g, "CloseButton"));
                    UI.Click(f, "SaveButton");
                });
                Assert.Equal(CommonUI.UserAction.Closed, CommonUI.AddNote(ref lRefused, ref lCard));
                Assert.Equal(lNotes, lUI.Data.GetAllNotes().Count);

                Note lNote = new Note();
                UI.OnNext<EditNoteForm>(f =>
                {
                    // The title is stored trimmed, and the two description lines are joined with a
                    // single \n.
                    UI.Find<TextBox>(f, "titleTextBox").Text = " Rappel ";
                    UI.Find<TextBox>(f, "descTextBox").Lines = new[] { "ligne 1", "ligne 2" };
                    UI.Click(f, "SaveButton");
                });
                Assert.Equal(CommonUI.UserAction.Saved, CommonUI.AddNote(ref lNote, ref lCard));

                List<Note> lLinked = new List<Note>();
                // The note is found through the card's links, so AddNote also stored the link to
                // the card.
                lUI.Data.GetLinks("Card", lCard.GetId(), ref lLinked);
                Note lStored = lLinked.Find(n => n.GetId() == lNote.GetId());
                Assert.Equal("Rappel", lStored.Title);
                Assert.Equal("ligne 1\nligne 2", lStored.Description);

                // Reopened, the dialog lists its link; Remove deletes the note and its links.
                UI.OnNext<EditNoteForm>(f =>
                {
                    Assert.Equal(lCard.GetTitle(), UI.Find<ListView>(f, "linksListView").Items[0].Text);
                    UI.Click(f, "RemoveButton");
                });
                Assert.Equal(CommonUI.UserAction.Removed, CommonUI.EditNote(ref lStored));
                Assert.Null(lUI.Data.GetNote(lStored.GetId()));
                Assert.Equal(0, lUI.Data.GetLinksCount("Card", lCard.GetId(), "Note", lStored.GetId()));
            }
        }

        [Fact]
        public void ANewTaskComesBackWithTheStartAndTitleThatWereSaved()
        {
            using (UI lUI = new UI())
            {
                DateTime lStart = DateTime.Today.AddDays(2).AddHours(8);
                Task lTask = null;
                UI.OnNext<EditTaskForm>(f =>
                {
                    UI.Find<TextBox>(f, "titleTextBox").Text = "Appel fournisseur";
                    UI.Find<ComboBox>(f, "taskTypeComboBox").SelectedIndex = (int)Task.TaskKind.Phone;
                    UI.Find<DateTimePicker>(f, "taskDateTimePicker").Value = lStart;
                    // The hour combos are indexed by hour (8, 9), and end minute index 1 gives 30
                    // minutes: 8:00 to 9:30 is the 90 minutes checked below.
                    UI.Find<ComboBox>(f, "beginHComboBox").SelectedIndex = 8;
                    UI.Find<ComboBox>(f, "beginMComboBox").SelectedIndex = 0;
                    UI.Find<ComboBox>(f, "endHComboBox").SelectedIndex = 9;
                    UI.Find<ComboBox>(f, "endMComboBox").SelectedIndex = 1;
                    UI.Click(f, "SaveButton");
                });
                Assert.Equal(CommonUI.UserAction.Saved, CommonUI.AddTask(ref lTask));

                // AddTask fills the ref task passed in as null, so the returned object already
                // carries the saved start and title.
                Assert.Equal(lStart, lTask.StartTime);
                Assert.Equal("Appel fournisseur", lTask.Title);
                Task lStored = lUI.Data.GetAllTasks().Find(t => t.GetId() == lTask.GetId());
                Assert.Equal(lStart, lStored.StartTime);
                Assert.Equal(lStart.AddMinutes(90), lStored.EndTime);
                Assert.Equal("Appel fournisseur", lStored.Title);
                Assert.Equal(Task.TaskKind.Phone, lStored.Kind);
            }
        }

        [Fact]
        public void ATaskKeepsItsQuarterHoursAndADescriptionRefusedOnceIsStoredAtTheNextSave()
        {
            using (UI lUI = new UI())
            {
                Task lTask = lUI.Data.GetAllTasks()[0];
                DateTime lDay = lTask.StartTime.Date;
                // The task is moved to quarter hours directly in the base before the dialog opens
                // on it.
                lTask.StartTime = lDay.AddHours(8).AddMinutes(15);
                lTask.EndTime = lDay.AddHours(9).AddMinutes(45);
                lUI.Data.AddOrUpdateTask(ref lTask);
                UI.OnNext<EditTaskForm>(f =>
                {
                    UI.Find<TextBox>(f, "titleTextBox").Text = "Appel décalé";
                    UI.Click(f, "SaveButton");
                });
                // Only the title is changed, and the saved start and end keep their 15 and 45
                // minutes.
                Assert.Equal(CommonUI.UserAction.Saved, CommonUI.EditTask(ref lTask));
                Task lStored = lUI.Data.GetAllTasks().Find(t => t.GetId() == lTask.GetId());
                Assert.Equal("Appel décalé", lStored.Title);
                Assert.Equal(lDay.AddHours(8).AddMinutes(15), lStored.StartTime);
                Assert.Equal(lDay.AddHours(9).AddMinutes(45), lStored.EndTime);

                // Before the agenda's first hour, the user answers No, then Yes.
                lTask.StartTime = lDay.AddHours(7);
                // 7:00 is before the first hour, 8, so saving asks a question first.
                lTask.EndTime = lDay.AddHours(7).AddMinutes(30);
                lUI.Data.AddOrUpdateTask(ref lTask);
                UI.OnNext<EditTaskForm>(f =>
                {
                    UI.Find<TextBox>(f, "descTextBox").Text = "Apporter le devis";
                    // Both answers and both saves happen inside one dialog. No leaves the dialog
                    // open with the typed description, and Yes lets the second Save store it.
                    UI.OnNext(m => m.GetType().Name == "MessageBoxForm", m => UI.Call(m, "NoClick", null, EventArgs.Empty));
                    UI.Click(f, "SaveButton");
                    UI.OnNext(m => m.GetType().Name == "MessageBoxForm", m => UI.Call(m, "YesClick", null, EventArgs.Empty));
                    UI.Click(f, "SaveButton");
                });
                Assert.Equal(CommonUI.UserAction.Saved, CommonUI.EditTask(ref lTask));
                // The description typed before the refused save is the one stored.
                Assert.Equal("Apporter le devis", lUI.Data.GetAllTasks().Find(t => t.GetId() == lTask.GetId()).Description);
            }
        }

        [Fact]
        public void ADoubleClickOnAProjectGroupAcceptsNothingAndOnAProjectAcceptsIt()
        {
            using (UI lUI = new UI())
            {
                // The tree's handlers are called by name, with the selection set by hand.
                AddLinkForm lForm = new AddLinkForm(true, true);
                lForm.SetKernel(ref lUI.Data, ref lUI.Translation);
                TreeView lTree = UI.Find<TreeView>(lForm, "projectsTreeView");
                TreeNode lGroup = lTree.Nodes[0];
                TreeNode lProject = lGroup.Nodes[0];

                lTree.SelectedNode = lProject;
                // The project is selected first, which shows that the group's double-click does
                // not accept an earlier selection.
                UI.Call(lForm, "projectsTreeView_AfterSelect", null, null);
                lTree.SelectedNode = lGroup;
                UI.Call(lForm, "projectsTreeView_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(CommonUI.UserAction.Closed, lForm.m_UserAction);

                lTree.SelectedNode = lProject;
                UI.Call(lForm, "projectsTreeView_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(CommonUI.UserAction.Saved, lForm.m_UserAction);
                // On a project node, the form keeps the node's Tag as the chosen project.
                Assert.Same(lProject.Tag, lForm.m_Project);
            }
        }

        [Fact]
        public void ATextImportWithAnEmptySeparatorIsRefused()
        {
            using (UI lUI = new UI())
            {
                // The file holds a header line and one row, separated by ';'.
                System.IO.File.WriteAllText("contacts.csv", "Nom;Ville\nPaul;Grenoble\n");
                ImportTxtForm lForm = new ImportTxtForm("contacts.csv");
                lForm.SetKernel(ref lUI.Data, ref lUI.Translation);
                // One message box is expected while the fields are being filled, and is closed.
                // The second one covers the refused save.
                UI.CloseNextMessageBox();
                UI.Find<TextBox>(lForm, "SeparatorTextBox").Text = "";
                UI.Find<TextBox>(lForm, "ModelTextBox").Text = "Contacts";

                UI.CloseNextMessageBox();
                UI.Click(lForm, "SaveButton");

                // With an empty separator the save is refused, and the action stays Closed.
                Assert.Equal(CommonUI.UserAction.Closed, lForm.m_UserAction);
            }
        }

        [Fact]
        public void TheCardModelEditorAsksOnceAndForgetsARemovedModel()
        {
            using (UI lUI = new UI())
            {
                EditCardModelForm lForm = new EditCardModelForm();
                lForm.SetKernel(ref lUI.Data, ref lUI.Translation);
                ComboBox lModels = UI.Find<ComboBox>(lForm, "ModelComboBox");
                DataGridView lGrid = UI.Find<DataGridView>(lForm, "CardModelItemDataGridView");
                int lAsked = 0;
                // Answers Yes to any visible message box whenever the application goes idle, which
                // also happens while a box runs its own message loop, and counts the boxes
                // answered.
                EventHandler lYes = delegate
                {
                    foreach (Form lBox in Application.OpenForms)
                    {
                        if (lBox.Visible && lBox.GetType().Name == "MessageBoxForm")
                        {
                            lAsked++;
                            UI.Call(lBox, "YesClick", null, EventArgs.Empty);
                            return;
                        }
                    }
                };
                Application.Idle += lYes;
                try
                {
                    // An item added to the grid, then a new model: the question comes once.
                    lModels.SelectedIndex = lModels.Items.IndexOf("Professionnel");
                    UI.Click(lForm, "AddItemButton");
                    lGrid.Rows[lGrid.Rows.Count - 1].Cells[1].Value = "Anniversaire";
                    UI.OnNext<InputForm>(f =>
                    {
                        UI.Find<TextBox>(f, "InputTextBox").Text = "Fournisseur";
                        UI.Click(f, "SaveButton");
                    });
                    UI.Click(lForm, "AddModelButton");
                    Assert.Equal(1, lAsked);
                    Assert.Single(lUI.Data.GetAllCardModels().Find(m => m.Name == "Professionnel").GetItems(), i => i.Label == "Anniversaire");

                    // The model being edited is removed: only the removal is asked.
                    lModels.SelectedIndex = lModels.Items.IndexOf("Professionnel");
                    UI.Click(lForm, "AddItemButton");
                    lGrid.Rows[lGrid.Rows.Count - 1].Cells[1].Value = "Fête";
                    // The counter restarts, so only the questions raised by the removal are
                    // counted.
                    lAsked = 0;
                    // Removing the model asks a single question, not a second one about the
                    // unsaved item, and the model is gone from the base.
                    UI.Click(lForm, "RemoveModelButton");
                    Assert.Equal(1, lAsked);
                    Assert.False(lUI.Data.ExistsCardModel("Professionnel"));
                }
                finally
                {
                    // The Idle handler is removed even on failure, so later tests do not have
                    // their message boxes answered.
                    Application.Idle -= lYes;
                }
            }
        }

        [Fact]
        public void AnAlertAddedFromACardIsStoredWithItsTimeRepeatAndLink()
        {
            using (UI lUI = new UI())
            {
                Card lCard = lUI.Data.GetAllCards()[1];
                Alert lAlert = new Alert();
                UI.OnNext<EditAlertForm>(f =>
                {
                    UI.Find<TextBox>(f, "titleTextBox").Text = "Relancer";
                    // Combo indices equal the enum values of priority and repeat unit.
                    UI.Find<ComboBox>(f, "priorityComboBox").SelectedIndex = (int)Kernel.Action.ActionPriority.High;
                    UI.Find<NumericUpDown>(f, "minuteNumericUpDown").Value = 45;
                    UI.Find<NumericUpDown>(f, "repeatNumericUpDown").Value = 3;
                    UI.Find<ComboBox>(f, "unitComboBox").SelectedIndex = (int)Alert.RepeatUnit.Month;
                    UI.Click(f, "SaveButton");
                });
                Assert.Equal(CommonUI.UserAction.Saved, CommonUI.AddAlert(ref lAlert, ref lCard));

                List<Alert> lLinked = new List<Alert>();
                lUI.Data.GetLinks("Card", lCard.GetId(), ref lLinked);
                Alert lStored = lLinked.Find(a => a.GetId() == lAlert.GetId());
                Assert.Equal("Relancer", lStored.Title);
                Assert.Equal(Kernel.Action.ActionPriority.High, lStored.Priority);
                // A new alert starts two days ahead, at the agenda's first hour.
                Assert.Equal(DateTime.Today.AddDays(2).AddHours(8).AddMinutes(45), lStored.AlertTime);
                Assert.Equal(3, lStored.RepeatValue);
                Assert.Equal(Alert.RepeatUnit.Month, lStored.Unit);
            }
        }

        [Fact]
        public void ANewProjectIsStoredWithTheTypedTitlePriorityAndStatus()
        {
            using (UI lUI = new UI())
            {
                Project lProject = null;
                UI.OnNext<EditProjectForm>(f =>
                {
                    // Spaces around the title are trimmed on save, and the combo indices equal the
                    // enum values.
                    UI.Find<TextBox>(f, "titleTextBox").Text = " Salon 2027 ";
                    UI.Find<ComboBox>(f, "priorityComboBox").SelectedIndex = (int)Kernel.Action.ActionPriority.High;
                    UI.Find<ComboBox>(f, "statusComboBox").SelectedIndex = (int)Project.ProjectStatus.Started;
                    UI.Click(f, "SaveButton");
                });
                Assert.Equal(CommonUI.UserAction.Saved, CommonUI.AddProject(ref lProject));

                Project lStored = lUI.Data.GetProject(lProject.GetId());
                Assert.Equal("Salon 2027", lStored.Title);
                Assert.Equal(Kernel.Action.ActionPriority.High, lStored.Priority);
                Assert.Equal(Project.ProjectStatus.Started, lStored.Status);
            }
        }

        [Fact]
        public void RemovingDuplicatesAfterImportingTheBaseIntoItselfKeepsOneCardOfEach()
        {
            using (UI lUI = new UI())
            {
                IEManager lIE = new IEManager(ref lUI.Data, ref lUI.Translation);
                // The _SQLite member gives the raw base, used to count card values directly in the
                // CardItem table.
                Data.SQLite lBase = UI.Field<Data.SQLite>(lUI.Data, "_SQLite");
                long lCards = lUI.Data.GetCardsCount();
                long lValues = lBase.ExecuteSQLNumber("SELECT COUNT(*) FROM CardItem");
                lIE.Export("base.xml", IEManager.Format.Xml);
                // Importing the base into itself without replacing it adds a copy of each card,
                // doubling the count.
                lIE.Import("base.xml", IEManager.Format.Xml, false);
                Assert.Equal(2 * lCards, lUI.Data.GetCardsCount());

                RemoveDuplicatesForm lForm = new RemoveDuplicatesForm();
                lForm.SetKernel(ref lUI.Data, ref lUI.Translation);
                // StartButton runs the duplicate removal. The form ends with OK, and both the card
                // count and the CardItem row count return to their first values, so the removed
                // copies' values go with them.
                UI.Click(lForm, "StartButton");

                Assert.Equal(DialogResult.OK, lForm.DialogResult);
                Assert.Equal(lCards, lUI.Data.GetCardsCount());
                Assert.Equal(lValues, lBase.ExecuteSQLNumber("SELECT COUNT(*) FROM CardItem"));
            }
        }

        [Fact]
        public void ThePrintPreviewOfACardHoldsItsValuesAndItsLinksTitles()
        {
            using (UI lUI = new UI())
            {
                Card lCard = lUI.Data.GetAllCards().Find(c => c.GetTitle().Contains("Fenvavo"));
                string lHtml = null;
                UI.OnNext<PreviewForm>(f =>
                {
                    // The preview's m_Html member is read before the form is closed.
                    lHtml = UI.Field<string>(f, "m_Html");
                    UI.Click(f, "CloseButton");
                });

                CommonUI.Print(lCard);

                // The HTML holds the card's own values and the titles of a note and a task linked
                // to it.
                Assert.Contains("Edition de logiciel", lHtml);
                Assert.Contains("Grenoble", lHtml);
                Assert.Contains("Une note sur Fenvavo", lHtml);
                Assert.Contains("Rendez-vous avec Fenvavo", lHtml);
            }
        }

        [Fact]
        public void ANewCardModelTakesTheTrimmedNameTypedInThePrompt()
        {
            using (UI lUI = new UI())
            {
                EditCardModelForm lForm = new EditCardModelForm();
                lForm.SetKernel(ref lUI.Data, ref lUI.Translation);
                UI.OnNext<InputForm>(f =>
                {
                    // The name is typed with surrounding spaces, and the model is stored under the
                    // trimmed name.
                    UI.Find<TextBox>(f, "InputTextBox").Text = "  Fournisseur  ";
                    UI.Click(f, "SaveButton");
                });

                UI.Click(lForm, "AddModelButton");

                Assert.True(lUI.Data.ExistsCardModel("Fournisseur"));
                Assert.Contains(lUI.Data.GetAllCardModels(), m => m.Name == "Fournisseur");
            }
        }

        [Fact]
        public void TheParamsReachTheAgendaAndATooShortRangeIsRefused()
        {
            using (UI lUI = new UI())
            {
                ParamsForm lForm = new ParamsForm();
                lForm.SetKernel(ref lUI.Data, ref lUI.Translation);
                // 9 to 12 is too short a range. The save is refused with a message box, closed
                // here, and the stored last hour stays at 20.
                UI.Find<NumericUpDown>(lForm, "MinHourNumericUpDown").Value = 9;
                UI.Find<NumericUpDown>(lForm, "MaxHourNumericUpDown").Value = 12;
                UI.CloseNextMessageBox();
                UI.Click(lForm, "SaveButton");
                long lMaxHour = 0;
                lUI.Data.GetParamValue(DataManager.ParamTaskMaxHour, ref lMaxHour);
                Assert.Equal(20, lMaxHour);

                // With 9 to 18 the save goes through, together with a new Meeting colour and the
                // new-version check turned off. That check is stored as the text False.
                UI.Find<NumericUpDown>(lForm, "MaxHourNumericUpDown").Value = 18;
                UI.Find<Button>(lForm, "ColorButton" + (int)Task.TaskKind.Meeting).BackColor = Color.Red;
                UI.Find<CheckBox>(lForm, "CheckNewVersionCheckBox").Checked = false;
                UI.Click(lForm, "SaveButton");
                Assert.Equal(DialogResult.OK, lForm.DialogResult);

                string lCheck = "";
                lUI.Data.GetParamValue(DataManager.ParamCheckNewVersion, ref lCheck);
                Assert.Equal("False", lCheck);
                // A new agenda built after the save picks up the stored hours and colours.
                AgendaPlanningControl lAgenda = new AgendaPlanningControl();
                lAgenda.SetKernel(ref lUI.Data, ref lUI.Translation);
                Task lMeeting = lUI.Data.GetAllTasks().Find(t => t.Title == "Une réunion");
                lAgenda.SetDate(lMeeting.StartTime);
                PlanningGrid lGrid = UI.Field<PlanningGrid>(lAgenda, "m_PlanningGrid");
                // 9:00 to 18:00 in half hours, under two header rows.
                Assert.Equal(2 + 18, lGrid.Grid.RowsCount);
                int lColumn = 2 + ((int)lMeeting.StartTime.DayOfWeek + 6) % 7;
                // Row 2 + 10 is slot 10: 9:00 + 10 × 30 min = 14:00. The meeting's cell there
                // carries the Meeting colour set above.
                IAppointment lCell = (IAppointment)UI.Call(lGrid.Grid, "GetAppointment", 2 + 10, lColumn);
                Assert.Equal(Color.Red.ToArgb(), lCell.View.BackColor.ToArgb());
            }
        }
    }
}
