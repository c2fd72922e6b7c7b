/*
 * Serves as the common root of the kernel records, giving each one a numeric id plus creation and
 * update times stored at whole-second precision. The constructor stamps both times with the
 * current local time. Every subclass builds its full IsEqual on IsEqual here.
 */
using System;

namespace Kernel
{
    [Serializable]
    public class Base
    {
        /// <summary>
        /// Id value held by a record until SetId is called.
        /// </summary>
        public const long NoId = -1;

        private long m_Id;

        public System.DateTime CreationTime
        {
            get { return m_CreationTime; }
            // Rebuilds the value from year through second, so milliseconds and smaller ticks are
            // dropped; 10:15:30.750 is stored as 10:15:30. The DateTime Kind is not carried over.
            set
            {
                m_CreationTime = System.DateTime.MinValue;
                System.DateTime lDT = value;
                m_CreationTime = new System.DateTime(
                    lDT.Year, lDT.Month, lDT.Day, lDT.Hour, lDT.Minute, lDT.Second);
            }
        }
        private System.DateTime m_CreationTime;

        public System.DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            // Truncates to whole seconds the same way as CreationTime.
            set
            {
                m_UpdateTime = System.DateTime.MinValue;
                System.DateTime lDT = value;
                m_UpdateTime = new System.DateTime(
                    lDT.Year, lDT.Month, lDT.Day, lDT.Hour, lDT.Minute, lDT.Second);
            }
        }
        private System.DateTime m_UpdateTime;

        public enum LinkStatus
        {
            Undefined = 0,
            Actor = 1,
            Guest = 2
        };

        /// <summary>
        /// Both times read DateTime.Now separately, but they are truncated to the second, so they
        /// usually come out equal.
        /// </summary>
        public Base()
        {
            m_Id = NoId;
            this.CreationTime = System.DateTime.Now;
            this.UpdateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Virtual so that containers such as CardModel and DefinedList can push the new id into
        /// their child items.
        /// </summary>
        public virtual void SetId(long iId)
        {
            m_Id = iId;
        }
        public long GetId()
        {
            return m_Id;
        }

        /// <summary>
        /// DateTime equality compares ticks, so the second-level truncation in the setters decides
        /// which times count as equal.
        /// </summary>
        public bool IsEqual(ref Base iBase)
        {
            bool lIsEqual = GetId() == iBase.GetId();
            lIsEqual = lIsEqual && CreationTime == iBase.CreationTime;
            lIsEqual = lIsEqual && UpdateTime == iBase.UpdateTime;
            return lIsEqual;
        }
    }
}
