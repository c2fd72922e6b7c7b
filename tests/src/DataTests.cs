/*
 * Exercises DataManager and IEManager on a base built afresh inside each test's WorkDir. The tests
 * cover the demo content a first run creates, XML and CSV round trips, imports that meet a changed
 * model or fail partway, search, and reset. Each test reads counts or objects, acts, then compares
 * against what it read first, so the assertions hold relative to that demo content.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Data;
using Kernel;
using Localization;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        private static IEManager NewIEManager(DataManager iData)
        {
            // Each IEManager gets a new Translation of its own; only the data manager is shared
            // with the test.
            Translation lTranslation = new Translation();
            return new IEManager(ref iData, ref lTranslation);
        }

        [Fact]
        public void FirstRunBuildsTheDemoBase()
        {
            using (new WorkDir())
            {
                DataManager lData = new DataManager();
                // A DataManager created where no base exists yet fills in the demo content: three
                // cards over two card models, and at least one item of every other kind.
                Assert.Equal(3, lData.GetCardsCount());
                Assert.Equal(2, lData.GetAllCardModels().Count);
                Assert.NotEmpty(lData.GetAllProjects());
                Assert.NotEmpty(lData.GetAllTasks());
                Assert.NotEmpty(lData.GetAllNotes());
                Assert.NotEmpty(lData.GetAllAlerts());

                DefinedList lTaskTypes = lData.GetDefinedList(DefinedList.Kind.TaskType);
                // The task-type list holds five entries, one of them keyed by the Rdv kind's
                // value. The Undefined kind has no list at all.
                Assert.Equal(5, lTaskTypes.GetItems().Count);
                Assert.Contains(lTaskTypes.GetItems(), i => i.GetId() == (long)Task.TaskKind.Rdv && i.Label == "Rendez-vous");
                Assert.Null(lData.GetDefinedList(DefinedList.Kind.Undefined));
            }
        }

        [Fact]
        public void XmlExportResetImportGivesTheSameItemsBack()
        {
            using (new WorkDir())
            {
                DataManager lData = new DataManager();
                IEManager lIE = NewIEManager(lData);
                List<Card> lCards = lData.GetAllCards();
                List<Project> lProjects = lData.GetAllProjects();
                List<Task> lTasks = lData.GetAllTasks();
                List<Note> lNotes = lData.GetAllNotes();
                List<Alert> lAlerts = lData.GetAllAlerts();
                int lLinks = lData.GetAllLinks().Count;

                // Written under one regional setting and read under another.
                CultureInfo lCulture = Thread.CurrentThread.CurrentCulture;
                // Exporting under fr-FR and importing under en-US catches dates or numbers written
                // in one culture's format and parsed in another's. The time equalities below would
                // expose such a mismatch.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                lIE.Export("base.xml", IEManager.Format.Xml);
                // ResetBase empties the cards before the import, so every item read back comes
                // from the file.
                lData.ResetBase();
                Assert.Equal(0, lData.GetCardsCount());
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                try
                {
                    lIE.Import("base.xml", IEManager.Format.Xml, false);
                }
                finally
                {
                    // The culture is restored even if the import throws, so later tests on this
                    // thread keep the original setting.
                    Thread.CurrentThread.CurrentCulture = lCulture;
                }

                List<Task> lTasksBack = lData.GetAllTasks();
                List<Note> lNotesBack = lData.GetAllNotes();
                Assert.True(Task.IsEqual(ref lTasks, ref lTasksBack));
                Task lTask = lTasksBack.Find(t => t.GetId() == lTasks[0].GetId());
                Assert.Equal(lTasks[0].StartTime, lTask.StartTime);
                Assert.Equal(lTasks[0].CreationTime, lTask.CreationTime);
                Assert.True(Note.IsEqual(ref lNotes, ref lNotesBack));
                Assert.Equal(lLinks, lData.GetAllLinks().Count);
                Assert.Equal(lCards.Count, lData.GetAllCards().Count);
                foreach (Card lCard in lCards)
                {
                    // Cards, projects and alerts are fetched back by their old ids, so the import
                    // keeps ids rather than assigning new ones.
                    Card lBack = lData.GetCard(lCard.GetId());
                    Assert.True(lCard.IsEqual(ref lBack));
                }
                Assert.Equal(lProjects.Count, lData.GetAllProjects().Count);
                foreach (Project lProject in lProjects)
                {
                    Project lBack = lData.GetProject(lProject.GetId());
                    Assert.True(lProject.IsEqual(ref lBack));
                }
                Assert.Equal(lAlerts.Count, lData.GetAllAlerts().Count);
                foreach (Alert lAlert in lAlerts)
                {
                    Alert lBack = lData.GetAlert(lAlert.GetId());
                    Assert.True(lAlert.IsEqual(ref lBack));
                }
            }
        }

        [Fact]
        public void TextExportThenImportIntoANewModelGivesTheCardsBack()
        {
            using (new WorkDir())
            {
                DataManager lData = new DataManager();
                IEManager lIE = NewIEManager(lData);
                CardModel lModel = lData.GetAllCardModels().Find(m => m.Name == "Professionnel");
                List<Card> lCards = lData.GetAllCards(lModel);

                // Only the cards of the chosen model are written. The import then creates a model
                // named Copie, whose item labels must match the source's, in order.
                lIE.Export("cards.csv", IEManager.Format.Csv, lModel);
                lIE.Import("cards.csv", IEManager.Format.Csv, "Copie", ';', true, true, false);

                CardModel lCopy = lData.GetAllCardModels().Find(m => m.Name == "Copie");
                Assert.Equal(lModel.GetItems().ConvertAll(i => i.Label), lCopy.GetItems().ConvertAll(i => i.Label));
                List<Card> lCopies = lData.GetAllCards(lCopy);
                Assert.Equal(lCards.Count, lCopies.Count);
                // Values are compared by position: card c against copy c, and item i against item
                // i. Both the card order and the item order must therefore survive the round trip.
                for (int c = 0; c < lCards.Count; c++)
                {
                    for (int i = 0; i < lModel.GetItems().Count; i++)
                    {
                        Assert.Equal(lCards[c].GetValue(lModel.GetItems()[i].GetId()), lCopies[c].GetValue(lCopy.GetItems()[i].GetId()));
                    }
                }
            }
        }

        [Fact]
        public void ImportedCardsKeepTheirValuesInAStoredModelWhoseItemsHaveOtherIds()
        {
            using (new WorkDir())
            {
                DataManager lData = new DataManager();
                IEManager lIE = NewIEManager(lData);
                CardModel lModel = lData.GetAllCardModels().Find(m => m.Name == "Professionnel");
                Card lCard = lData.GetAllCards(lModel)[0];
                // The value is saved before the export, so the exported file holds it.
                lCard.SetValue(lModel.GetItemId("Remise"), "10 %");
                lData.AddOrUpdateCard(ref lCard);
                lIE.Export("base.xml", IEManager.Format.Xml);
                // Removed and added again, the item keeps its label under a new id.
                lModel.RemoveItem(lModel.GetItemId("Remise"));
                lModel.AddItem("Remise");
                lData.AddOrUpdateCardModel(ref lModel);

                lIE.Import("base.xml", IEManager.Format.Xml, false);

                // The id is read again after the re-add, since the old one no longer belongs to
                // the model. Exactly one card of the model shows the value under the new id, so
                // the imported value has been matched to the item by label, not by the id in the
                // file.
                long lRemise = lModel.GetItemId("Remise");
                Assert.Single(lData.GetAllCards(lModel), c => c.GetValue(lRemise) == "10 %");
            }
        }

        [Fact]
        public void SavingACardLoadedBeforeAnItemWasAddedKeepsTheOtherCardsValuesOfIt()
        {
            using (new WorkDir())
            {
                DataManager lData = new DataManager();
                CardModel lModel = lData.GetAllCardModels().Find(m => m.Name == "Professionnel");
                List<Card> lCards = lData.GetAllCards(lModel);
                lModel.AddItem("Skype");
                lData.AddOrUpdateCardModel(ref lModel);
                // The cards in lCards were loaded before the item existed, so they carry no value
                // for it.
                long lSkype = lModel.GetItemId("Skype");
                Card lOther = lData.GetCard(lCards[1].GetId());
                lOther.SetValue(lSkype, "luc.exemple");
                lData.AddOrUpdateCard(ref lOther);

                // Saving this stale copy must leave the other card's value for the new item in
                // place. The check reads the other card fresh from the base.
                Card lHeld = lCards[0];
                lData.AddOrUpdateCard(ref lHeld);

                Assert.Equal("luc.exemple", lData.GetCard(lOther.GetId()).GetValue(lSkype));
            }
        }

        [Fact]
        public void AFailedImportLeavesTheBaseAsItWasAndLaterSavesWork()
        {
            using (new WorkDir())
            {
                DataManager lData = new DataManager();
                IEManager lIE = NewIEManager(lData);
                lIE.Export("base.xml", IEManager.Format.Xml);
                // Every section but the links is there, so the import stores rows, then fails.
                string lXml = File.ReadAllText("base.xml");
                // The cut runs from the opening links tag to the end of the closing one, and
                // relies on the export holding a links section.
                int lStart = lXml.IndexOf("<links>");
                int lEnd = lXml.IndexOf("</links>") + "</links>".Length;
                File.WriteAllText("broken.xml", lXml.Substring(0, lStart) + lXml.Substring(lEnd));
                int lNotes = lData.GetAllNotes().Count;
                long lCards = lData.GetCardsCount();

                // Any exception type is accepted. What matters is that notes and cards keep their
                // counts, so any rows stored before the failure have not stayed.
                Assert.ThrowsAny<Exception>(() => lIE.Import("broken.xml", IEManager.Format.Xml, false));
                Assert.Equal(lNotes, lData.GetAllNotes().Count);
                Assert.Equal(lCards, lData.GetCardsCount());
                // Nor does a failed import that was to replace the whole base.
                Assert.ThrowsAny<Exception>(() => lIE.Import("broken.xml", IEManager.Format.Xml, true));
                Assert.Equal(lNotes, lData.GetAllNotes().Count);
                Assert.Equal(lCards, lData.GetCardsCount());

                // After both failures an update still goes through. The note takes its new title
                // and no note is added, so the save updated rather than inserted.
                Note lNote = lData.GetAllNotes()[0];
                lNote.Title = "Renommée";
                lData.AddOrUpdateNote(ref lNote);
                Assert.Equal("Renommée", lData.GetNote(lNote.GetId()).Title);
                Assert.Equal(lNotes, lData.GetAllNotes().Count);
            }
        }

        [Fact]
        public void SearchFindsCardsNotesAndTasksByAWordAndNothingForABlankText()
        {
            using (new WorkDir())
            {
                DataManager lData = new DataManager();
                // The same list is passed to every search. The counts do not add up from one call
                // to the next, so each search replaces the list's contents.
                List<DataManager.Result> lResults = new List<DataManager.Result>();

                // Two demo cards mention the town. A first name then matches a single note, and
                // the word réunion matches three tasks.
                lData.SearchInCards("Grenoble", ref lResults);
                Assert.Equal(2, lResults.Count);
                Assert.All(lResults, r => Assert.IsType<Card>(r.Object));
                lData.SearchInNotes("Paul", ref lResults);
                Assert.Equal("Une note sur Paul", Assert.Single(lResults).Title);
                lData.SearchInTasks("réunion", ref lResults);
                Assert.Equal(3, lResults.Count);

                // Empty or whitespace-only text finds nothing in any of the five kinds, rather
                // than matching every item.
                lData.SearchInAlerts("  ", ref lResults);
                Assert.Empty(lResults);
                lData.SearchInCards("  ", ref lResults);
                Assert.Empty(lResults);
                lData.SearchInNotes("", ref lResults);
                Assert.Empty(lResults);
                lData.SearchInProjects(" ", ref lResults);
                Assert.Empty(lResults);
                lData.SearchInTasks(" ", ref lResults);
                Assert.Empty(lResults);
            }
        }

        [Fact]
        public void ResetKeepsMailAndSerialAndAWrongKeyIsRefused()
        {
            using (new WorkDir())
            {
                DataManager lData = new DataManager();
                // The agenda's first hour is moved off its default, 8, to 10.
                lData.SetParamValue(DataManager.ParamMail, "paul@exemple.example");
                lData.SetParamValue(DataManager.ParamSerial, "0123456789ABCDEF");
                lData.SetParamValue(DataManager.ParamTaskMinHour, 10);

                lData.ResetBase();

                string lMail = "";
                string lSerial = "";
                long lMinHour = 0;
                lData.GetParamValue(DataManager.ParamMail, ref lMail);
                lData.GetParamValue(DataManager.ParamSerial, ref lSerial);
                lData.GetParamValue(DataManager.ParamTaskMinHour, ref lMinHour);
                Assert.Equal("paul@exemple.example", lMail);
                Assert.Equal("0123456789ABCDEF", lSerial);
                // ResetBase keeps mail and serial, puts the first hour back to 8 and empties
                // cards, notes and tasks. It keeps the two card models and the task-type list.
                Assert.Equal(8, lMinHour);
                Assert.Equal(0, lData.GetCardsCount());
                Assert.Empty(lData.GetAllNotes());
                Assert.Empty(lData.GetAllTasks());
                Assert.Equal(2, lData.GetAllCardModels().Count);
                Assert.NotNull(lData.GetDefinedList(DefinedList.Kind.TaskType));
                // The stored serial does not make the base registered.
                Assert.False(lData.IsRegistered());
            }
        }
    }
}
