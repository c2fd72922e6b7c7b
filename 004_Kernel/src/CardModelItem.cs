/*
 * Defines one field of a card model: its label, value kind, optional linked list id, position,
 * title flag and color. Each new item takes a fresh negative id from a static counter, so items
 * created in the same process are told apart before storage assigns real ids. The static list
 * helpers compare two item lists without regard to order, matching by id for full equality or by
 * label and kind for simple equality.
 */
using System;
using System.Collections.Generic;

namespace Kernel
{
    public class CardModelItem : Base
    {
        /// <summary>
        /// Shared by all instances; each constructor call lowers it by one.
        /// </summary>
        private static long _MinItemId = 0;

        public enum Kind
        {
            String = 0,
            Number = 1,
            Check = 2,
            Date = 3,
            URL = 4,
            Email = 5,
            DefinedList = 6,
            ContactModel = 7
        };

        public long ModelId;
        private string m_Label;
        /// <summary>
        /// The setter trims surrounding whitespace; a null value is stored as null.
        /// </summary>
        public string Label
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
                if (m_Label != null)
                {
                    m_Label = m_Label.Trim();
                }
            }
        }
        public Kind KindOfItem;
        public long KindExtId;	// Id de la liste dont dérive l'item
        public long Position;
        public bool IsInTitle;
        private int m_Color = -1;
        /// <summary>
        /// Setting 0 stores -1, so the getter never returns 0; any other value is stored unchanged.
        /// </summary>
        public int Color
        {
            get
            {
                // Color = -1 : default color by software
                // Color = 0 : default color by user
                return m_Color;
            }
            set
            {
                if (value == 0)
                {
                    m_Color = -1;
                }
                else
                {
                    m_Color = value;
                }
            }
        }

        /// <summary>
        /// The counter is decremented before use, so the first item created gets id -1 and the next
        /// gets -2.
        /// </summary>
        public CardModelItem(long iModelId)
        {
            --_MinItemId;   // Gives a unique Id to this item
            SetId(_MinItemId);

            ModelId = iModelId;
            Label = "";
            KindOfItem = Kind.String;
            KindExtId = NoId;
            IsInTitle = false;
            Position = NoId;
            Color = -1;
        }

        /// <summary>
        /// Compares the Base fields and every item field, including ModelId and Position.
        /// </summary>
        public bool IsEqual(ref CardModelItem iCardModelItem)
        {
            Base lBase = iCardModelItem;
            bool lIsEqual = base.IsEqual(ref lBase);
            lIsEqual = lIsEqual && ModelId == iCardModelItem.ModelId;
            lIsEqual = lIsEqual && KindOfItem == iCardModelItem.KindOfItem;
            lIsEqual = lIsEqual && KindExtId == iCardModelItem.KindExtId;
            lIsEqual = lIsEqual && Position == iCardModelItem.Position;
            lIsEqual = lIsEqual && IsInTitle == iCardModelItem.IsInTitle;
            lIsEqual = lIsEqual && Label == iCardModelItem.Label;
            lIsEqual = lIsEqual && Color == iCardModelItem.Color;
            return lIsEqual;
        }

        /// <summary>
        /// Returns the first item with the given id, or null.
        /// </summary>
        private static CardModelItem GetCardModelItem(long iId, ref List<CardModelItem> iList)
        {
            CardModelItem lCardModelItem = null;
            foreach (CardModelItem lTmp in iList)
            {
                if (iId == lTmp.GetId())
                {
                    lCardModelItem = lTmp;
                    break;
                }
            }
            return lCardModelItem;
        }

        /// <summary>
        /// Order does not matter: each item of iList1 is looked up by id in iList2 and compared
        /// fully. Matching is one-way, so with duplicate ids in iList1 one item of iList2 can be
        /// matched more than once.
        /// </summary>
        public static bool IsEqual(ref List<CardModelItem> iList1, ref List<CardModelItem> iList2)
        {
            bool lIsEqual = (iList1.Count == iList2.Count);
            if (lIsEqual)
            {
                foreach (CardModelItem lCardModelItem1 in iList1)
                {
                    CardModelItem lCardModelItem2 = GetCardModelItem(lCardModelItem1.GetId(), ref iList2);
                    if (lCardModelItem2 == null)
                    {
                        lIsEqual = false;
                        break;
                    }
                    else
                    {
                        if (!lCardModelItem1.IsEqual(ref lCardModelItem2))
                        {
                            lIsEqual = false;
                            break;
                        }
                    }
                }
            }
            return lIsEqual;
        }

        /// <summary>
        /// Leaves out id, ModelId, Position, IsInTitle and Color, so items that differ only in
        /// layout or color count as equal.
        /// </summary>
        public bool IsEqualSimple(ref CardModelItem iCardModelItem)
        {
            bool lIsEqual = true;
            lIsEqual = lIsEqual && KindOfItem == iCardModelItem.KindOfItem;
            lIsEqual = lIsEqual && KindExtId == iCardModelItem.KindExtId;
            lIsEqual = lIsEqual && Label == iCardModelItem.Label;
            return lIsEqual;
        }

        /// <summary>
        /// Returns the first item whose label, kind and KindExtId all match, or null.
        /// </summary>
        private static CardModelItem GetCardModelItemSimple(string iLabel, Kind iKindOfItem, long iKindExtId, ref List<CardModelItem> iList)
        {
            CardModelItem lCardModelItem = null;
            foreach (CardModelItem lTmp in iList)
            {
                if (iLabel == lTmp.Label && iKindOfItem == lTmp.KindOfItem && iKindExtId == lTmp.KindExtId)
                {
                    lCardModelItem = lTmp;
                    break;
                }
            }
            return lCardModelItem;
        }

        /// <summary>
        /// Matches items of iList1 to iList2 by content instead of id, with the same equal-count
        /// requirement and one-way matching as IsEqual.
        /// </summary>
        public static bool IsEqualSimple(ref List<CardModelItem> iList1, ref List<CardModelItem> iList2)
        {
            bool lIsEqual = (iList1.Count == iList2.Count);
            if (lIsEqual)
            {
                foreach (CardModelItem lCardModelItem1 in iList1)
                {
                    CardModelItem lCardModelItem2 = GetCardModelItemSimple(lCardModelItem1.Label, lCardModelItem1.KindOfItem, lCardModelItem1.KindExtId, ref iList2);
                    if (lCardModelItem2 == null)
                    {
                        lIsEqual = false;
                        break;
                    }
                    else
                    {
                        if (!lCardModelItem1.IsEqualSimple(ref lCardModelItem2))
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
