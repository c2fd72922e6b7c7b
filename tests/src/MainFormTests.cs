using System.Collections.Generic;
using System.Windows.Forms;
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

                Assert.Equal(new[] { "Fichier", "Importer", "Exporter", "Quitter" }, lTexts.GetRange(0, 4));
                Assert.Contains("Paramètres", lTexts);
                Assert.Contains("Nouvelle alerte", lTexts);
                Assert.Equal(new[] { "Tableau de bord", "Fiches", "Projets", "Agenda", "Chercher", "Explorateur de données" }, lTexts.GetRange(lTexts.Count - 6, 6));
                Assert.DoesNotContain(null, lTexts);
                Assert.DoesNotContain("", lTexts);
                Assert.StartsWith(new Localization.Translation().GetText(Localization.Translation.FormTxt.MainForm) + " - v1.6", lForm.Text);
                lForm.Dispose();
            }
        }
    }
}
