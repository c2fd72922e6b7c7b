/*
 * Represents one labeled entry of a DefinedList, linked to it by ListId. New entries take negative
 * ids from their own static counter, which is separate from the CardModelItem counter. The static
 * IsEqual compares two entry lists by id, without regard to order.
 */
using System;
using System.Collections.Generic;

namespace Kernel
{
    public class DefinedListItem : Base
    {
        /// <summary>
        /// Lowered by one for each new entry in the process, so the ids go -1, -2 and so on.
        /// </summary>
        private static long m_MinItemId = 0;

        public long ListId;
        public string Label;

        public DefinedListItem(long iListId)
        {
            --m_MinItemId;
            SetId(m_MinItemId);
            ListId = iListId;
            // Unlike CardModelItem.Label, this label is stored without trimming.
            Label = "";
        }

        /// <summary>
        /// Two entries are equal only if the Base fields, ListId and Label all match.
        /// </summary>
        public bool IsEqual(ref DefinedListItem iDefinedListItem)
        {
            Base lBase = iDefinedListItem;
            bool lIsEqual = base.IsEqual(ref lBase);
            lIsEqual = lIsEqual && ListId == iDefinedListItem.ListId;
            lIsEqual = lIsEqual && Label == iDefinedListItem.Label;
            return lIsEqual;
        }

        /// <summary>
        /// Returns the first entry with the id, or null.
        /// </summary>
        private static DefinedListItem GetDefinedListItem(long iId, ref List<DefinedListItem> iList)
        {
            DefinedListItem lDefinedListItem = null;
            foreach (DefinedListItem lTmp in iList)
            {
                if (iId == lTmp.GetId())
                {
                    lDefinedListItem = lTmp;
                    break;
                }
            }
            return lDefinedListItem;
        }

        /// <summary>
        /// The counts must match, and each entry of iList1 must find an entry in iList2 with the
        /// same id and equal fields. Matching is one-way, so duplicate ids in iList1 can reuse one
        /// entry of iList2.
        /// </summary>
        public static bool IsEqual(
            ref List<DefinedListItem> iList1,
            ref List<DefinedListItem> iList2)
        {
            bool lIsEqual = (iList1.Count == iList2.Count);
            if (lIsEqual)
            {
                foreach (DefinedListItem lDefinedListItem1
                    in iList1)
                {
                    DefinedListItem lDefinedListItem2
                        = GetDefinedListItem(lDefinedListItem1.GetId(), ref iList2);
                    if (lDefinedListItem2 == null)
                    {
                        lIsEqual = false;
                        break;
                    }
                    else
                    {
                        if (!lDefinedListItem1.IsEqual(ref lDefinedListItem2))
                        {
                            lIsEqual = false;
                            break;
                        }
                    }
                }
            }
            return lIsEqual;
        }
    }
}
