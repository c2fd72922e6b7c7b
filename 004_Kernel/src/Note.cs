/*
 * Represents a note with a title and a description. It provides full equality, which includes the
 * Base id and timestamps, and simple equality on the text alone. A static helper compares two note
 * lists by id, and GetSimilars finds other notes with the same text.
 */
using System;
using System.Collections.Generic;

namespace Kernel
{
    public class Note : Base
    {
        public string Title;
        public string Description;

        public Note()
        {
            Title = "";
            Description = ""; 
        }

        /// <summary>
        /// Compares the Base fields, then Title and Description.
        /// </summary>
        public bool IsEqual(ref Note iNote)
        {
            Base lBase = iNote;
            bool lIsEqual = base.IsEqual(ref lBase);
            lIsEqual = lIsEqual && Title == iNote.Title;
            lIsEqual = lIsEqual && Description == iNote.Description;
            return lIsEqual;
        }

        /// <summary>
        /// Returns the first note with the id, or null.
        /// </summary>
        private static Note GetNote(long iId, ref List<Note> iList)
        {
            Note lNote = null;
            foreach (Note lTmp in iList)
            {
                if (iId == lTmp.GetId())
                {
                    lNote = lTmp;
                    break;
                }
            }
            return lNote;
        }

        /// <summary>
        /// The counts must match, and each note of iList1 is looked up by id in iList2 and compared
        /// fully. Matching is one-way, so duplicates in iList1 can match one note twice.
        /// </summary>
        public static bool IsEqual(ref List<Note> iList1, ref List<Note> iList2)
        {
            bool lIsEqual = (iList1.Count == iList2.Count);
            if (lIsEqual)
            {
                foreach (Note lNote1 in iList1)
                {
                    Note lNote2 = GetNote(lNote1.GetId(), ref iList2);
                    if (lNote2 == null)
                    {
                        lIsEqual = false;
                        break;
                    }
                    else
                    {
                        if (!lNote1.IsEqual(ref lNote2))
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
        /// Title and Description only, so a stored note and an unsaved copy with the same text
        /// match.
        /// </summary>
        public bool IsEqualSimple(ref Note iNote)
        {
            bool lIsEqual = true;
            lIsEqual = lIsEqual && Title == iNote.Title;
            lIsEqual = lIsEqual && Description == iNote.Description;
            return lIsEqual;
        }

        /// <summary>
        /// Returns the notes with the same text, skipping any whose id equals this note's. That
        /// includes other unsaved notes when both still hold the default NoId.
        /// </summary>
        public List<Note> GetSimilars(ref List<Note> iNotes)
        {
            List<Note> lNotes = new List<Note>();

            for (int i = 0; i < iNotes.Count; ++i)
            {
                Note lNote = iNotes[i];
                if (IsEqualSimple(ref lNote) && GetId() != lNote.GetId())
                {
                    lNotes.Add(lNote);
                }
            }

            return lNotes;
        }
    }
}
