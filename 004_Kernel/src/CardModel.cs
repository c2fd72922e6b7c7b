/*
 * Describes the layout of a card as an ordered list of CardModelItem fields, each with a label,
 * kind, position, title flag and color. Items are added through overloads that fill in defaults,
 * and are then looked up, updated or removed by item id. SetId pushes the model id into every
 * item. GetTitle builds a card's title from the values of its title items. Full equality matches
 * items by id, while simple equality matches them by label and kind.
 */
using System.Collections.Generic;
using System.Collections;

namespace Kernel
{
    public class CardModel : Base
    {
        public string Name;

        /// <summary>
        /// Items are kept in insertion order, and GetTitle follows this order rather than Position.
        /// </summary>
        private List<CardModelItem> m_Items;

        public CardModel(string iName)
        {
            Name = iName;
            m_Items = new List<CardModelItem>();
        }

        /// <summary>
        /// Items created before the model got its id were stamped with the old id, and this loop
        /// keeps their ModelId in step.
        /// </summary>
        public override void SetId(long iModelId)
        {
            base.SetId(iModelId);
            for (int i = 0; i < m_Items.Count; ++i)
            {
                m_Items[i].ModelId = iModelId;
            }
        }

        /// <summary>
        /// A color of -1 means the software default, following the Color property in CardModelItem.
        /// </summary>
        public void AddItem(string iLabel)
        {
            AddItem(iLabel, false, -1);
        }

        public void AddItem(string iLabel, int iColor)
        {
            AddItem(iLabel, false, iColor);
        }

        public void AddItem(string iLabel, bool iInTitle)
        {
            AddItem(iLabel, iInTitle, -1);
        }

        public void AddItem(string iLabel, bool iInTitle, int iColor)
        {
            // The item takes the model's current id, which is NoId until SetId is called. Position
            // is 1-based: the third item added gets 3.
            CardModelItem lCardModelItem = new CardModelItem(GetId());
            lCardModelItem.Label = iLabel;
            lCardModelItem.IsInTitle = iInTitle;
            lCardModelItem.Position = m_Items.Count + 1;
            lCardModelItem.Color = iColor;
            m_Items.Add(lCardModelItem);
        }

        /// <summary>
        /// Adds the given instance as is, so its ModelId and Position are not adjusted to this
        /// model.
        /// </summary>
        public void AddItem(CardModelItem iItem)
        {
            m_Items.Add(iItem);
        }

        /// <summary>
        /// Returns the id of the first item with that label, or NoId if none. Labels are stored
        /// trimmed, so an argument such as " Name" will not match "Name".
        /// </summary>
        public long GetItemId(string iLabel)
        {
            foreach (CardModelItem lCardModelItem in m_Items)
            {
                if (lCardModelItem.Label == iLabel)
                {
                    return lCardModelItem.GetId();
                }
            }
            return NoId;
        }

        /// <summary>
        /// Empties the list and then adds the same item instances from iItems, so the two lists
        /// then share those objects.
        /// </summary>
        public void SetItems(ref List<CardModelItem> iItems)
        {
            m_Items.Clear();
            foreach (CardModelItem lCardModelItem in iItems)
            {
                AddItem(lCardModelItem);
            }
        }

        public void UpdateItem(long iItemId, string iLabel, CardModelItem.Kind iKind, long iKindExtId, long iPosition, bool iInTitle)
        {
            int i;
            // Scans until the id is found; when no item has that id, the index runs past the end
            // and the List indexer throws ArgumentOutOfRangeException.
            for (i = 0; m_Items[i].GetId() != iItemId; ++i) ;

            m_Items[i].Label = iLabel;
            m_Items[i].KindOfItem = iKind;
            m_Items[i].KindExtId = iKindExtId;
            m_Items[i].Position = iPosition;
            m_Items[i].IsInTitle = iInTitle;
        }

        public void RemoveItem(long iItemId)
        {
            int i;
            // Same scan as UpdateItem, with the same exception when the id is absent.
            for (i = 0; m_Items[i].GetId() != iItemId; ++i);
            m_Items.RemoveAt(i);
        }

        public List<CardModelItem> GetItems()
        {
            return m_Items;
        }

        /// <summary>
        /// Joins the values of the title items with single spaces. For example, title items First
        /// and Last with values "Ann" and "Lee" give "Ann Lee". A missing value casts to null and
        /// concatenates as nothing, so the space still appears.
        /// </summary>
        public string GetTitle(ref Hashtable iValues)
        {
            string lTitle = "";
            List<long> lIds = new List<long>();

            for (int i = 0; i < m_Items.Count; ++i)
            {
                if (m_Items[i].IsInTitle)
                {
                    lIds.Add(m_Items[i].GetId());
                }
            }

            for (int i = 0; i < lIds.Count; ++i)
            {
                long lId = lIds[i];
                lTitle += (string)iValues[lId];
                if (i < lIds.Count - 1)
                {
                    lTitle += " ";
                }
            }

            return lTitle;
        }

        /// <summary>
        /// Requires the Base fields and the name to match, then requires the item lists to match by
        /// id with all item fields equal.
        /// </summary>
        public bool IsEqual(ref CardModel iCardModel)
        {
            Base lBase = iCardModel;
            bool lIsEqual = base.IsEqual(ref lBase);
            lIsEqual = lIsEqual && Name == iCardModel.Name;
            if (lIsEqual)
            {
                lIsEqual = CardModelItem.IsEqual(ref m_Items, ref iCardModel.m_Items);
            }
            return lIsEqual;
        }

        /// <summary>
        /// Ignores ids and timestamps, and matches items by label, kind and KindExtId.
        /// </summary>
        public bool IsEqualSimple(ref CardModel iCardModel)
        {
            bool lIsEqual = Name == iCardModel.Name;
            if (lIsEqual)
            {
                lIsEqual = CardModelItem.IsEqualSimple(ref m_Items, ref iCardModel.m_Items);
            }
            return lIsEqual;
        }

        /// <summary>
        /// Finds models with the same name and field set but another id.
        /// </summary>
        public List<CardModel> GetSimilars(ref List<CardModel> iCardModels)
        {
            List<CardModel> lCardModels = new List<CardModel>();

            for (int i = 0; i < iCardModels.Count; ++i)
            {
                CardModel lCardModel = iCardModels[i];
                if (IsEqualSimple(ref lCardModel) && GetId() != lCardModel.GetId())
                {
                    lCardModels.Add(lCardModel);
                }
            }

            return lCardModels;
        }
    }
}
