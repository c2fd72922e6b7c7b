/*
 * Defines an action record that adds a priority, a title and a description to the id and
 * timestamps inherited from Base. It offers two comparisons: a full one that includes the Base
 * fields and a simple one that leaves them out, which subclasses chain into.
 */
using System;

namespace Kernel
{
    public class Action : Base
    {
        public enum ActionPriority
        {
            VeryHigh = 0,
            High = 1,
            Medium = 2,
            Low = 3,
        };
        public ActionPriority Priority;
        public string Title;
        public string Description;

        public Action()
        {
            Priority = ActionPriority.Medium;
            Title = "";
            Description = "";
        }

        /// <summary>
        /// Checks the Base part first (id, CreationTime, UpdateTime) through an upcast copy of the
        /// reference. It then requires Priority, Title and Description to match. This hides
        /// Base.IsEqual rather than overriding it.
        /// </summary>
        public bool IsEqual(ref Action iAction)
        {
            Base lBase = iAction;
            bool lIsEqual = base.IsEqual(ref lBase);
            lIsEqual = lIsEqual && Priority == iAction.Priority;
            lIsEqual = lIsEqual && Title == iAction.Title;
            lIsEqual = lIsEqual && Description == iAction.Description;
            return lIsEqual;
        }

        /// <summary>
        /// Compares only the content fields and ignores id and timestamps, so a saved action and an
        /// unsaved copy with the same text and priority count as equal.
        /// </summary>
        public bool IsEqualSimple(ref Action iAction)
        {
            bool lIsEqual = true;
            lIsEqual = lIsEqual && Priority == iAction.Priority;
            lIsEqual = lIsEqual && Title == iAction.Title;
            lIsEqual = lIsEqual && Description == iAction.Description;
            return lIsEqual;
        }
    }
}
