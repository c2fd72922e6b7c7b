using System;
using System.IO;
using System.Data;
using System.Data.SQLite;
using Kernel;

namespace Data
{
	/// <summary>
	/// Encapsulation du gestionnaire de base de données
	/// </summary>
	public class SQLite
	{
		private string						_Filename;						//SQLite data filename path
		private SQLiteConnection	_Connection;					//DB connection
		private SQLiteTransaction	_Transaction;					//current transaction

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="iFilename"></param>
		public SQLite(string iFilename)
		{
			// Checked before anything else: a missing file gets the full schema built, an existing
			// one is opened as is.
			bool vBuild = !File.Exists(iFilename);
			_Filename = iFilename;

			if (vBuild)
				BuildBase();
			else
				Open();

			// Both branches leave _Connection assigned, so only its state needs checking here.
			if (_Connection.State != ConnectionState.Open)
				throw new Exception("Database connection error");
		}

		/// <summary>
		/// Validation des modifications
		/// </summary>
		public void CommitTransaction()
		{
			_Transaction.Commit();
			_Transaction = null;
		}

		/// <summary>
		/// Démarrage d'une transaction
		/// </summary>
		public void StartTransaction()
		{
			_Transaction = _Connection.BeginTransaction();
		}

		/// <summary>
		/// Annulation des modifications
		/// </summary>
		public void RollbackTransaction()
		{
			_Transaction.Rollback();
			_Transaction = null;
		}

		/// <summary>
		/// Exécution d'une requête SQL
		/// </summary>
		/// <param name="iReqSQL">Requête SQL éxécutée</param>
		public void ExecuteSQLNoResult(string iReqSQL)
		{
			SQLiteCommand	vCmd = new SQLiteCommand(iReqSQL, _Connection);
			vCmd.ExecuteNonQuery();
		}


		/// <summary>
		/// Exécution d'une requête SQL avec résultat Chaine de caractères
		/// </summary>
		/// <param name="iReqSQL">RequêteSQL exécutée</param>
		/// <returns>Chaine résultat</returns>
		public string ExecuteSQLString(string iReqSQL)
		{
			SQLiteCommand	vCmd = new SQLiteCommand(iReqSQL, _Connection);
			Object vResult = vCmd.ExecuteScalar();
			// ExecuteScalar gives null when the query returns no row, and this returns null then.
			// A NULL column value comes back as DBNull, which this cast rejects.
			return (string)vResult;
		}

		/// <summary>
		/// Exécution d'une requête SQL avec résultat numérique
		/// </summary>
		/// <param name="iReqSQL">RequêteSQL exécutée</param>
		/// <returns>Valeur résultat</returns>
		public Int64 ExecuteSQLNumber(string iReqSQL)
		{
			SQLiteCommand	vCmd = new SQLiteCommand(iReqSQL, _Connection);
			Object vResult = vCmd.ExecuteScalar();
			// The result must be a boxed Int64, which is how SQLite integers come back. A null or
			// DBNull result throws here.
			return (Int64)vResult;
		}

		/// <summary>
		/// Exécution d'une requête SQL de selection - Retourne un accés sur le résultat
		/// </summary>
		/// <param name="iReqSQL">RequêteSQL exécutée</param>
		/// <returns>Résultat à parcourir</returns>
		public SQLiteDataReader ExecuteSQLSelect(string iReqSQL)
		{
			SQLiteCommand	vCmd = new SQLiteCommand(iReqSQL, _Connection);
			// The reader stays bound to _Connection and can only be read while that connection is
			// open.
			return vCmd.ExecuteReader();
		}

