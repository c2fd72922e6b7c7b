/*
 * Models a reminder that carries a time and a repeat rule, layered on the Action fields. The two
 * comparison methods extend Action's full and simple checks with AlertTime, Unit and RepeatValue.
 * GetSimilars uses the simple check to find other alerts with the same content that differ by id.
 * The repeat rule is a unit plus a count, for example Week with 2.
 */
using System;
using System.Collections.Generic;

namespace Kernel
{
    public class Alert : Action
    {
        public enum RepeatUnit
        {
            Day = 0,
            Week = 1,
            Month = 2,
            Year = 3
        };

        public DateTime AlertTime;
        public RepeatUnit Unit;
        /// <summary>
        /// Number of Unit steps between repeats; the constructor default gives Week with 2.
        /// </summary>
        public long RepeatValue;

        public Alert()
        {
            Unit = RepeatUnit.Week;
            RepeatValue = 2;
            // The parameterless DateTime constructor gives DateTime.MinValue, so a new alert has
            // no meaningful time until one is set.
            AlertTime = new DateTime();
        }

        /// <summary>
        /// Compares the Action level (which includes the Base id and timestamps) first. The alert
        /// fields are checked only when that passes.
        /// </summary>
        public bool IsEqual(ref Alert iAlert)
        {
            Action lAction = iAlert;
            bool lIsEqual = base.IsEqual(ref lAction);
            if (lIsEqual)
            {
                lIsEqual = lIsEqual && AlertTime == iAlert.AlertTime;
                lIsEqual = lIsEqual && Unit == iAlert.Unit;
                lIsEqual = lIsEqual && RepeatValue == iAlert.RepeatValue;
            }
            return lIsEqual;
        }

        /// <summary>
        /// Same field checks as IsEqual, but it starts from Action.IsEqualSimple, so id and the
        /// Base timestamps are ignored.
        /// </summary>
        public bool IsEqualSimple(ref Alert iAlert)
        {
            Action lAction = iAlert;
            bool lIsEqual = base.IsEqualSimple(ref lAction);
            if (lIsEqual)
            {
                lIsEqual = lIsEqual && AlertTime == iAlert.AlertTime;
                lIsEqual = lIsEqual && Unit == iAlert.Unit;
                lIsEqual = lIsEqual && RepeatValue == iAlert.RepeatValue;
            }
            return lIsEqual;
        }

        /// <summary>
        /// Returns a new list of the alerts in iAlerts whose content matches this one. A candidate
        /// that shares this alert's id is skipped, which also drops other alerts when both still
        /// hold the default NoId.
        /// </summary>
        public List<Alert> GetSimilars(ref List<Alert> iAlerts)
        {
            List<Alert> lAlerts = new List<Alert>();

            for (int i = 0; i < iAlerts.Count; ++i)
            {
                Alert lAlert = iAlerts[i];
                if (IsEqualSimple(ref lAlert) && GetId() != lAlert.GetId())
                {
                    lAlerts.Add(lAlert);
                }
            }

            return lAlerts;
        }
    }
}
