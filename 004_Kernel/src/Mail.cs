/*
 * Represents an email-like action that adds a send time, a status, a sender, a subject field named
 * Object and a body. Full equality extends Action's check, and a static helper compares two mail
 * lists by id.
 */
using System;
using System.Collections.Generic;

namespace Kernel
{
    public class Mail : Action
    {
        public enum MailStatus
        {
            Undefined = 0,
            Draft = 1,
            Send = 2,
        };

        public System.DateTime SendTime;
        public MailStatus Status;
        public string Sender;
        public string Object;
        public string Body;

        /// <summary>
        /// The string fields start as null and SendTime starts as DateTime.MinValue.
        /// </summary>
        public Mail()
        {
            Status = MailStatus.Undefined;
        }

        /// <summary>
        /// The mail fields are compared only when the Action and Base fields already match; string
        /// comparison treats two nulls as equal.
        /// </summary>
        public bool IsEqual(ref Mail iMail)
        {
            Action lAction = iMail;
            bool lIsEqual = base.IsEqual(ref lAction);
            if (lIsEqual)
            {
                lIsEqual = lIsEqual && SendTime == iMail.SendTime;
                lIsEqual = lIsEqual && Status == iMail.Status;
                lIsEqual = lIsEqual && Sender == iMail.Sender;
                lIsEqual = lIsEqual && Object == iMail.Object;
                lIsEqual = lIsEqual && Body == iMail.Body;
            }
            return lIsEqual;
        }

        /// <summary>
        /// Returns the first mail with the id, or null.
        /// </summary>
        private static Mail GetMail(long iId, ref List<Mail> iList)
        {
            Mail lMail = null;
            foreach (Mail lTmp in iList)
            {
                if (iId == lTmp.GetId())
                {
                    lMail = lTmp;
                    break;
                }
            }
            return lMail;
        }

        /// <summary>
        /// The counts must match, and each mail of iList1 must find an equal mail with the same id
        /// in iList2. Matching is one-way, so duplicate ids in iList1 can match the same mail of
        /// iList2 twice.
        /// </summary>
        public static bool IsEqual(ref List<Mail> iList1, ref List<Mail> iList2)
        {
            bool lIsEqual = (iList1.Count == iList2.Count);
            if (lIsEqual)
            {
                foreach (Mail lMail1 in iList1)
                {
                    Mail lMail2 = GetMail(lMail1.GetId(), ref iList2);
                    if (lMail2 == null)
                    {
                        lIsEqual = false;
                        break;
                    }
                    else
                    {
                        if (!lMail1.IsEqual(ref lMail2))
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