		public void BuildBase()
		{
			// The connection is closed before deleting so the file is not held open.
			Close();
			File.Delete(_Filename);
			// Opening a connection on a missing file makes SQLite create an empty one, which the
			// statements below fill.
			Open();
			try
			{
				// With NOCASE, comparisons on Name ignore case, so two names differing only in
				// case clash under the (ModelId, Name) key.
				ExecuteSQLNoResult("CREATE TABLE CardModel(ModelId INTEGER, CreationTime INTEGER, UpdateTime INTEGER, Name TEXT COLLATE NOCASE, PRIMARY KEY(ModelId, Name))");
				ExecuteSQLNoResult("CREATE INDEX CardModelIndex ON CardModel (ModelId)");
				
				ExecuteSQLNoResult("CREATE TABLE CardModelItem(ItemId INTEGER, ModelId INTEGER, Kind INTEGER, KindExtId INTEGER, Position INTEGER, InTitle INTEGER, Label TEXT COLLATE NOCASE, Color INTEGER, PRIMARY KEY(ItemId, ModelId))");
				ExecuteSQLNoResult("CREATE INDEX CardModelItemIndex1 ON CardModelItem (ModelId)");

				ExecuteSQLNoResult("CREATE TABLE Card(CardId INTEGER, ModelId INTEGER, CreationTime INTEGER, UpdateTime INTEGER COLLATE NOCASE, Description TEXT COLLATE NOCASE, PRIMARY KEY(CardId, ModelId))");
				ExecuteSQLNoResult("CREATE INDEX CardIndex1 ON Card (CardId)");
				ExecuteSQLNoResult("CREATE INDEX CardIndex2 ON Card (ModelId)");

				ExecuteSQLNoResult("CREATE TABLE CardItem(CardId INTEGER, ItemId INTEGER, Value TEXT COLLATE NOCASE, PRIMARY KEY(CardId, ItemId))");
				ExecuteSQLNoResult("CREATE INDEX CardItemIndex1 ON CardItem (CardId)");
				
				ExecuteSQLNoResult("CREATE TABLE List(ListId INTEGER, CreationTime INTEGER, UpdateTime INTEGER, Kind INTEGER, Name TEXT COLLATE NOCASE, PRIMARY KEY(ListId))");
				ExecuteSQLNoResult("CREATE INDEX ListIndex1 ON List (ListId)");

				ExecuteSQLNoResult("CREATE TABLE ListItem(ListId INTEGER, ItemId INTEGER, Label TEXT COLLATE NOCASE, PRIMARY KEY(ListId, ItemId))");
				ExecuteSQLNoResult("CREATE INDEX ListListItem1 ON ListItem (ListId)");

				ExecuteSQLNoResult("CREATE TABLE Note(NoteId INTEGER, CreationTime INTEGER, UpdateTime INTEGER, Title TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE, PRIMARY KEY(NoteId))");

				ExecuteSQLNoResult("CREATE TABLE Document(DocumentId INTEGER, CreationTime INTEGER, UpdateTime INTEGER, FileName TEXT COLLATE NOCASE, PRIMARY KEY(DocumentId))");

				ExecuteSQLNoResult("CREATE TABLE Alert(AlertId INTEGER, CreationTime INTEGER, UpdateTime INTEGER, Priority INTEGER, Title TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE, AlertTime INTEGER, RepeatUnit INTEGER, RepeatValue INTEGER, PRIMARY KEY(AlertId))");
				
				ExecuteSQLNoResult("CREATE TABLE Project(ProjectId INTEGER, CreationTime INTEGER, UpdateTime INTEGER, Priority INTEGER, Title TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE, Status INTEGER, PRIMARY KEY(ProjectId))");
				
				ExecuteSQLNoResult("CREATE TABLE Task(TaskId INTEGER, CreationTime INTEGER, UpdateTime INTEGER, Priority INTEGER, Title TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE, Status INTEGER, Kind INTEGER, StartTime INTEGER, EndTime INTEGER, Position INTEGER, PRIMARY KEY(TaskId))");
				
				ExecuteSQLNoResult("CREATE TABLE Mail(MailId INTEGER, CreationTime INTEGER, UpdateTime INTEGER, Priority INTEGER, Title TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE, SendTime INTEGER, Status INTEGER, Sender TEXT COLLATE NOCASE, Object TEXT COLLATE NOCASE, Body TEXT COLLATE NOCASE, PRIMARY KEY(MailId))");

				// The four-column key allows at most one link per source and target pair.
				ExecuteSQLNoResult("CREATE TABLE Link(SourceKind TEXT, SourceId INTEGER, TargetKind TEXT, TargetId INTEGER, Status INTEGER, PRIMARY KEY(SourceKind, SourceId, TargetKind, TargetId))");

				// Setting names are compared case-insensitively, so each name appears at most
				// once.
				ExecuteSQLNoResult("CREATE TABLE Param(Name TEXT COLLATE NOCASE, Value TEXT COLLATE NOCASE, PRIMARY KEY(Name))");
			}
			catch (Exception vEx)
			{
				// A failed build removes the partial file, so the next construction rebuilds the
				// schema instead of opening an incomplete one; it is closed first so it can go.
				Close();
				File.Delete(_Filename);
				throw vEx;
			}
		}

		public void Open()
        {
			// Version=3 selects the SQLite 3 file format.
			string vConnectionString = "Data Source=" + _Filename + ";Version=3";
			_Connection = new SQLiteConnection(vConnectionString);
			_Connection.Open();
		}

		public void Close()
		{
			if (_Connection != null)
				_Connection.Close();
		}
	}
}
