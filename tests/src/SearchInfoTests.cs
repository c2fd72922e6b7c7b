/*
 * Checks the search and info controls on a fresh base from UI. Each test wires a control to the
 * shared DataManager and Translation through SetKernel, then calls RefreshAll before it reads the
 * grid or tree. The search test also adds a note and calls RefreshAll again, so it expects the
 * last search to run once more.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controls;
using Kernel;
using Xunit;

namespace Tests
{
    public class SearchInfoTests
    {
        /// <summary>
        /// Types iText into the search box, fires the button's Click handler and copies every grid
        /// row into a list, with no form shown.
        /// </summary>
        private static List<DataGridViewRow> Search(SearchControl iControl, string iText)
        {
            UI.Find<TextBox>(iControl, "SearchTextBox").Text = iText;
            UI.Click(iControl, "SearchButton");
            List<DataGridViewRow> lRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow lRow in UI.Find<DataGridView>(iControl, "ResultsDataGridView").Rows)
            {
                lRows.Add(lRow);
            }
            return lRows;
        }

        [Fact]
        public void TheSearchTabListsCardsAndNotesMostRelevantFirst()
        {
            using (UI lUI = new UI())
            {
                SearchControl lControl = new SearchControl();
                lControl.SetKernel(ref lUI.Data, ref lUI.Translation);
                lControl.RefreshAll();
                // A search of blanks alone must give no rows at all.
                Assert.Empty(Search(lControl, "  "));

                List<DataGridViewRow> lRows = Search(lControl, "WebExemple note");
                // Column 2 holds the title. The best match for both words is a note the fresh base
                // is expected to contain already, since the test has added none yet.
                Assert.Equal("Une note sur WebExemple", lRows[0].Cells[2].Value);
                Assert.Contains(lRows, r => r.Tag is Card && (string)r.Cells[2].Value == "WebExemple");
                for (int i = 1; i < lRows.Count; i++)
                {
                    // Column 0 starts with a number and a space. Each row's number must be at
                    // least the next row's, so a "3 …" row above a "2 …" row passes and the
                    // reverse fails.
                    Assert.True(double.Parse(((string)lRows[i - 1].Cells[0].Value).Split(' ')[0]) >= double.Parse(((string)lRows[i].Cells[0].Value).Split(' ')[0]));
                }

                // RefreshAll runs the last search again, so a new note shows up.
                Note lNote = new Note();
                lNote.Title = "Autre note sur WebExemple";
                lUI.Data.AddOrUpdateNote(ref lNote);
                lControl.RefreshAll();
                // No new search is typed, so the grid can only grow by one row if RefreshAll
                // repeats the last query.
                Assert.Equal(lRows.Count + 1, UI.Find<DataGridView>(lControl, "ResultsDataGridView").Rows.Count);
            }
        }

        [Fact]
        public void TheInfoPanelGroupsAlertsByWhenTheyFallDueAndListsLateTasks()
        {
            using (UI lUI = new UI())
            {
                // The alert times sit one day back, one day ahead and two months ahead, and the
                // task ended two days ago, so each one falls into a different group.
                Alert lYesterday = new Alert { Title = "Hier", AlertTime = DateTime.Today.AddDays(-1).AddHours(9) };
                Alert lTomorrow = new Alert { Title = "Demain", AlertTime = DateTime.Today.AddDays(1).AddHours(9) };
                Alert lLater = new Alert { Title = "Plus tard", AlertTime = DateTime.Today.AddMonths(2) };
                Task lLate = new Task { Title = "Oubliée", StartTime = DateTime.Today.AddDays(-2).AddHours(9), EndTime = DateTime.Today.AddDays(-2).AddHours(10) };
                lUI.Data.AddOrUpdateAlert(ref lYesterday);
                lUI.Data.AddOrUpdateAlert(ref lTomorrow);
                lUI.Data.AddOrUpdateAlert(ref lLater);
                lUI.Data.AddOrUpdateTask(ref lLate);

                InfoControl lControl = new InfoControl();
                lControl.SetKernel(ref lUI.Data, ref lUI.Translation);
                lControl.RefreshAll();

                TreeNode lRoot = UI.Find<TreeView>(lControl, "infoTreeView").Nodes[0];
                Func<int, List<object>> lItems = i =>
                {
                    List<object> lTags = new List<object>();
                    foreach (TreeNode lNode in lRoot.Nodes[i].Nodes)
                    {
                        lTags.Add(lNode.Tag);
                    }
                    return lTags;
                };
                // The root must have six groups. Group 3 is counted here but its contents are not
                // checked.
                Assert.Equal(6, lRoot.Nodes.Count);
                Assert.Contains(lItems(0), t => ((Alert)t).Title == "Hier");
                // The test never adds this alert, so the fresh base must already hold it.
                Assert.Contains(lItems(1), t => ((Alert)t).Title == "Alerte pour aujourd'hui");
                Assert.Contains(lItems(2), t => ((Alert)t).Title == "Demain");
                Assert.Contains(lItems(4), t => ((Alert)t).Title == "Plus tard");
                Assert.Contains(lItems(5), t => ((Task)t).Title == "Oubliée");
                // The node text must match CommonUI.GetTitle for the alert's time and title, with
                // false as the third argument.
                Assert.Equal(CommonUI.GetTitle(lTomorrow.AlertTime, "Demain", false), lRoot.Nodes[2].Nodes[0].Text);
            }
        }
    }
}
