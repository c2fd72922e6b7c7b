/*
 * Holds one filled-in instance of a CardModel, storing a string value per model item id in a
 * Hashtable. The constructor seeds an empty string for each item the model has at that moment.
 * Values are read and written by item id, and the title is built by the model from this table.
 * Equality walks the model's items and compares the values on both cards.
 */
using System.Collections.Generic;
using System.Collections;

namespace Kernel
{
    public class Card : Base
    {
        /// <summary>
        /// The model is shared by reference, so item changes made on it are visible through this
        /// card.
        /// </summary>
        private CardModel m_Model;
        /// <summary>
        /// Keys are boxed long item ids and values are strings; an id not present reads as null.
        /// </summary>
        private Hashtable m_ValuesHT;
        public string Description;

        /// <summary>
        /// Items added to the model after construction get no entry here, so GetValue returns null
        /// for them until SetValue adds one.
        /// </summary>
        public Card(CardModel iModel)
        {
            m_Model = iModel;
            m_ValuesHT = new Hashtable();
            Description = "";

            CardModelItem lItem;
            List<CardModelItem> lItems = iModel.GetItems();
            for (int i = 0; i < lItems.Count; ++i)
            {
                lItem = lItems[i];
                AddItem(lItem.GetId());
            }
        }

        private void AddItem(long iItemId)
        {
            // Hashtable.Add throws ArgumentException on a duplicate key, so a model holding two
            // items with the same id makes the constructor fail.
            m_ValuesHT.Add(iItemId, "");
        }

        public CardModel GetModel()
        {
            return m_Model;
        }

        public string GetTitle()
        {
            // Delegates to the model, which joins the values of its title items.
            return m_Model.GetTitle(ref m_ValuesHT);
        }

        public string GetValue(long iItemId)
        {
            return (string) m_ValuesHT[iItemId];
        }

        /// <summary>
        /// The indexer setter adds the key when it is missing and replaces the value otherwise.
        /// </summary>
        public void SetValue(long iItemId, string iValue)
        {
            m_ValuesHT[iItemId] = iValue;
        }

        public Hashtable GetValuesHashtable()
        {
            // Returns the live table, so edits made through it change this card.
            return m_ValuesHT;
        }

        /// <summary>
        /// Compares the Base fields, the model id and the description, then each value keyed by
        /// this card's model items. Items present only in the other card's model are not looked at.
        /// </summary>
        public bool IsEqual(ref Card iCard)
        {
            Base lBase = iCard;
            bool lIsEqual = base.IsEqual(ref lBase);
            lIsEqual = lIsEqual && m_Model.GetId() == iCard.GetModel().GetId();
            lIsEqual = lIsEqual && Description == iCard.Description;
            List<CardModelItem> lItems = m_Model.GetItems();
            foreach (CardModelItem lItem in lItems)
            {
                if (GetValue(lItem.GetId()) != iCard.GetValue(lItem.GetId()))
                {
                    lIsEqual = false;
                    break;
                }
            }
            return lIsEqual;
        }

        /// <summary>
        /// Same as IsEqual without the Base id and timestamps.
        /// </summary>
        public bool IsEqualSimple(ref Card iCard)
        {
            bool lIsEqual = true;
            lIsEqual = lIsEqual && m_Model.GetId() == iCard.GetModel().GetId();
            lIsEqual = lIsEqual && Description == iCard.Description;
            List<CardModelItem> lItems = m_Model.GetItems();
            foreach (CardModelItem lItem in lItems)
            {
                if (GetValue(lItem.GetId()) != iCard.GetValue(lItem.GetId()))
                {
                    lIsEqual = false;
                    break;
                }
            }
            return lIsEqual;
        }

        /// <summary>
        /// Collects content-equal cards whose id differs from this card's id.
        /// </summary>
        public List<Card> GetSimilars(ref List<Card> iCards)
        {
            List<Card> lCards = new List<Card>();

            for (int i = 0; i < iCards.Count; ++i)
            {
                Card lCard = iCards[i];
                if (IsEqualSimple(ref lCard) && GetId() != lCard.GetId())
                {
                    lCards.Add(lCard);
                }
            }

            return lCards;
        }
    }
}
