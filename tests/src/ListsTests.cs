/*
 * Checks that the task dialog's combo boxes and the projects tab's string lists hold translated
 * texts in enum order. Also checks that a status and priority typed into the projects grid are
 * saved back to the project. AssertInEnumOrder is the shared check, and Items copies a combo box's
 * entries into strings so both kinds of list go through it alike.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controls;
using Kernel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Lists whose index is cast to a Kernel enum hold, at index i, the text of value i.
    /// </summary>
    public class ListsTests
    {
        /// <summary>
        /// Counts are compared first, so a list with an extra or missing entry fails before any
        /// text is checked. Each enum value is then turned into its underlying integer to index the
        /// list: a value whose number is 2 must find its text at iTexts[2].
        /// </summary>
        private static void AssertInEnumOrder<T>(UI iUI, IList<string> iTexts, Func<T, string> iText)
        {
            Array lValues = Enum.GetValues(typeof(T));
            Assert.Equal(lValues.Length, iTexts.Count);
            foreach (T lValue in lValues)
            {
                Assert.Equal(iText(lValue), iTexts[Convert.ToInt32(lValue)]);
            }
        }

        private static List<string> Items(ComboBox iComboBox)
        {
            List<string> lItems = new List<string>();
            foreach (object lItem in iComboBox.Items)
            {
                // Entries are cast to string, so a combo box holding any other object type throws
                // here rather than failing an assertion.
                lItems.Add((string)lItem);
            }
            return lItems;
        }

        [Fact]
        public void TheTaskDialogListsFollowTheEnums()
        {
            using (UI lUI = new UI())
            {
                Task lTask = new Task();
                EditTaskForm lForm = new EditTaskForm(ref lTask);
                lForm.SetKernel(ref lUI.Data, ref lUI.Translation);

                AssertInEnumOrder<Task.TaskKind>(lUI, Items(UI.Field<ComboBox>(lForm, "taskTypeComboBox")), lUI.Translation.GetText);
                AssertInEnumOrder<Kernel.Action.ActionPriority>(lUI, Items(UI.Field<ComboBox>(lForm, "priorityComboBox")), lUI.Translation.GetText);
                AssertInEnumOrder<Project.ProjectStatus>(lUI, Items(UI.Field<ComboBox>(lForm, "statusComboBox")), lUI.Translation.GetText);
            }
        }

        [Fact]
        public void AStatusChosenInTheProjectsTabIsSaved()
        {
            using (UI lUI = new UI())
            {
                ProjectsControl lControl = new ProjectsControl();
                lControl.SetKernel(ref lUI.Data, ref lUI.Translation);
                AssertInEnumOrder<Kernel.Action.ActionPriority>(lUI, UI.Field<List<string>>(lControl, "m_Priorities"), lUI.Translation.GetText);
                AssertInEnumOrder<Project.ProjectStatus>(lUI, UI.Field<List<string>>(lControl, "m_Status"), lUI.Translation.GetText);

                // The first stored project must start as Confirmed, which is checked before
                // anything is edited.
                Project lProject = lUI.Data.GetAllProjects()[0];
                TreeNode lNode = null;
                lControl.SetProject(ref lProject, ref lNode);
                DataGridView lGrid = UI.Field<DataGridView>(lControl, "propertiesDdataGridView");
                // In the first row, column 3 carries the status and column 1 the priority, both as
                // translated texts that SaveProject has to map back to enum values.
                Assert.Equal(lUI.Translation.GetText(Project.ProjectStatus.Confirmed), lGrid[3, 0].Value);
                lGrid[3, 0].Value = lUI.Translation.GetText(Project.ProjectStatus.Finished);
                lGrid[1, 0].Value = lUI.Translation.GetText(Kernel.Action.ActionPriority.High);
                lControl.SaveProject();

                // The project is fetched again by id, so the assertions read what the data store
                // returns after SaveProject.
                Project lSaved = lUI.Data.GetProject(lProject.GetId());
                Assert.Equal(Project.ProjectStatus.Finished, lSaved.Status);
                Assert.Equal(Kernel.Action.ActionPriority.High, lSaved.Priority);

                // Translated again, the tabs keep one node per group.
                lControl.Translate();
                Assert.Equal(2, UI.Field<TreeView>(lControl, "projectsTreeView").Nodes.Count);
                Assert.Equal(4, UI.Field<TreeView>(lControl, "linksTreeView").Nodes.Count);
            }
        }
    }
}
