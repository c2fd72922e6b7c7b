/*
 * Stores a named list of string items, such as a user list or a set of task types, told apart by
 * Kind. Items are added with generated or explicit ids and then updated or removed by id. SetId
 * keeps each item's ListId equal to the list id. Equality compares the Base fields, kind and name,
 * then the items by id.
 */
using System.Collections.Generic;

namespace Kernel
{
    public class DefinedList : Base
    {
        public enum Kind
        {
            Undefined = -1,
            User = 0,
            TaskType = 1
        };

        public Kind KindOfList;
        public string Name;

        private List<DefinedListItem> m_Items;

        /// <summary>
        /// Name stays null with this constructor.
        /// </summary>
        public DefinedList()
        {
            KindOfList = Kind.User;
            m_Items = new List<DefinedListItem>();
        }

        public DefinedList(string iName)
        {
            Name = iName;
            KindOfList = Kind.User;
            m_Items = new List<DefinedListItem>();
        }

        /// <summary>
        /// Keeps ListId in step for items added before the list received its id.
        /// </summary>
        public override void SetId(long iId)
        {
            base.SetId(iId);
            for (int i = 0; i < m_Items.Count; ++i)
            {
                m_Items[i].ListId = iId;
            }
        }

        /// <summary>
        /// The new item gets a negative id generated by DefinedListItem and takes the list's
        /// current id as ListId.
        /// </summary>
        public void AddItem(string iLabel)
        {
            DefinedListItem lDefinedListItem = new DefinedListItem(GetId());
            lDefinedListItem.Label = iLabel;
            m_Items.Add(lDefinedListItem);
        }

        /// <summary>
        /// Replaces the generated id with iItemId; the static counter has already moved on.
        /// </summary>
        public void AddItem(string iLabel, long iItemId)
        {
            DefinedListItem lDefinedListItem = new DefinedListItem(GetId());
            lDefinedListItem.Label = iLabel;
            lDefinedListItem.SetId(iItemId);
            m_Items.Add(lDefinedListItem);
        }

        public void AddItem(DefinedListItem iItem)
        {
            m_Items.Add(iItem);
        }

        /// <summary>
        /// Scans until the id is found. An absent id runs the index past the end and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void UpdateItem(long iItemId, string iLabel)
        {
            int i;
            for (i = 0; m_Items[i].GetId() != iItemId; ++i);
            m_Items[i].Label = iLabel;
        }

        public void RemoveItem(long iItemId)
        {
            int i;
            // Same scan and same exception on an absent id as UpdateItem.
            for (i = 0; m_Items[i].GetId() != iItemId; ++i) ;
            m_Items.RemoveAt(i);
        }

        public List<DefinedListItem> GetItems()
        {
            return m_Items;
        }

        /// <summary>
        /// Item lists are compared without regard to order, through DefinedListItem.IsEqual.
        /// </summary>
        public bool IsEqual(ref DefinedList iDefinedList)
        {
            Base lBase = iDefinedList;
            bool lIsEqual = base.IsEqual(ref lBase);
            lIsEqual = lIsEqual && KindOfList == iDefinedList.KindOfList;
            lIsEqual = lIsEqual && Name == iDefinedList.Name;
            if (lIsEqual)
            {
                lIsEqual = DefinedListItem.IsEqual(ref m_Items, ref iDefinedList.m_Items);
            }
            return lIsEqual;
        }
    }
}
