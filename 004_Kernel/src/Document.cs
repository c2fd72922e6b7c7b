/*
 * Tracks a file attached to the application by copying it into a "Documents" folder and recording
 * only its file name. DeleteFile removes the copy by rebuilding the same path. The relative folder
 * resolves against the process's current directory, so attach and delete must run with the same
 * working directory. Equality compares the Base fields and the file name, singly or over two lists
 * matched by id.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Kernel
{
    public class Document : Base
    {
        private const string m_DocumentsPath = "Documents";
        public string FileName;

        public Document()
        {
        }

        /// <summary>
        /// The Documents folder is created if missing, so the copy does not fail for lack of it.
        /// With an empty iPath, iFileName is read relative to the current directory. Paths are
        /// joined with a backslash. File.Copy without an overwrite flag throws if a file with that
        /// name is already in Documents.
        /// </summary>
        public void AttachFile(string iPath, string iFileName)
        {
            FileName = iFileName;
            if (!Directory.Exists(m_DocumentsPath))
            {
                Directory.CreateDirectory(m_DocumentsPath);
            }
            string lSource = iFileName;
            if (iPath != "")
            {
                lSource = iPath + "\\" + FileName;
            }
            string lTarget = m_DocumentsPath + "\\" + FileName;
            File.Copy(lSource, lTarget);
        }

        /// <summary>
        /// Builds the path from FileName, which AttachFile set, so FileName must be set first.
        /// </summary>
        public void DeleteFile()
        {
            string lFile = m_DocumentsPath + "\\" + FileName;
            File.Delete(lFile);
        }

        /// <summary>
        /// Two documents are equal when the Base fields and FileName match.
        /// </summary>
        public bool IsEqual(ref Document iDocument)
        {
            Base lBase = iDocument;
            bool lIsEqual = base.IsEqual(ref lBase);
            lIsEqual = lIsEqual && this.CreationTime == iDocument.CreationTime;
            lIsEqual = lIsEqual && this.FileName == iDocument.FileName;
            return lIsEqual;
        }

        /// <summary>
        /// Returns the first document with the id, or null.
        /// </summary>
        private static Document GetDocument(long iId, ref List<Document> iList)
        {
            Document lDocument = null;
            foreach (Document lTmp in iList)
            {
                if (iId == lTmp.GetId())
                {
                    lDocument = lTmp;
                    break;
                }
            }
            return lDocument;
        }

        /// <summary>
        /// Order-independent, id-based comparison: the counts must match and each document of
        /// iList1 must have an equal document with the same id in iList2.
        /// </summary>
        public static bool IsEqual(ref List<Document> iList1, ref List<Document> iList2)
        {
            bool lIsEqual = (iList1.Count == iList2.Count);
            if (lIsEqual)
            {
                foreach (Document lDocument1 in iList1)
                {
                    Document lDocument2 = GetDocument(lDocument1.GetId(), ref iList2);
                    if (lDocument2 == null)
                    {
                        lIsEqual = false;
                        break;
                    }
                    else
                    {
                        if (!lDocument1.IsEqual(ref lDocument2))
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
