/*
 * Tests duplicate detection in the Kernel types: cards built from one model are matched on their
 * item values, and tasks on title and times. In both cases the item the search starts from is left
 * out of the result.
 */
using System.Collections.Generic;
using Kernel;
using Xunit;

namespace Tests
{
    public class KernelTests
    {
        [Fact]
        public void SimilarCardsShareModelAndValuesButNotTheId()
        {
            CardModel lModel = new CardModel("Pro");
            lModel.AddItem("Nom", true);
            lModel.AddItem("Ville");
            // The first item was added with true, and the last assertion expects the card's title
            // to equal that item's value, so this id keys a title item.
            long lName = lModel.GetItems()[0].GetId();

            Card lCard = new Card(lModel);
            // Distinct ids let the result leave out the card itself while keeping the twin whose
            // values match.
            lCard.SetId(1);
            lCard.SetValue(lName, "Paul");
            Card lTwin = new Card(lModel);
            lTwin.SetId(2);
            lTwin.SetValue(lName, "Paul");
            Card lOther = new Card(lModel);
            lOther.SetId(3);
            lOther.SetValue(lName, "Luc");

            List<Card> lCards = new List<Card> { lCard, lTwin, lOther };
            List<Card> lSimilars = lCard.GetSimilars(ref lCards);
            Assert.Equal(new List<Card> { lTwin }, lSimilars);
            Assert.Equal("Paul", lCard.GetTitle());
        }

        [Fact]
        public void TaskDuplicatesCompareTimesButNotKind()
        {
            Task lTask = new Task { Title = "Rdv", StartTime = new System.DateTime(2009, 7, 29, 10, 0, 0), EndTime = new System.DateTime(2009, 7, 29, 11, 0, 0), Kind = Task.TaskKind.Rdv };
            Task lOtherKind = new Task { Title = "Rdv", StartTime = lTask.StartTime, EndTime = lTask.EndTime, Kind = Task.TaskKind.Phone };
            // lLater keeps the title but shifts both times by one hour, so it must not match;
            // lOtherKind differs only in Kind and must match.
            Task lLater = new Task { Title = "Rdv", StartTime = lTask.StartTime.AddHours(1), EndTime = lTask.EndTime.AddHours(1) };
            lOtherKind.SetId(2);
            lLater.SetId(3);

            List<Task> lTasks = new List<Task> { lTask, lOtherKind, lLater };
            Assert.Equal(new List<Task> { lOtherKind }, lTask.GetSimilars(ref lTasks));
        }
    }
}
