/*
 * Stores the application's records in one SQLite file, building each statement as text and running
 * it through the _SQLite wrapper. Most record kinds share one cycle. An AddOrUpdate method inserts
 * when the id is negative, taking the table's max id plus one, or when import mode is on, and
 * updates otherwise. A private reader method rebuilds the object from columns read by position,
 * and Remove methods delete. Relations live in a single Link table keyed by kind strings and ids
 * and are read in both directions; removing a card or project walks those links to delete records
 * joined to it by exactly one link row. Search methods turn words into LIKE clauses with vowel
 * wildcards, then score the hits in memory. The import-mode flag is the shared state: while it is
 * on, every save keeps the caller's ids and timestamps.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data.SQLite;
using Data;
using Common;
using Kernel;
using Localization;

namespace Data
{
    public class DataManager
    {
        #region Constants
        /// <summary>
        /// BuildDefaultParams writes this as the DataVersion parameter each time it runs, so a
        /// purge or reset stamps the base with this value again.
        /// </summary>
        private const string CurrentDataVersion = "1.0";

        /// <summary>
        /// These are the Name keys of the Param table. RemoveAllParams spells GUID, Mail and Serial
        /// out as literals, so renaming any of these three constants means changing that query to
        /// match.
        /// </summary>
        public const string ParamGUID = "GUID";
        public const string ParamMail = "Mail";
        public const string ParamSerial = "Serial";
        public const string ParamCheckNewVersion = "CheckNewVersion";
        public const string ParamDataVersion = "DataVersion";

        /// <summary>
        /// BuildDefaultParams sets these five as signed integer text. GetParamValue with a long
        /// output reads them back, and it gives 0 when a value is missing or does not parse.
        /// </summary>
        public const string ParamTaskColorUndefined = "TaskColorUndefined";
        public const string ParamTaskColorRdv = "TaskColorRdv";
        public const string ParamTaskColorMeeting = "TaskColorMeeting";
        public const string ParamTaskColorPhone = "TaskColorPhone";
        public const string ParamTaskColorMail = "TaskColorMail";

        /// <summary>
        /// BuildDefaultParams stores these as whole numbers through the long overload of
        /// SetParamValue, which writes them as text.
        /// </summary>
        public const string ParamTaskMinHour = "TaskMinHour";
        public const string ParamTaskMaxHour = "TaskMaxHour";

        /// <summary>
        /// Link keys are written into the SourceKind and TargetKind columns of the Link table.
        /// Alert, Card, Note, Project and Task also serve as table names in the search queries, and
        /// GetNoLinks repeats Alert, Note and Task as literals. These strings must therefore keep
        /// matching both the table names and those literals.
        /// </summary>
        public const string LinkKeyAlert = "Alert";
        public const string LinkKeyCard = "Card";
        public const string LinkKeyDocument = "Document";
        public const string LinkKeyMail = "Mail";
        public const string LinkKeyNote = "Note";
        public const string LinkKeyProject = "Project";
        public const string LinkKeyTask = "Task";
        #endregion

        #region Members
        /// <summary>
        /// The path is relative, so File.Exists and the wrapper both resolve it against the
        /// process's current directory.
        /// </summary>
        private string _DBFilename = "fenvavo.db";
        /// <summary>
        /// Every statement in this class goes through this one wrapper, and so do the transaction
        /// calls below.
        /// </summary>
        private SQLite _SQLite;
        /// <summary>
        /// Shared by every AddOrUpdate method. When it is true, creation and update times are taken
        /// from the object as given, and the record row is always inserted with the object's own id
        /// instead of being updated.
        /// </summary>
        private bool ImportMode;
        #endregion

        #region Misc
        /// <summary>
        /// Escapes text for a single-quoted SQL literal by doubling each quote, so l'Exemple
        /// becomes l''Exemple. A null gives an empty string, so a null title is stored as ''.
        /// </summary>
        private string CheckText(string iText)
        {
            if (iText != null)
            {
                return iText.Replace("'", "''");
            }
            return "";
        }

        /// <summary>
        /// Reads the first column of the first row as a number; no row or a NULL value gives 0. The
        /// GetMax*Id helpers rely on this: max() over an empty table is NULL, so the first new id
        /// is 0 + 1 = 1.
        /// </summary>
        private long GetLong(string iSQL)
        {
            long result = 0;
            SQLiteDataReader Reader = _SQLite.ExecuteSQLSelect(iSQL);
            if (Reader.HasRows && Reader.Read() && !Reader.IsDBNull(0))
            {
                result = Reader.GetInt32(0);
            }
            return result;
        }

        /// <summary>
        /// Returns true when the query yields a row whose first column is non-zero. The Exists
        /// methods select *, so that column is the row id. Ids handed out here start at 1, so a
        /// found row reads as true.
        /// </summary>
        private bool Exists(string iSQL)
        {
            bool result = false;
            SQLiteDataReader Reader = _SQLite.ExecuteSQLSelect(iSQL);
            if (Reader.HasRows && Reader.Read() && !Reader.IsDBNull(0))
            {
                result = (Reader.GetInt32(0) != 0);
            }
            return result;
        }
        #endregion

        #region DataManager

        /// <summary>
        /// The file test must run before the wrapper is built, so that it sees the disk as it was
        /// before opening. Only a file that was absent receives the default card models, task-type
        /// list, parameters and demo data through BuildDefaultValues(true).
        /// </summary>
        public DataManager()
        {
            bool DBExists = File.Exists(_DBFilename);

            _SQLite = new SQLite(_DBFilename);

            if (!DBExists)
            {
                BuildDefaultValues(true);
            }
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Import mode stays on until StopImportMode is called. Every AddOrUpdate made in between
        /// keeps the ids and timestamps already on the objects.
        /// </summary>
        public void StartImportMode()
        {
            ImportMode = true;
        }

        public void StopImportMode()
        {
            ImportMode = false;
        }

        public bool GetImportMode()
        {
            return ImportMode;
        }

        private bool CheckValidity()
        {
            return true;
        }

        /// <summary>
        /// These three only forward to the wrapper. No method here opens a transaction itself, so
        /// grouping a multi-statement change such as RemoveCard into one transaction is left to the
        /// caller.
        /// </summary>
        public void StartTransaction()
        {
            _SQLite.StartTransaction();
        }

        public void CommitTransaction()
        {
            _SQLite.CommitTransaction();
        }

        public void RollbackTransaction()
        {
            _SQLite.RollbackTransaction();
        }

        #endregion

        #region Kernel links
        /// <summary>
        /// One row of the Link table. The fields follow the table's column order, which GetAllLinks
        /// reads by position and AddLink writes by position.
        /// </summary>
        public struct Link
        {
            public string SourceKind;
            public long SourceId;
            public string TargetKind;
            public long TargetId;
            public long Status;
        }
        /// <summary>
        /// Every typed AddLink overload stores the given object as the target and the named kind
        /// and id as the source, with status -1. The target must already have its id, so save it
        /// with its AddOrUpdate method first.
        /// </summary>
        public void AddLink(string iSourceKind, long iSourceId, ref Alert iAlert)
        {
            String TargetKind = LinkKeyAlert;
            AddLink(iSourceKind, iSourceId, TargetKind, iAlert.GetId(), -1);
        }
        /// <summary>
        /// Every typed GetLinks overload works the same way. It clears the output list and collects
        /// the other end of every link of that kind, in either direction. It then drops ids whose
        /// record no longer exists, so a stale link row adds nothing instead of adding a null
        /// entry.
        /// </summary>
        public void GetLinks(string iSourceKind, long iSourceId, ref List<Alert> oAlerts)
        {
            oAlerts.Clear();
            List<Link> Links = GetLinks(iSourceKind, iSourceId, LinkKeyAlert);
            Alert CurrentAlert;
            foreach (Link CurrentLink in Links)
            {
                CurrentAlert = GetAlert(CurrentLink.TargetId);
                if (CurrentAlert != null)
                {
                    oAlerts.Add(CurrentAlert);
                }
            }
        }

        public void AddLink(string iSourceKind, long iSourceId, ref Card iCard)
        {
            String TargetKind = LinkKeyCard;
            AddLink(iSourceKind, iSourceId, TargetKind, iCard.GetId(), -1);
        }
        public void GetLinks(string iSourceKind, long iSourceId, ref List<Card> oCard)
        {
            oCard.Clear();
            List<Link> Links = GetLinks(iSourceKind, iSourceId, LinkKeyCard);
            Card CurrentCard;
            foreach (Link CurrentLink in Links)
            {
                CurrentCard = GetCard(CurrentLink.TargetId);
                if (CurrentCard != null)
                {
                    oCard.Add(CurrentCard);
                }
            }
        }

        /// <summary>
        /// Adds one link per document, each with the given source and status -1; an empty list
        /// writes nothing.
        /// </summary>
        private void AddLink(string iSourceKind, long iSourceId, ref List<Document> iDocuments)
        {
            if (iDocuments.Count > 0)
            {
                String TargetKind = LinkKeyDocument;
                foreach (Document CurrentDocument in iDocuments)
                {
                    AddLink(iSourceKind, iSourceId, TargetKind, CurrentDocument.GetId(), -1);
                }
            }
        }
        private void GetLinks(string iSourceKind, long iSourceId, ref List<Document> oDocuments)
        {
            oDocuments.Clear();
            List<Link> Links = GetLinks(iSourceKind, iSourceId, LinkKeyDocument);
            Document CurrentDocument;
            foreach (Link CurrentLink in Links)
            {
                CurrentDocument = GetDocument(CurrentLink.TargetId);
                if (CurrentDocument != null)
                {
                    oDocuments.Add(CurrentDocument);
                }
            }
        }

        /// <summary>
        /// Adds one link per mail in the same way as the document overload above.
        /// </summary>
        private void AddLink(string iSourceKind, long iSourceId, ref List<Mail> iMails)
        {
            if (iMails.Count > 0)
            {
                String TargetKind = LinkKeyMail;
                foreach (Mail CurrentMail in iMails)
                {
                    AddLink(iSourceKind, iSourceId, TargetKind, CurrentMail.GetId(), -1);
                }
            }
        }
        private void GetLinks(string iSourceKind, long iSourceId, ref List<Mail> oMails)
        {
            oMails.Clear();
            List<Link> Links = GetLinks(iSourceKind, iSourceId, LinkKeyMail);
            Mail CurrentMail;
            foreach (Link CurrentLink in Links)
            {
                CurrentMail = GetMail(CurrentLink.TargetId);
                if (CurrentMail != null)
                {
                    oMails.Add(CurrentMail);
                }
            }
        }

        public void AddLink(string iSourceKind, long iSourceId, ref Note iNote)
        {
            String TargetKind = LinkKeyNote;
            AddLink(iSourceKind, iSourceId, TargetKind, iNote.GetId(), -1);
        }
        public void GetLinks(string iSourceKind, long iSourceId, ref List<Note> oNotes)
        {
            oNotes.Clear();
            List<Link> Links = GetLinks(iSourceKind, iSourceId, LinkKeyNote);
            Note CurrentNote;
            foreach (Link CurrentLink in Links)
            {
                CurrentNote = GetNote(CurrentLink.TargetId);
                if (CurrentNote != null)
                {
                    oNotes.Add(CurrentNote);
                }
            }
        }

        public void AddLink(string iSourceKind, long iSourceId, ref Project iProject)
        {
            String TargetKind = LinkKeyProject;
            AddLink(iSourceKind, iSourceId, TargetKind, iProject.GetId(), -1);
        }
        public void GetLinks(string iSourceKind, long iSourceId, ref List<Project> oProjects)
        {
            oProjects.Clear();
            List<Link> Links = GetLinks(iSourceKind, iSourceId, LinkKeyProject);
            Project CurrentProject;
            foreach (Link CurrentLink in Links)
            {
                CurrentProject = GetProject(CurrentLink.TargetId);
                if (CurrentProject != null)
                {
                    oProjects.Add(CurrentProject);
                }
            }
        }

        public void AddLink(string iSourceKind, long iSourceId, ref Kernel.Task iTask)
        {
            String TargetKind = LinkKeyTask;
            AddLink(iSourceKind, iSourceId, TargetKind, iTask.GetId(), -1);
        }
        public void GetLinks(string iSourceKind, long iSourceId, ref List<Kernel.Task> oTasks)
        {
            oTasks.Clear();
            List<Link> Links = GetLinks(iSourceKind, iSourceId, LinkKeyTask);
            Kernel.Task CurrentTask;
            foreach (Link CurrentLink in Links)
            {
                CurrentTask = GetTask(CurrentLink.TargetId);
                if (CurrentTask != null)
                {
                    oTasks.Add(CurrentTask);
                }
            }
        }

        /// <summary>
        /// Lists alerts that appear at neither end of any link carrying the Alert kind, that is,
        /// alerts attached to nothing. Each id found is loaded again through GetAlert, which costs
        /// one query per row.
        /// </summary>
        public void GetNoLinks(ref List<Alert> oAlerts)
        {
            oAlerts.Clear();

            string SQL = "SELECT AlertId FROM alert WHERE ";
            SQL += " AlertId NOT IN (SELECT SourceId FROM link WHERE SourceKind='Alert') ";
            SQL += " AND AlertId NOT IN (SELECT TargetId FROM link WHERE TargetKind='Alert')";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Alert CurrentAlert = GetAlert(Results.GetInt64(0));
                    if (CurrentAlert != null)
                    {
                        oAlerts.Add(CurrentAlert);
                    }
                }
            }
        }
        /// <summary>
        /// Lists notes that appear at neither end of any Note link; the approach is the same as for
        /// alerts above.
        /// </summary>
        public void GetNoLinks(ref List<Note> oNotes)
        {
            oNotes.Clear();

            string SQL = "SELECT NoteId FROM note WHERE ";
            SQL += " NoteId NOT IN (SELECT SourceId FROM link WHERE SourceKind='Note') ";
            SQL += " AND NoteId NOT IN (SELECT TargetId FROM link WHERE TargetKind='Note')";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Note CurrentNote = GetNote(Results.GetInt64(0));
                    if (CurrentNote != null)
                    {
                        oNotes.Add(CurrentNote);
                    }
                }
            }
        }
        /// <summary>
        /// Lists tasks that appear at neither end of any Task link; the approach is the same as for
        /// alerts above.
        /// </summary>
        public void GetNoLinks(ref List<Kernel.Task> oTasks)
        {
            oTasks.Clear();

            string SQL = "SELECT TaskId FROM task WHERE ";
            SQL += " TaskId NOT IN (SELECT SourceId FROM link WHERE SourceKind='Task') ";
            SQL += " AND TaskId NOT IN (SELECT TargetId FROM link WHERE TargetKind='Task')";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Kernel.Task CurrentTask = GetTask(Results.GetInt64(0));
                    if (CurrentTask != null)
                    {
                        oTasks.Add(CurrentTask);
                    }
                }
            }
        }

        /// <summary>
        /// Counts rows in one direction only: the first pair must be the source and the second the
        /// target. GetLinksCount checks both directions, so a link stored as Note to Card is found
        /// there but not here when asked as Card to Note.
        /// </summary>
        public bool ExistsLink(
            string iSourceKind, long iSourceId,
            string iTargetKind, long iTargetId)
        {
            string SQL = "SELECT count(*) FROM Link ";
            SQL += "WHERE TargetKind='" +
                iTargetKind + "' AND TargetId='" + iTargetId +
                "' AND SourceKind='" + iSourceKind + "' AND SourceId='" + iSourceId + "'";
            long Value = _SQLite.ExecuteSQLNumber(SQL);
            return Value > 0;
        }
        private void AddLink(string iSourceKind, long iSourceId, string iTargetKind, long iTargetId)
        {
            AddLink(iSourceKind, iSourceId, iTargetKind, iTargetId, -1);
        }
        /// <summary>
        /// Values are positional, in the Link table's column order: SourceKind, SourceId,
        /// TargetKind, TargetId, Status. No existence check is made here, so ExistsLink can be
        /// called first when a pair should be linked once.
        /// </summary>
        public void AddLink(string iSourceKind, long iSourceId, string iTargetKind, long iTargetId, long iStatus)
        {
            string SQL = "INSERT INTO Link VALUES(";
            SQL += "'" + iSourceKind + "',";
            SQL += "'" + iSourceId + "',";
            SQL += "'" + iTargetKind + "',";
            SQL += "'" + iTargetId + "',";
            SQL += "'" + iStatus + "'";
            SQL += ") ;";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Gathers links of iTargetKind that touch the given object from both directions, and
        /// normalizes them so the asked object is always the source. For example, take rows
        /// (Card,5,Note,3) and (Note,8,Card,5) and ask for Card 5 and Note. The first query yields
        /// target 3 and the second yields 8, and both come back as links from Card 5 to a Note.
        /// </summary>
        private List<Link> GetLinks(string iSourceKind, long iSourceId, string iTargetKind)
        {
            List<Link> List = new List<Link>();
            String SQL = "SELECT TargetId, Status FROM Link WHERE ";
            SQL += " TargetKind='" + iTargetKind + "' AND SourceKind='" +
                iSourceKind + "' AND SourceId='" + iSourceId + "' ";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Link Row = new Link();
                    Row.SourceKind = iSourceKind;
                    Row.SourceId = iSourceId;
                    Row.TargetKind = iTargetKind;
                    Row.TargetId = Results.GetInt64(0);
                    Row.Status = Results.GetInt64(1);
                    List.Add(Row);
                }
            }
            // In the reverse direction the asked object is stored as the target. SourceId is
            // therefore the other end, and it is put into the result's TargetId.
            SQL = "SELECT SourceId, Status FROM Link WHERE ";
            SQL += " SourceKind='" + iTargetKind + "' AND TargetKind='" +
                iSourceKind + "' AND TargetId='" + iSourceId + "' ";
            Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Link Row = new Link();
                    Row.SourceKind = iSourceKind;
                    Row.SourceId = iSourceId;
                    Row.TargetKind = iTargetKind;
                    Row.TargetId = Results.GetInt64(0);
                    Row.Status = Results.GetInt64(1);
                    List.Add(Row);
                }
            }
            return List;
        }
        /// <summary>
        /// Columns are read by position. This fixes the table order that the positional insert in
        /// AddLink depends on.
        /// </summary>
        public List<Link> GetAllLinks()
        {
            List<Link> List = new List<Link>();
            String SQL = "SELECT * FROM Link ";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Link Row;
                    Row.SourceKind = Results.GetString(0);
                    Row.SourceId = Results.GetInt64(1);
                    Row.TargetKind = Results.GetString(2);
                    Row.TargetId = Results.GetInt64(3);
                    Row.Status = Results.GetInt64(4);
                    List.Add(Row);
                }
            }
            return List;
        }
        /// <summary>
        /// SQL binds AND tighter than OR, so the condition reads (kind1,id1 to kind2,id2) OR
        /// (kind2,id2 to kind1,id1). A pair linked once in either direction counts 1; a pair linked
        /// in both directions counts 2.
        /// </summary>
        public long GetLinksCount(string iKind1, long iId1, string iKind2, long iId2)
        {
            long result = 0;
            string SQL = "SELECT count(*) FROM Link WHERE ";
            SQL += " SourceKind='" + iKind1 + "' AND SourceId='" + iId1 + "' ";
            SQL += " AND TargetKind='" + iKind2 + "' AND TargetId='" + iId2 + "' ";
            SQL += " OR ";
            SQL += " SourceKind='" + iKind2 + "' AND SourceId='" + iId2 + "' ";
            SQL += " AND TargetKind='" + iKind1 + "' AND TargetId='" + iId1 + "' ";
            result = GetLong(SQL);
            return result;
        }
        /// <summary>
        /// Deletes the link between the two objects whichever way it was stored, which is why there
        /// are two statements with the pairs swapped.
        /// </summary>
        public void RemoveLink(string iKind1, long iId1, string iKind2, long iId2)
        {
            string SQL = "DELETE FROM Link WHERE ";
            SQL += " SourceKind='" + iKind1 + "' AND SourceId='" + iId1 + "' ";
            SQL += " AND TargetKind='" + iKind2 + "' AND TargetId='" + iId2 + "' ";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "DELETE FROM Link WHERE ";
            SQL += " SourceKind='" + iKind2 + "' AND SourceId='" + iId2 + "' ";
            SQL += " AND TargetKind='" + iKind1 + "' AND TargetId='" + iId1 + "' ";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Drops every link where the object is at either end. RemoveAlert, RemoveNote,
        /// RemoveProject and RemoveCard call it after deleting their row, so no link row keeps that
        /// id.
        /// </summary>
        public void RemoveLinks(string iKind, long iId)
        {
            string SQL = "DELETE FROM Link WHERE SourceKind='" + iKind + "' AND SourceId='" + iId + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "DELETE FROM Link WHERE TargetKind='" + iKind + "' AND TargetId='" + iId + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Kind-wide form used by RemoveAllAlerts and RemoveAllNotes: every link with this kind at
        /// either end is deleted.
        /// </summary>
        private void RemoveLinks(string iKind)
        {
            string SQL = "DELETE FROM Link WHERE SourceKind='" + iKind + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "DELETE FROM Link WHERE TargetKind='" + iKind + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Empties the Link table. PurgeBase calls this after clearing every record table.
        /// </summary>
        private void RemoveAllLinks()
        {
            string SQL = "DELETE FROM Link";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Moves every link end of one kind from the old id to the new id; for example, Card 5 to
        /// Note 3 becomes Card 9 to Note 3. OR IGNORE makes SQLite skip any row whose update would
        /// break a table constraint, instead of failing the whole statement. Such skipped rows
        /// still carry the old id and are removed by the final RemoveLinks, so afterwards no link
        /// names iOldId.
        /// </summary>
        public void ChangeLinks(string iKind, long iOldId, long iNewId)
        {
            string SQL;
            SQL = "UPDATE OR IGNORE Link SET SourceId='" + iNewId +
                "' WHERE SourceKind='" + iKind + "' AND SourceId='" + iOldId + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "UPDATE OR IGNORE Link SET TargetId='" + iNewId +
                "' WHERE TargetKind='" + iKind + "' AND TargetId='" + iOldId + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
            RemoveLinks(iKind, iOldId);
        }
        #endregion

        #region Task
        /// <summary>
        /// Goes through Exists, which reads the first column of a matching row, here the task id.
        /// </summary>
        public bool ExistsTask(long iId)
        {
            string SQL = "SELECT * FROM Task WHERE TaskId=" + iId;
            return Exists(SQL);
        }
        /// <summary>
        /// New ids are the largest id plus one, or 1 on an empty table. An id freed by removing the
        /// highest task is therefore handed out again.
        /// </summary>
        private long GetMaxTaskId()
        {
            string SQL = "SELECT max(TaskId) FROM Task";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Whether to insert or update depends on the id and on import mode. Outside import mode
        /// the update time is set to now, and a new task with a negative id gets max id plus one
        /// and a creation time of now. In import mode the row is always inserted with the object's
        /// own id and times, and only a negative id is replaced.
        /// </summary>
        public void AddOrUpdateTask(ref Kernel.Task iTask)
        {
            string SQL;
            long Id = iTask.GetId();

            if (!ImportMode)
                iTask.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxTaskId() + 1;
                    iTask.SetId(Id);
                    if (!ImportMode)
                        iTask.CreationTime = DateTime.Now;
                }
                // Values are positional and must follow the Task table's column order, which is
                // the order GetTask(ref reader) reads: id, creation, update, priority, title,
                // description, status, kind, start, end, position. Times are stored as Ticks.
                SQL = "INSERT INTO Task VALUES(" + Id + ",";
                SQL += "'" + iTask.CreationTime.Ticks.ToString() + "',";
                SQL += "'" + iTask.UpdateTime.Ticks.ToString() + "',";
                SQL += "'" + (long)iTask.Priority + "',";
                SQL += "'" + CheckText(iTask.Title) + "',";
                SQL += "'" + CheckText(iTask.Description) + "',";
                SQL += "'" + (long)iTask.Status + "',";
                SQL += "'" + (long)iTask.Kind + "',";
                SQL += "'" + iTask.StartTime.Ticks + "',";
                SQL += "'" + iTask.EndTime.Ticks + "',";
                SQL += "'" + iTask.Position + "'";
                SQL += ") ;";
            }
            else
            {
                // Creation time is left out of the update, so it keeps the value written by the
                // first insert.
                SQL = "UPDATE Task SET ";
                SQL += "UpdateTime='" + iTask.UpdateTime.Ticks.ToString() + "',";
                SQL += "Priority='" + (long)iTask.Priority + "',";
                SQL += "Title='" + CheckText(iTask.Title) + "',";
                SQL += "Description='" + CheckText(iTask.Description) + "',";
                SQL += "Status='" + (long)iTask.Status + "',";
                SQL += "Kind='" + (long)iTask.Kind + "',";
                SQL += "StartTime='" + iTask.StartTime.Ticks + "',";
                SQL += "EndTime='" + iTask.EndTime.Ticks + "',";
                SQL += "Position='" + iTask.Position + "'";
                SQL += " WHERE TaskId=" + Id + " ;";
            }
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Builds a task from the reader's current row, so the caller must already have called
        /// Read. Times stored as Ticks come back through DateTime.FromBinary. A tick count has its
        /// two top bits clear, and FromBinary reads such a value as an unspecified-kind DateTime
        /// with the same ticks.
        /// </summary>
        private Kernel.Task GetTask(ref SQLiteDataReader iResults)
        {
            Kernel.Task CurrentTask = new Kernel.Task();

            CurrentTask.SetId(iResults.GetInt64(0));
            CurrentTask.CreationTime = DateTime.FromBinary(iResults.GetInt64(1));
            CurrentTask.UpdateTime = DateTime.FromBinary(iResults.GetInt64(2));
            CurrentTask.Priority = (Kernel.Action.ActionPriority)iResults.GetInt64(3);
            CurrentTask.Title = iResults.GetString(4);
            CurrentTask.Description = iResults.GetString(5);
            // Task status uses the project status enum, which is why GetAllTasksInLate compares
            // against Project.ProjectStatus.Finished.
            CurrentTask.Status = (Project.ProjectStatus)iResults.GetInt64(6);
            CurrentTask.Kind = (Kernel.Task.TaskKind)iResults.GetInt64(7);
            CurrentTask.StartTime = DateTime.FromBinary(iResults.GetInt64(8));
            CurrentTask.EndTime = DateTime.FromBinary(iResults.GetInt64(9));
            CurrentTask.Position = iResults.GetInt64(10);

            return CurrentTask;
        }
        /// <summary>
        /// Returns null when no row has this id. The link readers and the search methods rely on
        /// that null to skip stale ids.
        /// </summary>
        public Kernel.Task GetTask(long iTaskId)
        {
            string SQL = "SELECT * FROM Task WHERE TaskId=" + iTaskId + ";";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                return (GetTask(ref Results));
            }
            return null;
        }
        /// <summary>
        /// Exact match on the title and on both times, returning the first matching row or null.
        /// The title goes through CheckText, so it may contain quotes.
        /// </summary>
        public Kernel.Task GetTask(DateTime iStart, DateTime iEnd, string iTitle)
        {
            string SQL = "SELECT * FROM Task WHERE Title='" + CheckText(iTitle) +
                "' AND StartTime=" + iStart.Ticks + " AND EndTime= " + iEnd.Ticks + ";";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                return (GetTask(ref Results));
            }
            return null;
        }
        /// <summary>
        /// Returns tasks whose end is at or before now and whose status is not Finished, earliest
        /// start first. Because the test is &lt;=, a task ending today at 10:00 already counts as
        /// late at 10:00 itself.
        /// </summary>
        public List<Kernel.Task> GetAllTasksInLate()
        {
            List<Kernel.Task> List = new List<Kernel.Task>();
            String SQL = "SELECT * FROM Task WHERE EndTime<=" + DateTime.Now.Ticks +
                " AND Status<>" + (int)Project.ProjectStatus.Finished +
                " ORDER BY StartTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetTask(ref Results));
                }
            }
            return List;
        }
        public List<Kernel.Task> GetAllTasks()
        {
            List<Kernel.Task> List = new List<Kernel.Task>();
            String SQL = "SELECT * FROM Task ORDER BY StartTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetTask(ref Results));
                }
            }
            return List;
        }
        public void RemoveTask(long iTaskId)
        {
            string SQL = "DELETE FROM Task WHERE TaskId=" + iTaskId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        public void RemoveAllTasks()
        {
            string SQL = "DELETE FROM Task";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Returns tasks starting on the calendar day of iDay. The time of day is dropped, so iDay
        /// at 15:30 gives Min at 00:00 and Max 24 hours later, over the half-open range [Min, Max).
        /// A task that starts the day before and runs into this day is not included.
        /// </summary>
        public List<Kernel.Task> GetTaskList(DateTime iDay)
        {
            List<Kernel.Task> List = new List<Kernel.Task>();
            DateTime d1 = new DateTime(iDay.Year, iDay.Month, iDay.Day);
            long Min = d1.Ticks;
            d1 = d1.AddHours(24.0);
            long Max = d1.Ticks;
            String SQL = "SELECT * FROM Task ";
            SQL += " WHERE StartTime>=" + Min + " AND StartTime<" + Max;
            SQL += " ORDER BY StartTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetTask(ref Results));
                }
            }
            return List;
        }
        /// <summary>
        /// True when some other task overlaps the range; the given id is excluded so an edited task
        /// does not collide with itself. The three OR'd tests catch a new start inside an existing
        /// task, a new end inside it, or a new range covering it. For an existing task from 10:00
        /// to 12:00, 11:00 to 13:00 overlaps by the first test. 12:00 to 13:00 fails all three, so
        /// touching ends are allowed.
        /// </summary>
        public bool ExistsOthersTask(DateTime iStart, DateTime iEnd, long iId)
        {
            bool result = false;
            string SQL = "SELECT * FROM Task ";
            SQL += " WHERE TaskId<>" + iId +
                " AND (" + iStart.Ticks + ">=StartTime AND " + iStart.Ticks + "<EndTime";
            SQL += " OR " + iEnd.Ticks + ">StartTime AND " + iEnd.Ticks + "<=EndTime ";
            SQL += " OR " + iStart.Ticks + "<=StartTime AND " + iEnd.Ticks + ">=EndTime)";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region Project
        /// <summary>
        /// Goes through Exists, which reads the first column of a matching row, here the project
        /// id.
        /// </summary>
        public bool ExistsProject(long iId)
        {
            string SQL = "SELECT * FROM Project WHERE ProjectId=" + iId;
            return Exists(SQL);
        }
        private long GetMaxProjectId()
        {
            string SQL = "SELECT max(ProjectId) FROM Project";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Follows the same insert, update and import-mode rules as AddOrUpdateTask. The positional
        /// columns are id, creation, update, priority, title, description, status.
        /// </summary>
        public void AddOrUpdateProject(ref Project iProject)
        {
            string SQL;
            long Id = iProject.GetId();

            if (!ImportMode)
                iProject.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxProjectId() + 1;
                    iProject.SetId(Id);
                    if (!ImportMode)
                        iProject.CreationTime = DateTime.Now;
                }
                SQL = "INSERT INTO Project VALUES(" + Id + ",";
                SQL += "'" + iProject.CreationTime.Ticks.ToString() + "',";
                SQL += "'" + iProject.UpdateTime.Ticks.ToString() + "',";
                SQL += "'" + (long)iProject.Priority + "',";
                SQL += "'" + CheckText(iProject.Title) + "',";
                SQL += "'" + CheckText(iProject.Description) + "',";
                SQL += "'" + (long)iProject.Status + "'";
                SQL += ") ;";
            }
            else
            {
                SQL = "UPDATE Project SET ";
                SQL += "UpdateTime='" + iProject.UpdateTime.Ticks.ToString() + "',";
                SQL += "Priority='" + (long)iProject.Priority + "',";
                SQL += "Title='" + CheckText(iProject.Title) + "',";
                SQL += "Description='" + CheckText(iProject.Description) + "',";
                SQL += "Status='" + (long)iProject.Status + "'";
                SQL += " WHERE ProjectId=" + Id + " ;";
            }
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Reads the project row by position in the same column order that the insert writes.
        /// </summary>
        private Project GetProject(ref SQLiteDataReader iResults)
        {
            Project CurrentProject = new Project();

            CurrentProject.SetId(iResults.GetInt64(0));
            CurrentProject.CreationTime = DateTime.FromBinary(iResults.GetInt64(1));
            CurrentProject.UpdateTime = DateTime.FromBinary(iResults.GetInt64(2));
            CurrentProject.Priority = (Kernel.Action.ActionPriority)iResults.GetInt64(3);
            CurrentProject.Title = iResults.GetString(4);
            CurrentProject.Description = iResults.GetString(5);
            CurrentProject.Status = (Project.ProjectStatus)iResults.GetInt64(6);

            return CurrentProject;

        }
        public Project GetProject(long iProjectId)
        {
            Project CurrentProject = null;
            String SQL = "SELECT * FROM Project WHERE ProjectId=" + iProjectId;
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                CurrentProject = GetProject(ref Results);
            }
            return CurrentProject;
        }
        public List<Project> GetAllProjects()
        {
            List<Project> List = new List<Project>();
            // Oldest project first, by creation time. The null test cannot trip, because the
            // private reader always returns an object.
            String SQL = "SELECT * FROM Project ORDER BY CreationTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Project CurrentProject = GetProject(ref Results);
                    if (CurrentProject != null)
                    {
                        List.Add(CurrentProject);
                    }
                }
            }
            return List;

        }
        /// <summary>
        /// Deletes the project, then takes each linked alert, note, project and task and deletes it
        /// when exactly one link row joins it to this project. Finally the project's links are
        /// dropped; linked documents, mails and cards stay. The project row goes first for a
        /// reason. When a linked sub-project is removed recursively, its link back here now
        /// resolves to a missing project, which GetLinks skips, so the recursion does not come back
        /// to this id.
        /// </summary>
        public void RemoveProject(long iProjectId)
        {
            String SQL;
            SQL = "DELETE FROM Project WHERE ProjectId=" + iProjectId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);

            List<Alert> Alerts = new List<Alert>();
            GetLinks(LinkKeyProject, iProjectId, ref Alerts);
            foreach (Alert CurrentAlert in Alerts)
            {
                // The count covers only rows between this project and that alert. A pair linked in
                // both directions counts 2, and then the alert is kept.
                long Count = GetLinksCount(DataManager.LinkKeyProject, iProjectId, DataManager.LinkKeyAlert, CurrentAlert.GetId());
                if (Count == 1)
                {
                    RemoveAlert(CurrentAlert.GetId());
                }
            }
            List<Note> Notes = new List<Note>();
            GetLinks(LinkKeyProject, iProjectId, ref Notes);
            foreach (Note CurrentNote in Notes)
            {
                long Count = GetLinksCount(DataManager.LinkKeyProject, iProjectId, DataManager.LinkKeyNote, CurrentNote.GetId());
                if (Count == 1)
                {
                    RemoveNote(CurrentNote.GetId());
                }
            }
            List<Project> Projects = new List<Project>();
            // This is the recursion point: sub-projects joined by one link are removed together
            // with their own dependents.
            GetLinks(LinkKeyProject, iProjectId, ref Projects);
            foreach (Project CurrentProject in Projects)
            {
                long Count = GetLinksCount(DataManager.LinkKeyProject, iProjectId, DataManager.LinkKeyProject, CurrentProject.GetId());
                if (Count == 1)
                {
                    RemoveProject(CurrentProject.GetId());
                }
            }
            List<Kernel.Task> Tasks = new List<Kernel.Task>();
            GetLinks(LinkKeyProject, iProjectId, ref Tasks);
            foreach (Kernel.Task CurrentTask in Tasks)
            {
                long Count = GetLinksCount(DataManager.LinkKeyProject, iProjectId, DataManager.LinkKeyTask, CurrentTask.GetId());
                if (Count == 1)
                {
                    RemoveTask(CurrentTask.GetId());
                }
            }
            // This must run last, because the GetLinks calls above need these rows to find the
            // dependents.
            RemoveLinks(LinkKeyProject, iProjectId);
        }
        /// <summary>
        /// Links are not touched here; PurgeBase clears them afterwards with RemoveAllLinks.
        /// </summary>
        public void RemoveAllProjects()
        {
            String SQL;
            SQL = "DELETE FROM Project";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        #endregion

        #region Alert
        public bool ExistsAlert(long iId)
        {
            string SQL = "SELECT * FROM Alert WHERE AlertId=" + iId;
            return Exists(SQL);
        }
        /// <summary>
        /// New alert ids are the largest id plus one, or 1 on an empty table.
        /// </summary>
        public long GetMaxAlertId()
        {
            string SQL = "SELECT max(AlertId) FROM Alert";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Follows the same insert, update and import-mode rules as AddOrUpdateTask. The positional
        /// columns are id, creation, update, priority, title, description, alert time, repeat unit,
        /// repeat value.
        /// </summary>
        public void AddOrUpdateAlert(ref Alert iAlert)
        {
            string SQL;
            long Id = iAlert.GetId();

            if (!ImportMode)
                iAlert.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxAlertId() + 1;
                    iAlert.SetId(Id);
                    if (!ImportMode)
                        iAlert.CreationTime = DateTime.Now;
                }
                SQL = "INSERT INTO Alert VALUES(" + Id + ",";
                SQL += "'" + iAlert.CreationTime.Ticks.ToString() + "',";
                SQL += "'" + iAlert.UpdateTime.Ticks.ToString() + "',";
                SQL += "'" + (long)iAlert.Priority + "',";
                SQL += "'" + CheckText(iAlert.Title) + "',";
                SQL += "'" + CheckText(iAlert.Description) + "',";
                SQL += "'" + iAlert.AlertTime.Ticks + "',";
                SQL += "'" + (long)iAlert.Unit + "',";
                SQL += "'" + iAlert.RepeatValue + "'";
                SQL += ") ;";
            }
            else
            {
                SQL = "UPDATE Alert SET ";
                SQL += "UpdateTime='" + iAlert.UpdateTime.Ticks.ToString() + "',";
                SQL += "Priority='" + (long)iAlert.Priority + "',";
                SQL += "Title='" + CheckText(iAlert.Title) + "',";
                SQL += "Description='" + CheckText(iAlert.Description) + "',";
                SQL += "AlertTime='" + iAlert.AlertTime.Ticks + "',";
                SQL += "RepeatUnit='" + (long)iAlert.Unit + "',";
                SQL += "RepeatValue='" + iAlert.RepeatValue + "'";
                SQL += " WHERE AlertID=" + Id + " ;";
            }
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Reads the alert row by position in the same column order that the insert writes. The
        /// times go through DateTime.FromBinary, as for tasks.
        /// </summary>
        private Alert GetAlert(ref SQLiteDataReader iResults)
        {
            Alert CurrentAlert = new Alert();

            CurrentAlert.SetId(iResults.GetInt64(0));
            CurrentAlert.CreationTime = DateTime.FromBinary(iResults.GetInt64(1));
            CurrentAlert.UpdateTime = DateTime.FromBinary(iResults.GetInt64(2));
            CurrentAlert.Priority = (Kernel.Action.ActionPriority)iResults.GetInt64(3);
            CurrentAlert.Title = iResults.GetString(4);
            CurrentAlert.Description = iResults.GetString(5);
            CurrentAlert.AlertTime = DateTime.FromBinary(iResults.GetInt64(6));
            CurrentAlert.Unit = (Alert.RepeatUnit)iResults.GetInt64(7);
            CurrentAlert.RepeatValue = iResults.GetInt64(8);

            return CurrentAlert;

        }
        public Alert GetAlert(long iAlertId)
        {
            Alert CurrentAlert = null;
            String SQL = "SELECT * FROM Alert WHERE AlertId=" + iAlertId + ";";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                CurrentAlert = GetAlert(ref Results);
            }
            return CurrentAlert;
        }
        /// <summary>
        /// Returns every alert ordered by alert time, earliest first.
        /// </summary>
        public List<Alert> GetAllAlerts()
        {
            List<Alert> List = new List<Alert>();
            String SQL = "SELECT * FROM Alert ORDER BY AlertTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetAlert(ref Results));
                }
            }
            return List;
        }
        /// <summary>
        /// The window is open at the start and closed at the end. An alert exactly at iFirstDate is
        /// left out and one exactly at iLastDate is kept. Consecutive windows such as (a, b] and
        /// then (b, c] therefore never report the same alert twice.
        /// </summary>
        public List<Alert> GetAllAlerts(DateTime iFirstDate, DateTime iLastDate)
        {
            List<Alert> List = new List<Alert>();
            String SQL = "SELECT * FROM Alert WHERE AlertTime > " + iFirstDate.Ticks +
                " AND AlertTime <= " + iLastDate.Ticks + " ORDER BY AlertTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetAlert(ref Results));
                }
            }
            return List;
        }
        /// <summary>
        /// Unlike RemoveMail, RemoveTask and RemoveDocument, this also deletes every link that
        /// names the alert.
        /// </summary>
        public void RemoveAlert(long iAlertId)
        {
            String SQL;
            SQL = "DELETE FROM Alert WHERE AlertId=" + iAlertId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);
            RemoveLinks(LinkKeyAlert, iAlertId);
        }
        /// <summary>
        /// Deletes every alert and then every link with the Alert kind at either end.
        /// </summary>
        public void RemoveAllAlerts()
        {
            String SQL;
            SQL = "DELETE FROM Alert";
            _SQLite.ExecuteSQLNoResult(SQL);
            RemoveLinks(LinkKeyAlert);
        }
        #endregion

        #region Mail
        public bool ExistsMail(long iId)
        {
            string SQL = "SELECT * FROM Mail WHERE MailId=" + iId;
            return Exists(SQL);
        }
        private long GetMaxMailId()
        {
            string SQL = "SELECT max(MailId) FROM Mail";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Follows the same insert, update and import-mode rules as AddOrUpdateTask. The positional
        /// columns are id, creation, update, priority, title, description, send time, status,
        /// sender, object, body, and each text goes through CheckText.
        /// </summary>
        public void AddOrUpdateMail(ref Mail iMail)
        {
            string SQL;
            long Id = iMail.GetId();

            if (!ImportMode)
                iMail.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxMailId() + 1;
                    iMail.SetId(Id);
                    if (!ImportMode)
                        iMail.CreationTime = DateTime.Now;
                }
                SQL = "INSERT INTO Mail VALUES(" + Id + ",";
                SQL += "'" + iMail.CreationTime.Ticks.ToString() + "',";
                SQL += "'" + iMail.UpdateTime.Ticks.ToString() + "',";
                SQL += "'" + (long)iMail.Priority + "',";
                SQL += "'" + CheckText(iMail.Title) + "',";
                SQL += "'" + CheckText(iMail.Description) + "',";
                SQL += "'" + iMail.SendTime.Ticks + "',";
                SQL += "'" + (long)iMail.Status + "',";
                SQL += "'" + CheckText(iMail.Sender) + "',";
                SQL += "'" + CheckText(iMail.Object) + "',";
                SQL += "'" + CheckText(iMail.Body) + "'";
                SQL += ") ;";
            }
            else
            {
                SQL = "UPDATE Mail SET ";
                SQL += "UpdateTime='" + iMail.UpdateTime.Ticks.ToString() + "',";
                SQL += "Priority='" + (long)iMail.Priority + "',";
                SQL += "Title='" + CheckText(iMail.Title) + "',";
                SQL += "Description='" + CheckText(iMail.Description) + "',";
                SQL += "SendTime='" + iMail.SendTime.Ticks + "',";
                SQL += "Status='" + (long)iMail.Status + "',";
                SQL += "Sender='" + CheckText(iMail.Sender) + "',";
                SQL += "Object='" + CheckText(iMail.Object) + "',";
                SQL += "Body='" + CheckText(iMail.Body) + "'";
                SQL += " WHERE MailId=" + Id + " ;";
            }
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Reads the mail row by position in the same column order that the insert writes.
        /// </summary>
        private Mail GetMail(ref SQLiteDataReader iResults)
        {
            Mail CurrentMail = new Mail();

            CurrentMail.SetId(iResults.GetInt64(0));
            CurrentMail.CreationTime = DateTime.FromBinary(iResults.GetInt64(1));
            CurrentMail.UpdateTime = DateTime.FromBinary(iResults.GetInt64(2));
            CurrentMail.Priority = (Kernel.Action.ActionPriority)iResults.GetInt64(3);
            CurrentMail.Title = iResults.GetString(4);
            CurrentMail.Description = iResults.GetString(5);
            CurrentMail.SendTime = DateTime.FromBinary(iResults.GetInt64(6));
            CurrentMail.Status = (Mail.MailStatus)iResults.GetInt64(7);
            CurrentMail.Sender = iResults.GetString(8);
            CurrentMail.Object = iResults.GetString(9);
            CurrentMail.Body = iResults.GetString(10);

            return CurrentMail;

        }
        public Mail GetMail(long iMailId)
        {
            String SQL = "SELECT * FROM Mail WHERE MailId=" + iMailId + ";";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                return GetMail(ref Results);
            }
            return null;
        }
        public List<Mail> GetAllMails()
        {
            List<Mail> List = new List<Mail>();
            String SQL = "SELECT * FROM Mail ORDER BY CreationTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetMail(ref Results));
                }
            }
            return List;
        }
        /// <summary>
        /// Links that name the mail are left in place here; GetLinks later drops the missing id
        /// when it reads them.
        /// </summary>
        public void RemoveMail(long iMailId)
        {
            String SQL;
            SQL = "DELETE FROM Mail WHERE MailId=" + iMailId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        public void RemoveAllMails()
        {
            String SQL;
            SQL = "DELETE FROM Mail";
            _SQLite.ExecuteSQLNoResult(SQL);
        }

        #endregion

        #region Build Values
        /// <summary>
        /// Builds the reserved task-type list: one item per task kind, its id the kind's value.
        /// </summary>
        private void BuildDefaultList()
        {
            Translation CurrentTranslation = new Translation();
            DefinedList TaskTypeList = new DefinedList(CurrentTranslation.GetText(Translation.MiscTxt.TaskKindFull));
            TaskTypeList.KindOfList = DefinedList.Kind.TaskType;
            foreach (Kernel.Task.TaskKind Kind in Enum.GetValues(typeof(Kernel.Task.TaskKind)))
            {
                TaskTypeList.AddItem(CurrentTranslation.GetText(Kind), (long)Kind);
            }
            // Passing true makes each item be inserted with the id set above, instead of being
            // numbered from the list's max item id.
            AddOrUpdateDefinedList(ref TaskTypeList, true);
        }
        /// <summary>
        /// Keeps an existing GUID and creates an upper-case one only when the parameter is empty or
        /// missing. Every other value here is overwritten on each call.
        /// </summary>
        private void BuildDefaultParams()
        {
            string Guid = "";
            GetParamValue(ParamGUID, ref Guid);
            if (Guid == "")
            {
                SetParamValue(ParamGUID, System.Guid.NewGuid().ToString().ToUpper());
            }
            SetParamValue(ParamTaskColorUndefined, "-128");
            SetParamValue(ParamTaskColorRdv, "-21157");
            SetParamValue(ParamTaskColorMeeting, "-4210689");
            SetParamValue(ParamTaskColorPhone, "-32640");
            SetParamValue(ParamTaskColorMail, "-8323200");

            SetParamValue(ParamDataVersion, CurrentDataVersion);

            // The long overload of SetParamValue stores these two as text.
            SetParamValue(ParamTaskMinHour, 8);
            SetParamValue(ParamTaskMaxHour, 20);
        }
        /// <summary>
        /// Empties every table and then rebuilds the default parameters. The links are cleared near
        /// the end so that rows left by removals that keep links (mails, documents, projects,
        /// tasks) go too. RemoveAllParams keeps Mail and Serial, so registration survives, and the
        /// GUID.
        /// </summary>
        public void PurgeBase()
        {
            RemoveAllAlerts();
            // Removing the card models also removes every card of each model through RemoveCard,
            // which runs that method's link walk.
            RemoveAllCardModels();
            RemoveAllDocuments();
            // RemoveAllLists goes list by list through RemoveList, which also removes model fields
            // bound to a list. Here it mostly finds none, since the models were removed just
            // before.
            RemoveAllLists();
            RemoveAllMails();
            RemoveAllNotes();
            RemoveAllProjects();
            RemoveAllTasks();
            RemoveAllLinks();

            // Clears every parameter except the three kept names, then writes the defaults again.
            RemoveAllParams();
            BuildDefaultParams();
        }

        // Construction de la base de demonstration
        public void BuildDefaultValues(bool iDemo)
        {
            // Card models are built first. With iDemo, demo cards are also created, and each is
            // linked as the source to its own new note, alert and task.
            BuildDefaultCard(iDemo);

            // The task-type list and the parameters are written whether or not demo data is
            // requested.
            BuildDefaultList();
            BuildDefaultParams();
            if (iDemo)
            {
                BuildAlertDemo();
                BuildNoteDemo();
                BuildProjectDemo();
                BuildTaskDemo();
            }
        }
        /// <summary>
        /// Runs a purge followed by a rebuild without demo data. BuildDefaultParams runs twice on
        /// this path, once inside PurgeBase and once here. The second run only rewrites the same
        /// values, because SetParamValue replaces by name.
        /// </summary>
        public void ResetBase()
        {
            PurgeBase();
            BuildDefaultValues(false);
        }
        /// <summary>
        /// Asks the wrapper to build the base and then fills it with the demo set. Unlike the
        /// constructor, this path does not depend on whether the file existed.
        /// </summary>
        public void BuildBase()
        {
            _SQLite.BuildBase();

            BuildDefaultValues(true);
        }

        #endregion

        #region Document
        /// <summary>
        /// Goes through Exists, which reads the first column of a matching row, here the document
        /// id.
        /// </summary>
        public bool ExistsDocument(long iId)
        {
            string SQL = "SELECT * FROM Document WHERE DocumentId=" + iId;
            return Exists(SQL);
        }
        private long GetMaxDocumentId()
        {
            string SQL = "SELECT max(DocumentId) FROM Document";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Follows the same insert, update and import-mode rules as AddOrUpdateTask, with four
        /// positional columns: id, creation, update, file name.
        /// </summary>
        public void AddOrUpdateDocument(ref Document iDocument)
        {
            string SQL;
            long Id = iDocument.GetId();

            if (!ImportMode)
                iDocument.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxDocumentId() + 1;
                    iDocument.SetId(Id);
                    if (!ImportMode)
                        iDocument.CreationTime = DateTime.Now;
                }
                SQL = "INSERT INTO Document VALUES(" + Id + ",";
                SQL += "'" + iDocument.CreationTime.Ticks + "',";
                SQL += "'" + iDocument.UpdateTime.Ticks + "',";
                SQL += "'" + CheckText(iDocument.FileName) + "'";
                SQL += ") ;";
            }
            else
            {
                SQL = "UPDATE Document SET ";
                SQL += "UpdateTime='" + iDocument.UpdateTime.Ticks + "',";
                SQL += "FileName='" + CheckText(iDocument.FileName) + "'";
                SQL += " WHERE DocumentId=" + Id + " ;";
            }
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Reads the document row by position in the same column order that the insert writes.
        /// </summary>
        private Document GetDocument(ref SQLiteDataReader iResults)
        {
            Document CurrentDocument = new Document();

            CurrentDocument.SetId(iResults.GetInt64(0));
            CurrentDocument.CreationTime = DateTime.FromBinary(iResults.GetInt64(1));
            CurrentDocument.UpdateTime = DateTime.FromBinary(iResults.GetInt64(2));
            CurrentDocument.FileName = iResults.GetString(3);

            return CurrentDocument;
        }
        public Document GetDocument(long iDocumentId)
        {
            Document CurrentDocument = null;
            String SQL = "SELECT * FROM Document WHERE DocumentId=" + iDocumentId + ";";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                CurrentDocument = GetDocument(ref Results);
            }
            return CurrentDocument;
        }
        public List<Document> GetAllDocuments()
        {
            List<Document> List = new List<Document>();
            String SQL = "SELECT * FROM Document ORDER BY CreationTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetDocument(ref Results));
                }
            }
            return List;
        }
        /// <summary>
        /// Links to the document are left in place; GetLinks drops the missing id when it reads
        /// them.
        /// </summary>
        public void RemoveDocument(long iDocumentId)
        {
            String SQL;
            SQL = "DELETE FROM Document WHERE DocumentId='" + iDocumentId + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        public void RemoveAllDocuments()
        {
            String SQL;
            SQL = "DELETE FROM Document";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        #endregion

        #region Note
        /// <summary>
        /// Goes through Exists, which reads the first column of a matching row, here the note id.
        /// </summary>
        public bool ExistsNote(long iId)
        {
            string SQL = "SELECT * FROM Note WHERE NoteId=" + iId;
            return Exists(SQL);
        }
        private long GetMaxNoteId()
        {
            string SQL = "SELECT max(NoteId) FROM Note";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Follows the same insert, update and import-mode rules as AddOrUpdateTask, with columns
        /// id, creation, update, title, description. Unlike tasks, notes carry no priority.
        /// </summary>
        public void AddOrUpdateNote(ref Note iNote)
        {
            string SQL;
            long Id = iNote.GetId();

            if (!ImportMode)
                iNote.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxNoteId() + 1;
                    iNote.SetId(Id);
                    if (!ImportMode)
                        iNote.CreationTime = DateTime.Now;
                }
                SQL = "INSERT INTO Note VALUES(" + Id + ",";
                SQL += "'" + iNote.CreationTime.Ticks + "',";
                SQL += "'" + iNote.UpdateTime.Ticks + "',";
                SQL += "'" + CheckText(iNote.Title) + "',";
                SQL += "'" + CheckText(iNote.Description) + "'";
                SQL += ") ;";
            }
            else
            {
                SQL = "UPDATE Note SET ";
                SQL += "UpdateTime='" + iNote.UpdateTime.Ticks + "',";
                SQL += "Title='" + CheckText(iNote.Title) + "',";
                SQL += "Description='" + CheckText(iNote.Description) + "'";
                SQL += " WHERE NoteId=" + Id + " ;";
            }
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Reads the note row by position in the same column order that the insert writes.
        /// </summary>
        private Note GetNote(ref SQLiteDataReader iResults)
        {
            Note CurrentNote = new Note();

            CurrentNote.SetId(iResults.GetInt64(0));
            CurrentNote.CreationTime = DateTime.FromBinary(iResults.GetInt64(1));
            CurrentNote.UpdateTime = DateTime.FromBinary(iResults.GetInt64(2));
            CurrentNote.Title = iResults.GetString(3);
            CurrentNote.Description = iResults.GetString(4);

            return CurrentNote;

        }
        public Note GetNote(long iNoteId)
        {
            Note CurrentNote = null;
            String SQL = "SELECT * FROM Note WHERE NoteId=" + iNoteId;
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                CurrentNote = GetNote(ref Results);
            }
            return CurrentNote;
        }
        public List<Note> GetAllNotes()
        {
            List<Note> List = new List<Note>();
            // Ordered by update time, so the least recently changed note comes first.
            String SQL = "SELECT * FROM Note ORDER BY UpdateTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetNote(ref Results));
                }
            }
            return List;
        }
        /// <summary>
        /// Deletes the note and then every link that names it, so the cards and projects it was
        /// attached to no longer list it.
        /// </summary>
        public void RemoveNote(long iNoteId)
        {
            String SQL;
            SQL = "DELETE FROM Note WHERE NoteID='" + iNoteId + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
            RemoveLinks(LinkKeyNote, iNoteId);
        }
        /// <summary>
        /// Deletes every note and then every link with the Note kind at either end.
        /// </summary>
        public void RemoveAllNotes()
        {
            String SQL;
            SQL = "DELETE FROM Note";
            _SQLite.ExecuteSQLNoResult(SQL);
            RemoveLinks(LinkKeyNote);
        }
        #endregion

        #region Search
        /// <summary>
        /// One search hit. Relevance is 100 times the (word, field) pairs with a hit, divided by
        /// the word count, so it can exceed 100. Occurrence is the total number of word
        /// occurrences. Object is the matching record.
        /// </summary>
        public struct Result
        {
            public double Relevance;
            public long Occurrence;
            public string Title;
            public string Extract;
            public Base Object;
        }
        /// <summary>
        /// Orders results best first: higher relevance, then more occurrences. Results equal on
        /// both keys compare as tied.
        /// </summary>
        public class ResultsSorter : IComparer<Result>
        {
            public int Compare(Result Result1, Result Result2)
            {
                if (Result1.Relevance > Result2.Relevance)
                {
                    return -1;
                }
                else if (Result1.Relevance < Result2.Relevance)
                {
                    return 1;
                }
                else if (Result1.Occurrence > Result2.Occurrence)
                {
                    return -1;
                }
                else if (Result1.Occurrence < Result2.Occurrence)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Lower-cases the word and turns every plain or accented a, e, i, o and u into '_', which
        /// in LIKE matches any single character, so differences in accents do not block a match.
        /// For example, Réunion becomes r__n__n, which matches both reunion and réunion. Other
        /// letters, y included, are kept as typed.
        /// </summary>
        private string CheckSearchText(string iText)
        {
            string result = iText.ToLower();
            result = result.Replace("a", "_");
            result = result.Replace("à", "_");
            result = result.Replace("é", "_");
            result = result.Replace("è", "_");
            result = result.Replace("ê", "_");
            result = result.Replace("ë", "_");
            result = result.Replace("e", "_");
            result = result.Replace("ï", "_");
            result = result.Replace("i", "_");
            result = result.Replace("î", "_");
            result = result.Replace("ô", "_");
            result = result.Replace("ö", "_");
            result = result.Replace("o", "_");
            result = result.Replace("ù", "_");
            result = result.Replace("û", "_");
            result = result.Replace("ü", "_");
            result = result.Replace("u", "_");
            return result;
        }
        /// <summary>
        /// Appends the clause, preceded by OR from the second clause on. The caller sets OrRequired
        /// to true after the first append.
        /// </summary>
        private void ConcatQuery(ref string iSQL, ref bool OrRequired, ref string iClause)
        {
            if (OrRequired)
            {
                iSQL = iSQL + " OR ";
            }
            iSQL = iSQL + iClause;
        }
        /// <summary>
        /// Splits the text on spaces, dropping empty pieces, and builds one SELECT with a LIKE
        /// '%word%' clause per word and per non-empty field, all joined by OR. A row matching any
        /// single word in either field is returned; 'plan projet' over Title and Description gives
        /// four clauses. With no words, oSQL stays empty and oTextArray is empty, and callers test
        /// that before running anything.
        /// </summary>
        private void BuildSearchQuery(string iText, bool iDistinct,
            string iId, string iTable, string iField1, string iField2,
            ref string oSQL, ref string[] oTextArray)
        {
            oSQL = "";
            String[] SepString = { " " };
            oTextArray = iText.Split(SepString, StringSplitOptions.RemoveEmptyEntries);
            if (oTextArray.GetLength(0) > 0)
            {
                if (!iDistinct)
                {
                    oSQL = "SELECT " + iId + " FROM " + iTable + " WHERE ";
                }
                else
                {
                    oSQL = "SELECT DISTINCT " + iId + " FROM " + iTable + " WHERE ";
                }
                bool OrRequired = false;
                string Clause;
                string Text;
                foreach (string CurrentText in oTextArray)
                {
                    // Quotes are doubled before the vowel wildcards are applied. The wildcard step
                    // never touches quotes, so the literal stays well formed.
                    Text = CheckText(CurrentText);
                    Text = CheckSearchText(Text);
                    if (iField1 != "")
                    {
                        Clause = " " + iField1 +
                            " like '%" + Text + "%' ";
                        ConcatQuery(ref oSQL, ref OrRequired, ref Clause);
                        OrRequired = true;
                    }
                    if (iField2 != "")
                    {
                        Clause = " " + iField2 +
                            " like '%" + Text + "%' ";
                        ConcatQuery(ref oSQL, ref OrRequired, ref Clause);
                        OrRequired = true;
                    }
                }
            }
        }
        /// <summary>
        /// Scores one word against one field. oTotalCount grows by the number of case-insensitive
        /// literal occurrences; the word is escaped, so regex characters count as typed.
        /// oMatchesCount grows by one when there is at least one occurrence. The field text, with
        /// newlines made spaces, is added to the extract once, joined by '[...] '. Callers pass
        /// their occurrence counter as oTotalCount and their relevance counter as oMatchesCount.
        /// </summary>
        private void CheckString(string iSearch, string iText,
            ref long oTotalCount, ref double oMatchesCount, ref string oExtract)
        {
            long MatchCount = Regex.Matches(iText, Regex.Escape(iSearch),
                RegexOptions.IgnoreCase).Count;
            if (MatchCount > 0)
            {
                oMatchesCount = oMatchesCount + 1;
                string tmp = iText.Replace('\n', ' ').Trim();
                if (!oExtract.Contains(tmp))
                {
                    if (oExtract.Length > 0)
                        oExtract = oExtract + "[...] ";
                    oExtract = oExtract + tmp;
                }
            }
            oTotalCount = oTotalCount + MatchCount;
        }
        /// <summary>
        /// Runs the OR query over alert titles and descriptions, then scores each hit against the
        /// raw words. For words plan and projet, a title 'Projet plan' and a description 'plan du
        /// plan', plan hits the title once and the description twice, and projet hits the title
        /// once. That gives three hit pairs and 4 occurrences, so relevance is 150 and occurrence
        /// 4. A row found only through the vowel wildcards scores 0 but is still listed.
        /// </summary>
        public void SearchInAlerts(string iText, ref List<Result> oResults)
        {
            oResults.Clear();
            String SQL = "";
            string[] Search = null;
            BuildSearchQuery(iText, false, "AlertId", LinkKeyAlert, "Title", "Description", ref SQL, ref Search);
            // Here the empty case is handled by wrapping the work rather than returning early;
            // either way oResults stays cleared.
            if (Search.Length > 0)
            {
                SQLiteDataReader reader = _SQLite.ExecuteSQLSelect(SQL);
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        Alert CurrentAlert = GetAlert(reader.GetInt64(0));
                        if (CurrentAlert != null)
                        {
                            Result CurrentResult;
                            CurrentResult = new Result();
                            long MatchesCount = 0;
                            double RelevanceCount = 0;
                            string Extract = "";
                            foreach (string CurrentString in Search)
                            {
                                CheckString(CurrentString, CurrentAlert.Title, ref MatchesCount, ref RelevanceCount, ref Extract);
                                CheckString(CurrentString, CurrentAlert.Description, ref MatchesCount, ref RelevanceCount, ref Extract);
                            }
                            CurrentResult.Relevance = (100 * RelevanceCount) / Search.Length;
                            CurrentResult.Occurrence = MatchesCount;
                            CurrentResult.Title = CurrentAlert.Title;
                            CurrentResult.Object = CurrentAlert;
                            CurrentResult.Extract = Extract;
                            oResults.Add(CurrentResult);
                        }
                    }
                }
                // Sorted in place with ResultsSorter, best hits first.
                oResults.Sort(new ResultsSorter());
            }
        }
        /// <summary>
        /// Collects card ids from two queries, first card descriptions and then card item values.
        /// The second query uses DISTINCT because one card has many items. CardsIdentifier keeps
        /// each card once even when both queries find it, and a card that no longer loads is
        /// skipped.
        /// </summary>
        public void SearchInCards(string iText, ref List<Result> oResults)
        {
            oResults.Clear();
            List<long> CardsIdentifier = new List<long>();
            List<Card> CardsList = new List<Card>();

            String SQL = "";
            string[] Search = null;
            // The Card link key doubles as the table name here.
            BuildSearchQuery(iText, false, "CardId", LinkKeyCard, "Description", "", ref SQL, ref Search);
            // An empty query string is never run. oResults stays cleared.
            if (Search.Length == 0)
            {
                return;
            }
            SQLiteDataReader reader = _SQLite.ExecuteSQLSelect(SQL);
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    long CurrentCardId = reader.GetInt64(0);
                    if (!CardsIdentifier.Contains(CurrentCardId))
                    {
                        Card CurrentCard = GetCard(CurrentCardId);
                        if (CurrentCard != null)
                        {
                            CardsIdentifier.Add(CurrentCardId);
                            CardsList.Add(CurrentCard);
                        }
                    }
                }
            }
            SQL = "";
            Search = null;
            // The same text is split again, so the Search array used for scoring below is
            // unchanged.
            BuildSearchQuery(iText, true, "CardId", "CardItem", "Value", "", ref SQL, ref Search);
            reader = _SQLite.ExecuteSQLSelect(SQL);
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    long CurrentCardId = reader.GetInt64(0);
                    if (!CardsIdentifier.Contains(CurrentCardId))
                    {
                        Card CurrentCard = GetCard(CurrentCardId);
                        if (CurrentCard != null)
                        {
                            CardsIdentifier.Add(CurrentCardId);
                            CardsList.Add(CurrentCard);
                        }
                    }
                }
            }

            foreach (Card CurrentCard in CardsList)
            {
                Result CurrentResult;
                CurrentResult = new Result();
                long MatchesCount = 0;
                double RelevanceCount = 0;
                string Extract = "";
                // Scoring runs every word over every item value of the card's model and over the
                // description. The number of fields per word is therefore the model's item count
                // plus one.
                List<CardModelItem> ItemsList = CurrentCard.GetModel().GetItems();
                foreach (string CurrentString in Search)
                {
                    foreach (CardModelItem CurrentItem in ItemsList)
                    {
                        CheckString(CurrentString,
                            CurrentCard.GetValue(CurrentItem.GetId()),
                            ref MatchesCount, ref RelevanceCount, ref Extract);
                    }
                    CheckString(CurrentString,
                        CurrentCard.Description,
                        ref MatchesCount, ref RelevanceCount, ref Extract);
                }
                // For example, a model with 3 items plus the description gives 4 fields per word.
                // Two words that each hit two fields give 100 × 4 ÷ 2 = 200.
                CurrentResult.Relevance = (100 * RelevanceCount) / Search.Length;
                CurrentResult.Occurrence = MatchesCount;
                CurrentResult.Title = CurrentCard.GetTitle();
                CurrentResult.Object = CurrentCard;
                CurrentResult.Extract = Extract;
                oResults.Add(CurrentResult);
            }
            oResults.Sort(new ResultsSorter());
        }
        /// <summary>
        /// Follows the same pattern as SearchInAlerts, over note titles and descriptions.
        /// </summary>
        public void SearchInNotes(string iText, ref List<Result> oResults)
        {
            oResults.Clear();
            String SQL = "";
            string[] Search = null;
            BuildSearchQuery(iText, false, "NoteId", LinkKeyNote, "Title", "Description", ref SQL, ref Search);
            // An empty query string is never run. oResults stays cleared.
            if (Search.Length == 0)
            {
                return;
            }
            SQLiteDataReader reader = _SQLite.ExecuteSQLSelect(SQL);
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    Note CurrentNote = GetNote(reader.GetInt64(0));
                    if (CurrentNote != null)
                    {
                        Result CurrentResult;
                        CurrentResult = new Result();
                        long MatchesCount = 0;
                        double RelevanceCount = 0;
                        string Extract = "";
                        foreach (string CurrentString in Search)
                        {
                            CheckString(CurrentString, CurrentNote.Title, ref MatchesCount, ref RelevanceCount, ref Extract);
                            CheckString(CurrentString, CurrentNote.Description, ref MatchesCount, ref RelevanceCount, ref Extract);
                        }
                        CurrentResult.Relevance = (100 * RelevanceCount) / Search.Length;
                        CurrentResult.Occurrence = MatchesCount;
                        CurrentResult.Title = CurrentNote.Title;
                        CurrentResult.Object = CurrentNote;
                        CurrentResult.Extract = Extract;
                        oResults.Add(CurrentResult);
                    }
                }
                oResults.Sort(new ResultsSorter());
            }
        }
        /// <summary>
        /// Follows the same pattern as SearchInAlerts, over project titles and descriptions.
        /// </summary>
        public void SearchInProjects(string iText, ref List<Result> oResults)
        {
            oResults.Clear();
            String SQL = "";
            string[] Search = null;
            BuildSearchQuery(iText, false, "ProjectId", LinkKeyProject, "Title", "Description", ref SQL, ref Search);
            // An empty query string is never run. oResults stays cleared.
            if (Search.Length == 0)
            {
                return;
            }
            SQLiteDataReader reader = _SQLite.ExecuteSQLSelect(SQL);
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    Project CurrentProject = GetProject(reader.GetInt64(0));
                    if (CurrentProject != null)
                    {
                        Result CurrentResult;
                        CurrentResult = new Result();
                        long MatchesCount = 0;
                        double RelevanceCount = 0;
                        string Extract = "";
                        foreach (string CurrentString in Search)
                        {
                            CheckString(CurrentString, CurrentProject.Title, ref MatchesCount, ref RelevanceCount, ref Extract);
                            CheckString(CurrentString, CurrentProject.Description, ref MatchesCount, ref RelevanceCount, ref Extract);
                        }
                        CurrentResult.Relevance = (100 * RelevanceCount) / Search.Length;
                        CurrentResult.Occurrence = MatchesCount;
                        CurrentResult.Title = CurrentProject.Title;
                        CurrentResult.Object = CurrentProject;
                        CurrentResult.Extract = Extract;
                        oResults.Add(CurrentResult);
                    }
                }
                oResults.Sort(new ResultsSorter());
            }
        }
        /// <summary>
        /// Follows the same pattern as SearchInAlerts, over task titles and descriptions.
        /// </summary>
        public void SearchInTasks(string iText, ref List<Result> oResults)
        {
            oResults.Clear();
            String SQL = "";
            string[] Search = null;
            BuildSearchQuery(iText, false, "TaskId", LinkKeyTask, "Title", "Description", ref SQL, ref Search);
            // An empty query string is never run. oResults stays cleared.
            if (Search.Length == 0)
            {
                return;
            }
            SQLiteDataReader reader = _SQLite.ExecuteSQLSelect(SQL);
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    Kernel.Task CurrentTask = GetTask(reader.GetInt64(0));
                    if (CurrentTask != null)
                    {
                        Result CurrentResult;
                        CurrentResult = new Result();
                        long MatchesCount = 0;
                        double RelevanceCount = 0;
                        string Extract = "";
                        foreach (string CurrentString in Search)
                        {
                            CheckString(CurrentString, CurrentTask.Title, ref MatchesCount, ref RelevanceCount, ref Extract);
                            CheckString(CurrentString, CurrentTask.Description, ref MatchesCount, ref RelevanceCount, ref Extract);
                        }
                        CurrentResult.Relevance = (100 * RelevanceCount) / Search.Length;
                        CurrentResult.Occurrence = MatchesCount;
                        CurrentResult.Title = CurrentTask.Title;
                        CurrentResult.Object = CurrentTask;
                        CurrentResult.Extract = Extract;
                        oResults.Add(CurrentResult);
                    }
                }
                oResults.Sort(new ResultsSorter());
            }
        }
        #endregion

        #region Params
        /// <summary>
        /// One Param row, a name and its text value, in the table's column order.
        /// </summary>
        public struct Param
        {
            public string Name;
            public string Value;
        }
        /// <summary>
        /// Reads the text value and parses it with the current culture. A missing parameter, which
        /// reads as empty text, or text that does not parse gives 0 instead of an exception.
        /// </summary>
        public void GetParamValue(string iParamName, ref double oValue)
        {
            string txt = "";
            GetParamValue(iParamName, ref txt);
            try
            {
                oValue = double.Parse(txt);
            }
            catch (Exception) { oValue = 0; }
        }
        /// <summary>
        /// Parses the text value as a whole number. A missing parameter or text that does not parse
        /// gives 0, so a stored '8.5' also reads as 0.
        /// </summary>
        public void GetParamValue(string iParamName, ref long oValue)
        {
            string txt = "";
            GetParamValue(iParamName, ref txt);
            try
            {
                oValue = long.Parse(txt);
            }
            catch (Exception) { oValue = 0; }
        }
        /// <summary>
        /// Gives an empty string when no row has this name; if several rows share the name, the
        /// first one read is used.
        /// </summary>
        public void GetParamValue(string iParamName, ref string oValue)
        {
            oValue = "";
            string SQL = "SELECT Value FROM Param WHERE Name='" + CheckText(iParamName) + "'";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                oValue = Results.GetString(0);
            }
        }
        /// <summary>
        /// Replaces by name: the old row is deleted and a new one inserted, so each call leaves
        /// this name with one value. The name and the value both go through CheckText.
        /// </summary>
        public void SetParamValue(string iParamName, string iValue)
        {
            string SQL = "DELETE FROM Param WHERE Name='" + CheckText(iParamName) + "'";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "INSERT INTO Param Values ('" + CheckText(iParamName) + "', '" + CheckText(iValue) + "')";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        public void SetParamValue(string iParamName, long iValue)
        {
            SetParamValue(iParamName, iValue.ToString());
        }
        /// <summary>
        /// Formats with the current culture, and the double reader parses with it too, so a value
        /// read back on the same culture matches what was written.
        /// </summary>
        public void SetParamValue(string iParamName, double iValue)
        {
            SetParamValue(iParamName, iValue.ToString());
        }
        /// <summary>
        /// Returns every row in table order, reading the name and value by position.
        /// </summary>
        public List<Param> GetAllParams()
        {
            List<Param> List = new List<Param>();
            String SQL = "SELECT * FROM Param";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Param Row;
                    Row.Name = Results.GetString(0);
                    Row.Value = Results.GetString(1);
                    List.Add(Row);
                }
            }
            return List;
        }
        /// <summary>
        /// Mail and Serial are kept, so registration survives a purge, and so is the GUID, the
        /// identity of the base.
        /// </summary>
        public void RemoveAllParams()
        {
            String SQL = "DELETE FROM Param WHERE ";
            SQL += " Name <> 'Mail' ";
            SQL += " AND Name <> 'Serial' ";
            SQL += " AND Name <> 'GUID' ";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        /// <summary>
        /// Registration holds when a mail is stored and the stored serial equals
        /// Common.Tools.GetSerialKey of that mail. An empty mail is refused even when the serial
        /// matches its key.
        /// </summary>
        public bool IsRegistered()
        {
            string Mail = "";
            string Serial = "";
            GetParamValue(ParamMail, ref Mail);
            GetParamValue(ParamSerial, ref Serial);
            return ((Serial == Common.Tools.GetSerialKey(Mail)) && (Mail.Length > 0));
        }
        #endregion

        #region CardModel
        /// <summary>
        /// Creates the two default card models. Each model is saved through AddOrUpdateCardModel
        /// before any card is built, because that call gives the model and its items their ids, and
        /// AddOrUpdateCard writes the model id with each card. With iDemo, each demo card is saved
        /// and then linked as the source to a new note, alert and task.
        /// </summary>
        private void BuildDefaultCard(bool iDemo)
        {
            Note RootNote;
            Alert RootAlert;
            Kernel.Task RootTask;

            Kernel.CardModel CardModel = new Kernel.CardModel("Professionnel");
            CardModel.AddItem("Societe", true, -6966);
            CardModel.AddItem("Activité");
            CardModel.AddItem("Nom");
            CardModel.AddItem("Prenom");
            CardModel.AddItem("Fonction");
            CardModel.AddItem("Adresse 1");
            CardModel.AddItem("Adresse 2");
            CardModel.AddItem("Code Postal");
            CardModel.AddItem("Ville");
            CardModel.AddItem("Pays");
            CardModel.AddItem("Tél Fixe");
            CardModel.AddItem("Tél Mobile");
            CardModel.AddItem("Tél Fax");
            CardModel.AddItem("Email");
            CardModel.AddItem("Site");
            CardModel.AddItem("RCS", -4079105);
            CardModel.AddItem("Siret", -4079105);
            CardModel.AddItem("Code APE", -4079105);
            CardModel.AddItem("TVA (ou IVA)", -4079105);
            CardModel.AddItem("Remise", -4079105);
            AddOrUpdateCardModel(ref CardModel);
            Card Fiche;
            if (iDemo)
            {
                Fiche = new Kernel.Card(CardModel);
                // Item ids are looked up by label, so these labels must match the ones given to
                // AddItem above exactly, accents included.
                Fiche.SetValue(CardModel.GetItemId("Societe"), "Fenvavo");
                Fiche.SetValue(CardModel.GetItemId("Activité"), "Edition de logiciel");
                Fiche.SetValue(CardModel.GetItemId("Nom"), "NC");
                Fiche.SetValue(CardModel.GetItemId("Prenom"), "Paul");
                Fiche.SetValue(CardModel.GetItemId("Fonction"), "Webmaster");
                Fiche.SetValue(CardModel.GetItemId("Adresse 1"), "1 rue de l'Exemple");
                Fiche.SetValue(CardModel.GetItemId("Adresse 2"), "");
                Fiche.SetValue(CardModel.GetItemId("Code Postal"), "38000");
                Fiche.SetValue(CardModel.GetItemId("Ville"), "Grenoble");
                Fiche.SetValue(CardModel.GetItemId("Pays"), "");
                Fiche.SetValue(CardModel.GetItemId("Tél Fixe"), "0400000000");
                Fiche.SetValue(CardModel.GetItemId("Tél Mobile"), "0600000000");
                Fiche.SetValue(CardModel.GetItemId("Tél Fax"), "");
                Fiche.SetValue(CardModel.GetItemId("Email"), "contact@exemple-editeur.example");
                Fiche.SetValue(CardModel.GetItemId("Site"), "www.exemple-editeur.example");
                Fiche.SetValue(CardModel.GetItemId("RCS"), "");
                Fiche.SetValue(CardModel.GetItemId("Siret"), "");
                Fiche.SetValue(CardModel.GetItemId("Code APE"), "");
                Fiche.SetValue(CardModel.GetItemId("TVA (ou IVA)"), "");
                Fiche.SetValue(CardModel.GetItemId("Remise"), "");
                Fiche.Description = "Un commentaire ici !\n...";
                // Saving assigns the card id that the AddLink calls just below read through GetId.
                AddOrUpdateCard(ref Fiche);

                RootNote = BuildNoteDemo("Une note sur Fenvavo");
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootNote);
                // Today's date at 10:00, shifted four days ahead; see BuildAlertDemo.
                RootAlert = BuildAlertDemo("Alerte sur Fenvavo", 4, 10);
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootAlert);
                RootTask = BuildTaskDemo("Rendez-vous avec Fenvavo", 1, 9, 11, Kernel.Task.TaskKind.Rdv);
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootTask);

                Fiche = new Kernel.Card(CardModel);
                Fiche.SetValue(CardModel.GetItemId("Societe"), "WebExemple");
                Fiche.SetValue(CardModel.GetItemId("Activité"), "Edition de site internet");
                Fiche.SetValue(CardModel.GetItemId("Nom"), "NC");
                Fiche.SetValue(CardModel.GetItemId("Prenom"), "Luc");
                Fiche.SetValue(CardModel.GetItemId("Fonction"), "Webmaster");
                Fiche.SetValue(CardModel.GetItemId("Adresse 1"), "2 rue de l'Exemple");
                Fiche.SetValue(CardModel.GetItemId("Adresse 2"), "");
                Fiche.SetValue(CardModel.GetItemId("Code Postal"), "69000");
                Fiche.SetValue(CardModel.GetItemId("Ville"), "Lyon");
                Fiche.SetValue(CardModel.GetItemId("Pays"), "");
                Fiche.SetValue(CardModel.GetItemId("Tél Fixe"), "0400000000");
                Fiche.SetValue(CardModel.GetItemId("Tél Mobile"), "0600000000");
                Fiche.SetValue(CardModel.GetItemId("Tél Fax"), "");
                Fiche.SetValue(CardModel.GetItemId("Email"), "contact@exemple-editeur.example");
                Fiche.SetValue(CardModel.GetItemId("Site"), "www.exemple-editeur.example");
                Fiche.SetValue(CardModel.GetItemId("RCS"), "");
                Fiche.SetValue(CardModel.GetItemId("Siret"), "");
                Fiche.SetValue(CardModel.GetItemId("Code APE"), "");
                Fiche.SetValue(CardModel.GetItemId("TVA (ou IVA)"), "");
                Fiche.SetValue(CardModel.GetItemId("Remise"), "");
                Fiche.Description = "Un commentaire ici !\n...";
                AddOrUpdateCard(ref Fiche);

                RootNote = BuildNoteDemo("Une note sur WebExemple");
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootNote);
                RootAlert = BuildAlertDemo("Alerte sur WebExemple", 6, 10);
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootAlert);
                RootTask = BuildTaskDemo("Réunion avec WebExemple", 2, 10, 13, Kernel.Task.TaskKind.Meeting);
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootTask);
            }

            // The second model is saved separately and gets the next model id. Its demo card
            // follows the same pattern as above.
            Kernel.CardModel CardModel2 = new Kernel.CardModel("Particulier");
            CardModel2.AddItem("Nom", true, -6966);
            CardModel2.AddItem("Prenom", true, -6966);
            CardModel2.AddItem("Date de naissance");
            CardModel2.AddItem("Adresse");
            CardModel2.AddItem("Code Postal");
            CardModel2.AddItem("Ville");
            CardModel2.AddItem("Pays");
            CardModel2.AddItem("Tél Fixe");
            CardModel2.AddItem("Tél Mobile");
            CardModel2.AddItem("Tél Fax");
            CardModel2.AddItem("Email");
            CardModel2.AddItem("Web", -4079105);
            AddOrUpdateCardModel(ref CardModel2);
            if (iDemo)
            {
                Fiche = new Kernel.Card(CardModel2);
                Fiche.SetValue(CardModel2.GetItemId("Nom"), "NC");
                Fiche.SetValue(CardModel2.GetItemId("Prenom"), "Paul");
                Fiche.SetValue(CardModel2.GetItemId("Date de naissance"), "01/01/1980");
                Fiche.SetValue(CardModel2.GetItemId("Adresse"), "1 rue de l'Exemple");
                Fiche.SetValue(CardModel2.GetItemId("Code Postal"), "38000");
                Fiche.SetValue(CardModel2.GetItemId("Ville"), "Grenoble");
                Fiche.SetValue(CardModel2.GetItemId("Pays"), "France");
                Fiche.SetValue(CardModel2.GetItemId("Tél Fixe"), "0400000000");
                Fiche.SetValue(CardModel2.GetItemId("Tél Mobile"), "0600000000");
                Fiche.SetValue(CardModel2.GetItemId("Tél Fax"), "");
                Fiche.SetValue(CardModel2.GetItemId("Email"), "contact@exemple-editeur.example");
                Fiche.SetValue(CardModel2.GetItemId("Web"), "www.exemple-editeur.example");
                Fiche.Description = "Un commentaire ici !\n...";
                AddOrUpdateCard(ref Fiche);

                RootNote = BuildNoteDemo("Une note sur Paul");
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootNote);
                RootAlert = BuildAlertDemo("Alerte sur Paul", 10, 15);
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootAlert);
                RootTask = BuildTaskDemo("Rendez-vous avec Paul", 2, 14, 17, Kernel.Task.TaskKind.Rdv);
                AddLink(LinkKeyCard, Fiche.GetId(), ref RootTask);
            }
        }
        #endregion
        #region Alert
        /// <summary>
        /// Creates an alert at iStartHour:00 on today's date shifted by iAddDay days; for example,
        /// -4 and 10 give 10:00 four days ago, a time already past. The alert is saved before it is
        /// returned, so its id is set for linking.
        /// </summary>
        private Alert BuildAlertDemo(string iTitle, int iAddDay, int iStartHour)
        {
            DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, iStartHour, 0, 0);
            Alert RootAlert = new Alert();
            RootAlert.Title = iTitle;
            RootAlert.Description = "Un petite description\n...";
            RootAlert.AlertTime = date.AddDays(iAddDay);
            AddOrUpdateAlert(ref RootAlert);
            return RootAlert;
        }
        /// <summary>
        /// Creates one alert four days in the past and one for today at 11:00, neither linked to
        /// anything.
        /// </summary>
        private void BuildAlertDemo()
        {
            BuildAlertDemo("Alerte en retard", -4, 10);
            BuildAlertDemo("Alerte pour aujourd'hui", 0, 11);
        }
        #endregion
        #region Note
        /// <summary>
        /// Saves the note before returning it, so callers can link it by id straight away.
        /// </summary>
        private Note BuildNoteDemo(string iTitle)
        {
            Note RootNote = new Note();
            RootNote.Title = iTitle;
            RootNote.Description = "Un petite description\n...";
            AddOrUpdateNote(ref RootNote);
            return RootNote;
        }
        private void BuildNoteDemo()
        {
            BuildNoteDemo("Note de démonstration");
        }
        #endregion
        #region Project
        /// <summary>
        /// The project is saved first so that its id exists for the three links below, each with
        /// the project as source. Because each of those records is joined by one link,
        /// RemoveProject on this project also deletes them.
        /// </summary>
        private void BuildProjectDemo()
        {
            Project RootProject = new Project();
            RootProject.Title = "Projet de démonstration";
            RootProject.Description = "Un description\nici ...";
            AddOrUpdateProject(ref RootProject);

            Alert RootAlert = BuildAlertDemo("Alerte sur un projet", 2, 14);
            AddLink(LinkKeyProject, RootProject.GetId(), ref RootAlert);
            Note RootNote = BuildNoteDemo("Note sur un projet");
            AddLink(LinkKeyProject, RootProject.GetId(), ref RootNote);
            Kernel.Task RootTask = BuildTaskDemo("Réunion pour un projet", 3, 8, 12, Kernel.Task.TaskKind.Meeting);
            AddLink(LinkKeyProject, RootProject.GetId(), ref RootTask);
        }
        #endregion

        #region Task
        /// <summary>
        /// Start and end fall on the same day, today shifted by iAddDay, running from iStartHour:00
        /// to iEndHour:00. For example, 3, 8, 12 give 08:00 to 12:00 three days from now.
        /// </summary>
        private Kernel.Task BuildTaskDemo(string iTitle, int iAddDay, int iStartHour, int iEndHour, Kernel.Task.TaskKind iKind)
        {
            Kernel.Task RootTask = new Kernel.Task();
            RootTask.StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, iStartHour, 0, 0);
            RootTask.StartTime = RootTask.StartTime.AddDays(iAddDay);
            RootTask.EndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, iEndHour, 0, 0);
            RootTask.EndTime = RootTask.EndTime.AddDays(iAddDay);
            RootTask.Title = iTitle;
            RootTask.Description = "Un petite description\n...";
            RootTask.Kind = iKind;
            AddOrUpdateTask(ref RootTask);
            return RootTask;
        }
        /// <summary>
        /// Creates two demo tasks for today, 10:00 to 12:00 and 14:00 to 16:00. They do not
        /// overlap, even in the sense of ExistsOthersTask.
        /// </summary>
        private void BuildTaskDemo()
        {
            BuildTaskDemo("Un rendez-vous", 0, 10, 12, Kernel.Task.TaskKind.Rdv);
            BuildTaskDemo("Une réunion", 0, 14, 16, Kernel.Task.TaskKind.Meeting);
        }
        #endregion
        #region List
        /// <summary>
        /// Goes through Exists, which reads the first column of a matching row, here the list id.
        /// </summary>
        public bool ExistsList(long iId)
        {
            string SQL = "SELECT * FROM List WHERE ListId=" + iId;
            return Exists(SQL);
        }
        private long GetMaxListId()
        {
            string SQL = "SELECT max(ListId) FROM List";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Item ids are numbered per list: the highest id within this list plus one, or 1 for an
        /// empty list.
        /// </summary>
        private long GetMaxListItemId(long iListId)
        {
            string SQL = "SELECT max(ItemID) FROM ListItem WHERE ListId=" + iListId;
            return (GetLong(SQL));
        }
        /// <summary>
        /// Saves the list row under the usual insert, update and import rules, then syncs its
        /// items. ItemsKeys starts as the stored item ids, and each item still held in memory is
        /// removed from it. What remains are items the caller dropped. iForceItemId makes items be
        /// inserted with the ids they carry.
        /// </summary>
        public void AddOrUpdateDefinedList(ref DefinedList iDefinedList, bool iForceItemId)
        {
            string SQL;
            long Id = iDefinedList.GetId();

            if (!ImportMode)
                iDefinedList.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxListId() + 1;
                    iDefinedList.SetId(Id);
                    if (!ImportMode)
                        iDefinedList.CreationTime = DateTime.Now;
                }
                SQL = "INSERT INTO List VALUES(" + Id + ",";
                SQL += "'" + iDefinedList.CreationTime.Ticks + "',";
                SQL += "'" + iDefinedList.UpdateTime.Ticks + "',";
                SQL += "'" + (long)iDefinedList.KindOfList + "',";
                SQL += "'" + CheckText(iDefinedList.Name) + "'";
                SQL += ") ;";
            }
            else
            {
                SQL = "UPDATE List SET ";
                SQL += "UpdateTime='" + iDefinedList.UpdateTime.Ticks + "',";
                SQL += "Kind='" + (long)iDefinedList.KindOfList + "',";
                SQL += "Name='" + CheckText(iDefinedList.Name) + "'";
                SQL += " WHERE ListId=" + Id + " ;";
            }
            _SQLite.ExecuteSQLNoResult(SQL);

            SQL = "SELECT ItemID FROM ListItem WHERE ListId=" + Id;
            List<long> ItemsKeys = GetIdList(SQL);

            List<DefinedListItem> ListItems = iDefinedList.GetItems();
            DefinedListItem CurrentItem;
            long ItemId;

            // Each item takes the list's creation and update times before it is written.
            for (int a = 0; a < ListItems.Count; a++)
            {
                CurrentItem = ListItems[a];
                ItemId = CurrentItem.GetId();
                ItemsKeys.Remove(ItemId);
                CurrentItem.CreationTime = iDefinedList.CreationTime;
                CurrentItem.UpdateTime = iDefinedList.UpdateTime;
                // A new item with a negative id gets the list's max item id plus one. A forced
                // item keeps its id and is inserted rather than updated.
                if ((ItemId < 0) || iForceItemId)
                {
                    if (ItemId < 0)
                    {
                        ItemId = GetMaxListItemId(Id) + 1;
                        CurrentItem.SetId(ItemId);
                    }
                    SQL = "INSERT INTO ListItem VALUES(" + Id + "," + ItemId + ", '" + CheckText(CurrentItem.Label) +
                            "') ;";
                }
                else
                {
                    SQL = "UPDATE ListItem SET Label='" + CheckText(CurrentItem.Label) +
                        "'  WHERE ListId=" + Id + " AND ItemId=" + ItemId + " ;";
                }
                _SQLite.ExecuteSQLNoResult(SQL);
            }
            // For each leftover id, the item row is deleted. In every card whose model has a field
            // bound to this list, a value equal to that item id is cleared. If list 4 held items
            // 1, 2, 3 and now holds 1 and 3, item 2 is deleted and bound fields holding '2' get
            // ''.
            for (int a = 0; a < ItemsKeys.Count; a++)
            {
                SQL = "DELETE FROM ListItem WHERE ListId=" + Id + " AND ItemId=" + ItemsKeys[a] + " ;";
                _SQLite.ExecuteSQLNoResult(SQL);
                SQL = "SELECT ModelId, ItemId FROM CardModelItem WHERE Kind='" + (long)CardModelItem.Kind.DefinedList +
                    "' AND KindExtId='" + Id + "'";

                // Mise a jour des fiches associees
                SQLiteDataReader Reader = _SQLite.ExecuteSQLSelect(SQL);
                if (Reader.HasRows)
                {
                    while (Reader.Read())
                    {
                        long ModId = Reader.GetInt64(0);
                        ItemId = Reader.GetInt64(1);
                        SQL = "SELECT CardID FROM Card WHERE ModelId=" + ModId + " ;";
                        SQLiteDataReader Reader2 = _SQLite.ExecuteSQLSelect(SQL);
                        if (Reader2.HasRows)
                        {
                            while (Reader2.Read())
                            {
                                long CardId = Reader2.GetInt64(0);
                                SQL = "UPDATE CardItem SET Value='' WHERE CardId=" + CardId +
                                    " AND ItemId=" + ItemId + " AND Value='" + ItemsKeys[a] + "' ;";
                                _SQLite.ExecuteSQLNoResult(SQL);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the list row by position (id, creation, update, kind, name), then loads its items
        /// ordered by label, each stamped with the list's times. The item query runs while the
        /// caller's reader is still on its row.
        /// </summary>
        private DefinedList GetDefinedList(ref SQLiteDataReader iResults)
        {
            DefinedList CurrentDefinedList = new DefinedList();

            long Id = iResults.GetInt64(0);
            CurrentDefinedList.SetId(Id);
            CurrentDefinedList.CreationTime = DateTime.FromBinary(iResults.GetInt64(1));
            CurrentDefinedList.UpdateTime = DateTime.FromBinary(iResults.GetInt64(2));
            CurrentDefinedList.KindOfList = (DefinedList.Kind)iResults.GetInt64(3);
            CurrentDefinedList.Name = iResults.GetString(4);

            string SQL = "SELECT ItemID, Label FROM ListItem WHERE ListId=" + Id + " ORDER BY Label;";
            SQLiteDataReader ItemResults = _SQLite.ExecuteSQLSelect(SQL);
            if (ItemResults.HasRows)
            {
                while (ItemResults.Read())
                {
                    long ItemId = ItemResults.GetInt64(0);
                    string ItemLabel = ItemResults.GetString(1);
                    DefinedListItem CurrentItem = new DefinedListItem(Id);
                    CurrentItem.SetId(ItemId);
                    CurrentItem.Label = ItemLabel;
                    CurrentItem.CreationTime = CurrentDefinedList.CreationTime; ;
                    CurrentItem.UpdateTime = CurrentDefinedList.UpdateTime;
                    CurrentDefinedList.AddItem(CurrentItem);
                }
            }
            return CurrentDefinedList;
        }
        /// <summary>
        /// Returns null when no list has this id.
        /// </summary>
        public DefinedList GetDefinedList(long iListId)
        {
            DefinedList CurrentDefinedList = null;
            String SQL = "SELECT * FROM List WHERE ListId=" + iListId;
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                CurrentDefinedList = GetDefinedList(ref Results);
            }
            return CurrentDefinedList;
        }
        /// <summary>
        /// Returns the lists ordered by name; each one costs a further query to load its items.
        /// </summary>
        public List<DefinedList> GetAllDefinedList()
        {
            List<DefinedList> List = new List<DefinedList>();
            String SQL = "SELECT * FROM List ORDER BY Name";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    DefinedList OneList = GetDefinedList(ref Results);
                    List.Add(OneList);
                }
            }
            return List;
        }
        /// <summary>
        /// Removing a list also removes the card model fields bound to it, not only their values.
        /// Each model item of kind DefinedList whose KindExtId is this list is deleted, together
        /// with that item's value in every card of the model.
        /// </summary>
        public void RemoveList(long iListId)
        {
            String SQL;
            SQL = "DELETE FROM List WHERE ListId=" + iListId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "DELETE FROM ListItem WHERE ListId=" + iListId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);

            SQL = "SELECT ModelId, ItemId FROM CardModelItem WHERE Kind='" + (long)CardModelItem.Kind.DefinedList +
                        "' AND KindExtId='" + iListId + "'";

            // Mise a jour des fiches associees
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    long ModId = Results.GetInt64(0);
                    long ItemId = Results.GetInt64(1);
                    SQL = "DELETE FROM CardModelItem WHERE ModelId=" + ModId +
                        " AND ItemId=" + ItemId + " ;";
                    _SQLite.ExecuteSQLNoResult(SQL);
                    SQL = "SELECT CardID FROM Card WHERE ModelId=" + ModId + " ;";
                    SQLiteDataReader CardResults = _SQLite.ExecuteSQLSelect(SQL);
                    if (CardResults.HasRows)
                    {
                        while (CardResults.Read())
                        {
                            long CardId = CardResults.GetInt64(0);
                            SQL = "DELETE FROM CardItem WHERE CardId=" + CardId +
                                " AND ItemId=" + ItemId + " ;";
                            _SQLite.ExecuteSQLNoResult(SQL);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Goes through RemoveList one id at a time, so the bound model fields and card values of
        /// each list are removed as well.
        /// </summary>
        public void RemoveAllLists()
        {
            String SQL;
            SQL = "SELECT ListId FROM List";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    long CurrentId = Results.GetInt64(0);
                    RemoveList(CurrentId);
                }
            }
        }
        /// <summary>
        /// Returns the first list of the given kind, or null. The Undefined kind returns null
        /// without querying.
        /// </summary>
        public DefinedList GetDefinedList(DefinedList.Kind iKind)
        {
            DefinedList CurrentDefinedList = null;
            if (iKind != DefinedList.Kind.Undefined)
            {
                String SQL = "SELECT * FROM List WHERE Kind=" + (long)iKind;
                SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
                if (Results.HasRows && Results.Read())
                {
                    CurrentDefinedList = GetDefinedList(ref Results);
                }
            }
            return CurrentDefinedList;
        }
        #endregion
        #region CardModel
        /// <summary>
        /// Goes through Exists, which reads the first column of a matching row, here the model id.
        /// </summary>
        public bool ExistsCardModel(long iId)
        {
            string SQL = "SELECT * FROM CardModel WHERE ModelId=" + iId;
            return Exists(SQL);
        }
        private long GetMaxCardItemId(long iCardId)
        {
            string SQL = "SELECT max(ItemID) FROM CardItem WHERE CardId=" + iCardId;
            return (GetLong(SQL));
        }
        private long GetMaxModelId()
        {
            string SQL = "SELECT max(ModelId) FROM CardModel";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Model item ids are numbered per model: the highest id within this model plus one.
        /// </summary>
        private long GetMaxCardModelItemId(long iModelId)
        {
            string SQL = "SELECT max(ItemID) FROM CardModelItem WHERE ModelId=" + iModelId;
            return (GetLong(SQL));
        }

        /// <summary>
        /// Reads the first column of every row as an id. An empty result gives an empty list, never
        /// null.
        /// </summary>
        private List<long> GetIdList(string iSQL)
        {
            List<long> List = new List<long>();
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(iSQL);
            if (Results.HasRows)
            {
                long Id = 0;
                while (Results.Read())
                {
                    Id = Results.GetInt64(0);
                    List.Add(Id);
                }
            }
            return List;
        }

        /// <summary>
        /// Saves the model row, then syncs its items against the stored ones and keeps every card
        /// of the model in step. Before any change, Cards holds the ids of all cards that use this
        /// model. At the end, stored item ids no longer present in memory are deleted from the
        /// model and from each of those cards.
        /// </summary>
        public void AddOrUpdateCardModel(ref CardModel iCardModel)
        {
            string SQL;
            long Id = iCardModel.GetId();

            if (!ImportMode)
                iCardModel.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxModelId() + 1;
                    iCardModel.SetId(Id);
                    if (!ImportMode)
                        iCardModel.CreationTime = DateTime.Now;
                }
                SQL = "INSERT INTO CardModel VALUES(";
                SQL += "'" + Id + "',";
                SQL += "'" + iCardModel.CreationTime.Ticks + "',";
                SQL += "'" + iCardModel.UpdateTime.Ticks + "',";
                SQL += "'" + CheckText(iCardModel.Name) + "') ;";
            }
            else
            {
                SQL = "UPDATE CardModel SET ";
                SQL += " UpdateTime='" + iCardModel.UpdateTime.Ticks + "',";
                SQL += " Name='" + CheckText(iCardModel.Name) + "'";
                SQL += " WHERE ModelId=" + Id + " ;";
            }
            _SQLite.ExecuteSQLNoResult(SQL);

            SQL = "SELECT ItemID FROM CardModelItem WHERE ModelId=" + Id;
            List<long> ItemsKeys = GetIdList(SQL);
            SQL = "SELECT CardId FROM Card WHERE ModelId=" + Id;
            List<long> Cards = GetIdList(SQL);

            List<CardModelItem> ListItems = iCardModel.GetItems();
            CardModelItem CurrentItem;
            long ItemId;
            long InTitle;
            for (int a = 0; a < ListItems.Count; a++)
            {
                CurrentItem = ListItems[a];
                ItemId = CurrentItem.GetId();
                ItemsKeys.Remove(ItemId);
                // The in-title flag is stored as 1 or 0; GetCardModel reads zero as false and
                // anything else as true.
                if (CurrentItem.IsInTitle)
                {
                    InTitle = 1;
                }
                else
                {
                    InTitle = 0;
                }
                CurrentItem.CreationTime = iCardModel.CreationTime;
                CurrentItem.UpdateTime = iCardModel.UpdateTime;
                // A new item gets the model's max item id plus one; in import mode, items that
                // already have ids are inserted too. Each existing card of the model then gets an
                // empty value row for the item, so every card keeps one CardItem row per model
                // item.
                if ((ItemId < 0) || ImportMode)
                {
                    if (ItemId < 0)
                    {
                        ItemId = GetMaxCardModelItemId(Id) + 1;
                        CurrentItem.SetId(ItemId);
                    }
                    // The column order is item id, model id, kind, external id, position, in-title
                    // flag, label, color. GetCardModel reads the same positions.
                    SQL = "INSERT INTO CardModelItem VALUES(";
                    SQL += "'" + ItemId + "',";
                    SQL += "'" + Id + "',";
                    SQL += "'" + (long)CurrentItem.KindOfItem + "',";
                    SQL += "'" + CurrentItem.KindExtId + "',";
                    SQL += "'" + CurrentItem.Position + "',";
                    SQL += "'" + InTitle + "',";
                    SQL += "'" + CheckText(CurrentItem.Label) + "',";
                    SQL += "'" + CurrentItem.Color + "') ;";

                    // These card rows are written here; the model item insert itself runs after
                    // the branch.
                    for (int a2 = 0; a2 < Cards.Count; a2++)
                    {
                        string SQL2 = "INSERT INTO CardItem VALUES(";
                        SQL2 += "'" + Cards[a2] + "',";
                        SQL2 += "'" + ItemId + "', '') ;";

                        _SQLite.ExecuteSQLNoResult(SQL2);
                    }
                }
                else
                {
                    // When an item changes kind, its stored value is emptied in every card of the
                    // model, so no card keeps a value written under the previous kind.
                    SQL = "SELECT Kind FROM CardModelItem WHERE ModelId=" + Id +
                        " AND ItemId=" + ItemId + " ;";
                    long OldKind = GetLong(SQL);
                    if (OldKind != (long)CurrentItem.KindOfItem)
                    {
                        SQL = "SELECT CardID FROM Card WHERE ModelId=" + Id + " ;";
                        SQLiteDataReader Reader = _SQLite.ExecuteSQLSelect(SQL);
                        if (Reader.HasRows)
                        {
                            while (Reader.Read())
                            {
                                long CardId = Reader.GetInt64(0);
                                SQL = "UPDATE CardItem SET Value='' WHERE CardId=" + CardId +
                                            " AND ItemId=" + ItemId + " ;";
                                _SQLite.ExecuteSQLNoResult(SQL);

                            }
                        }
                    }

                    SQL = "UPDATE CardModelItem SET ";
                    SQL += "Kind='" + (long)CurrentItem.KindOfItem + "',";
                    SQL += "KindExtId='" + CurrentItem.KindExtId + "',";
                    SQL += "Label='" + CheckText(CurrentItem.Label) + "',";
                    SQL += "Position='" + CurrentItem.Position + "',";
                    SQL += "InTitle='" + InTitle + "',";
                    SQL += "Color='" + CurrentItem.Color + "' ";
                    SQL += "WHERE ModelId=" + Id + " AND ItemId=" + ItemId + " ;";
                }
                _SQLite.ExecuteSQLNoResult(SQL);
            }
            for (int a = 0; a < ItemsKeys.Count; a++)
            {
                SQL = "DELETE FROM CardModelItem WHERE ModelId=" + Id +
                    " AND ItemId=" + ItemsKeys[a] + " ;";
                _SQLite.ExecuteSQLNoResult(SQL);
            }
            // Runs one DELETE per card and stale item, so 10 cards and 2 removed items run 20
            // statements.
            for (int a = 0; a < Cards.Count; a++)
            {
                for (int a2 = 0; a2 < ItemsKeys.Count; a2++)
                {
                    SQL = "DELETE FROM CardItem WHERE CardId=" + Cards[a] +
                        " AND ItemId=" + ItemsKeys[a2] + " ;";
                    _SQLite.ExecuteSQLNoResult(SQL);
                }
            }
        }
        /// <summary>
        /// Removes the model and its items, then removes each of its cards through RemoveCard,
        /// which also deletes the card's values and walks its links.
        /// </summary>
        public void RemoveCardModel(long iModelId)
        {
            String SQL;
            SQL = "DELETE FROM CardModel WHERE ModelId=" + iModelId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "DELETE FROM CardModelItem WHERE ModelId=" + iModelId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "SELECT CardId FROM Card WHERE ModelId=" + iModelId + ";";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {

                    long CardId = Results.GetInt64(0);
                    RemoveCard(CardId);
                }
            }
        }
        public void RemoveAllCardModels()
        {
            String SQL;
            SQL = "SELECT ModelId FROM CardModel ;";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    long CardId = Results.GetInt64(0);
                    RemoveCardModel(CardId);
                }
            }
        }
        /// <summary>
        /// Reads the model row by position (id, creation, update, name), then loads its items
        /// ordered by Position. Each item takes the model's timestamps.
        /// </summary>
        private CardModel GetCardModel(ref SQLiteDataReader iResults)
        {
            CardModel CurrentCardModel = null;
            long ModelId = iResults.GetInt64(0);
            string Name = iResults.GetString(3);
            CurrentCardModel = new CardModel(Name);
            CurrentCardModel.SetId(ModelId);
            CurrentCardModel.CreationTime = DateTime.FromBinary(iResults.GetInt64(1));
            CurrentCardModel.UpdateTime = DateTime.FromBinary(iResults.GetInt64(2));

            String SQL = "SELECT * FROM CardModelItem WHERE ModelId=" + ModelId + " ORDER BY Position;";
            SQLiteDataReader ItemResults = _SQLite.ExecuteSQLSelect(SQL);
            if (ItemResults.HasRows)
            {
                while (ItemResults.Read())
                {
                    CardModelItem CurrentItem = new CardModelItem(ModelId);
                    CurrentItem.SetId(ItemResults.GetInt64(0));
                    CurrentItem.CreationTime = CurrentCardModel.CreationTime;
                    CurrentItem.UpdateTime = CurrentCardModel.UpdateTime;
                    CurrentItem.KindOfItem = (CardModelItem.Kind)ItemResults.GetInt64(2);
                    CurrentItem.KindExtId = ItemResults.GetInt64(3);
                    CurrentItem.Position = ItemResults.GetInt64(4);
                    if (ItemResults.GetInt64(5) == 0)
                    {
                        CurrentItem.IsInTitle = false;
                    }
                    else
                    {
                        CurrentItem.IsInTitle = true;
                    }
                    CurrentItem.Label = ItemResults.GetString(6);
                    // Color is read as a 32-bit integer.
                    CurrentItem.Color = ItemResults.GetInt32(7);

                    CurrentCardModel.AddItem(CurrentItem);
                }
            }
            return CurrentCardModel;
        }
        public CardModel GetCardModel(long iModelId)
        {
            CardModel CurrentModel = null;
            String SQL = "SELECT * FROM CardModel WHERE ModelId='" + iModelId + "' ;";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                CurrentModel = GetCardModel(ref Results);
            }
            return CurrentModel;
        }
        public List<CardModel> GetAllCardModels()
        {
            List<CardModel> List = new List<CardModel>();
            String SQL = "SELECT * FROM CardModel ORDER BY Name";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    List.Add(GetCardModel(ref Results));
                }
            }
            return List;
        }
        /// <summary>
        /// The name is trimmed before the exact comparison, so ' Pro ' and 'Pro' count as the same
        /// model.
        /// </summary>
        public bool ExistsCardModel(string iName)
        {
            bool Result = false;
            iName = iName.Trim();
            String SQL = "SELECT count(*) FROM CardModel WHERE Name='" + CheckText(iName) + "' ;";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                long Count = Results.GetInt64(0);
                if (Count > 0)
                {
                    Result = true;
                }
            }
            return Result;
        }
        /// <summary>
        /// Only Card.ModelId changes; the cards' CardItem rows keep the item ids they had under the
        /// old model.
        /// </summary>
        public void ChangeCardModel(long iOldModelId, long iNewModelId)
        {
            String SQL;
            SQL = "UPDATE Card SET ModelId='" + iNewModelId + "' WHERE ModelId=" + iOldModelId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);
        }
        #endregion
        #region Card
        /// <summary>
        /// Goes through Exists, which reads the first column of a matching row, here the card id.
        /// </summary>
        public bool ExistsCard(long iId)
        {
            string SQL = "SELECT * FROM Card WHERE CardId=" + iId;
            return Exists(SQL);
        }
        private long GetMaxCardId()
        {
            string SQL = "SELECT max(CardId) FROM Card";
            return (GetLong(SQL));
        }
        /// <summary>
        /// Saves the card row, with columns id, model id, creation, update, description. It then
        /// syncs values from the card's hashtable of item id to value. Existing item rows are
        /// updated, missing ones are inserted, and stored rows with no key in the hashtable are
        /// deleted. An update never changes the card's model; ChangeCardModel does that.
        /// </summary>
        public void AddOrUpdateCard(ref Card iCard)
        {
            string SQL;
            long Id = iCard.GetId();

            if (!ImportMode)
                iCard.UpdateTime = DateTime.Now;

            if ((Id < 0) || ImportMode)
            {
                if (Id < 0)
                {
                    Id = GetMaxCardId() + 1;
                    iCard.SetId(Id);
                    if (!ImportMode)
                        iCard.CreationTime = DateTime.Now;
                }
                SQL = "INSERT INTO Card VALUES(";
                SQL += "'" + Id + "',";
                SQL += "'" + iCard.GetModel().GetId() + "',";
                SQL += "'" + iCard.CreationTime.Ticks + "',";
                SQL += "'" + iCard.UpdateTime.Ticks + "',";
                SQL += "'" + CheckText(iCard.Description) + "') ;";
                _SQLite.ExecuteSQLNoResult(SQL);
            }
            else
            {
                SQL = "UPDATE Card SET ";
                SQL += " UpdateTime='" + iCard.UpdateTime.Ticks + "',";
                SQL += " Description='" + CheckText(iCard.Description) + "'";
                SQL += " WHERE CardId=" + Id + " ;";
                _SQLite.ExecuteSQLNoResult(SQL);
            }
            SQL = "SELECT ItemID FROM CardItem WHERE CardId=" + Id;
            List<long> ItemsKeys = GetIdList(SQL);

            Hashtable ItemsList = iCard.GetValuesHashtable();
            IDictionaryEnumerator enumerator = ItemsList.GetEnumerator();
            long ItemId;
            string Value;
            while (enumerator.MoveNext())
            {
                // Keys are cast to long, so the hashtable's keys must be boxed long values.
                ItemId = (long)enumerator.Key;
                Value = (string)enumerator.Value;
                if (!ItemsKeys.Contains(ItemId))
                {
                    SQL = "INSERT INTO CardItem VALUES(";
                    SQL += Id + ",";
                    SQL += ItemId + ",";
                    SQL += "'" + CheckText(Value) + "') ;";
                }
                else
                {
                    SQL = "UPDATE CardItem SET Value='" + CheckText(Value) +
                        "'  WHERE CardId=" + Id + " AND ItemId=" + ItemId + ";";
                }
                _SQLite.ExecuteSQLNoResult(SQL);
                // Whatever remains in ItemsKeys after the loop had no key in the hashtable, and is
                // deleted below.
                ItemsKeys.Remove(ItemId);
            }

            for (int a = 0; a < ItemsKeys.Count; a++)
            {
                SQL = "DELETE FROM CardItem WHERE CardId=" + Id + " AND ItemId=" + ItemsKeys[a] + ";";
                _SQLite.ExecuteSQLNoResult(SQL);
            }
        }
        /// <summary>
        /// Follows the same cascade as RemoveProject, keyed on the card. The card and its values go
        /// first. Then alerts, notes, projects and tasks joined to it by exactly one link row are
        /// removed, and finally its links. Linked projects go through RemoveProject with their own
        /// dependents. Because the card row is already gone, that call cannot come back here.
        /// </summary>
        public void RemoveCard(long iCardId)
        {
            String SQL;
            SQL = "DELETE FROM Card WHERE CardID=" + iCardId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);
            SQL = "DELETE FROM CardItem WHERE CardID=" + iCardId + ";";
            _SQLite.ExecuteSQLNoResult(SQL);

            List<Alert> Alerts = new List<Alert>();
            GetLinks(LinkKeyCard, iCardId, ref Alerts);
            foreach (Alert CurrentAlert in Alerts)
            {
                long Count = GetLinksCount(DataManager.LinkKeyCard, iCardId, DataManager.LinkKeyAlert, CurrentAlert.GetId());
                if (Count == 1)
                {
                    RemoveAlert(CurrentAlert.GetId());
                }
            }
            List<Note> Notes = new List<Note>();
            GetLinks(LinkKeyCard, iCardId, ref Notes);
            foreach (Note CurrentNote in Notes)
            {
                long Count = GetLinksCount(DataManager.LinkKeyCard, iCardId, DataManager.LinkKeyNote, CurrentNote.GetId());
                if (Count == 1)
                {
                    RemoveNote(CurrentNote.GetId());
                }
            }
            List<Project> Projects = new List<Project>();
            GetLinks(LinkKeyCard, iCardId, ref Projects);
            foreach (Project CurrentProject in Projects)
            {
                long Count = GetLinksCount(DataManager.LinkKeyCard, iCardId, DataManager.LinkKeyProject, CurrentProject.GetId());
                if (Count == 1)
                {
                    RemoveProject(CurrentProject.GetId());
                }
            }
            List<Kernel.Task> Tasks = new List<Kernel.Task>();
            GetLinks(LinkKeyCard, iCardId, ref Tasks);
            foreach (Kernel.Task CurrentTask in Tasks)
            {
                long Count = GetLinksCount(DataManager.LinkKeyCard, iCardId, DataManager.LinkKeyTask, CurrentTask.GetId());
                if (Count == 1)
                {
                    RemoveTask(CurrentTask.GetId());
                }
            }
            RemoveLinks(LinkKeyCard, iCardId);
        }
        /// <summary>
        /// Loads the card's model with its items first and builds the card on it, then applies
        /// every stored value. A value row whose item id is not in the model is still passed to
        /// SetValue.
        /// </summary>
        public Card GetCard(long iCardID)
        {
            Card CurrentCard = null;
            String SQL = "SELECT * FROM Card WHERE CardID=" + iCardID + " ORDER BY CreationTime";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows && Results.Read())
            {
                long ModelId = Results.GetInt64(1);
                CardModel CurrentModel = GetCardModel(ModelId);
                CurrentCard = new Kernel.Card(CurrentModel);
                CurrentCard.SetId(Results.GetInt64(0));
                CurrentCard.CreationTime = DateTime.FromBinary(Results.GetInt64(2));
                CurrentCard.UpdateTime = DateTime.FromBinary(Results.GetInt64(3));
                CurrentCard.Description = Results.GetString(4);
                String SQL2 = "SELECT ItemID, Value FROM CardItem WHERE CardID=" + iCardID;
                SQLiteDataReader Results2 = _SQLite.ExecuteSQLSelect(SQL2);
                if (Results2.HasRows)
                {
                    while (Results2.Read())
                    {
                        long ItemId = Results2.GetInt64(0);
                        string ItemValue = Results2.GetString(1);
                        CurrentCard.SetValue(ItemId, ItemValue);
                    }
                }
            }
            return CurrentCard;
        }
        /// <summary>
        /// Returns the cards of one model in id order. Each card is loaded with its own queries,
        /// which reload the model every time.
        /// </summary>
        public List<Card> GetAllCards(CardModel iModel)
        {
            List<Card> CardsList = new List<Card>();
            String SQL = "SELECT CardID FROM Card WHERE ModelID=" + iModel.GetId() + " ORDER BY CardID";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    Card CurrentCard = GetCard(Results.GetInt64(0));
                    CardsList.Add(CurrentCard);
                }
            }
            return CardsList;
        }
        public List<Card> GetAllCards()
        {
            List<Card> CardsList = new List<Card>();
            String SQL = "SELECT * FROM CardModel ORDER BY Name";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    CardModel Model = GetCardModel(ref Results);
                    // For example, models A with cards 1, 2 and B with card 3 give [1, 2] and then
                    // [3, 1, 2]. Models come out in reverse name order, while each model's cards
                    // stay in id order.
                    List<Card> Cards = GetAllCards(Model);
                    // A l'envers, les derniers d'abord
                    CardsList.InsertRange(0, Cards);
                }
            }
            return CardsList;
        }
        /// <summary>
        /// count(*) returns exactly one row, which is 0 on an empty table; the loop keeps the last
        /// value it reads.
        /// </summary>
        public long GetCardsCount()
        {
            long count = 0;
            String SQL = "SELECT count(*) FROM Card";
            SQLiteDataReader Results = _SQLite.ExecuteSQLSelect(SQL);
            if (Results.HasRows)
            {
                while (Results.Read())
                {
                    count = Results.GetInt64(0);
                }
            }
            return count;

        }
        #endregion
    }
}
