/*
 * Maps symbolic text keys, grouped into one enum per kind of user-interface text, to display
 * strings held in one Hashtable per group. The constructor creates the empty tables and then calls
 * SetLanguage, which records the language and, for either defined Language value, refills every
 * table through BuildFrenchTexts. The tables must exist before that call because the builder
 * clears them. Callers read strings through one GetText overload per text enum, plus three
 * overloads that first map Kernel priority, project status and task kind values onto EnumTxt keys.
 * GetKindNames picks its array from m_Language directly rather than from any table.
 */
using System;
using System.Collections;

using Kernel;

namespace Localization
{
	/// <summary>
	/// This class is used to translate in any languages supported
	/// all the texts used in the application (including error messages)
	/// </summary>
	public class Translation
	{	
		/// <summary>
		/// The list of form texts
		/// </summary>
		public enum FormTxt
		{
			/// <summary>
			/// Each member is a key into m_FormTexts. A member with no entry added by
			/// BuildFrenchTexts makes GetText(FormTxt) return null rather than throw, because a
			/// Hashtable lookup on a missing key yields null.
			/// </summary>
			AddLink,
			CardModelName,
			Confirmation,
			EditAlert,
			EditCardModel,
			EditNote,
			EditProject,
			EditTask,
			Error,
			Warning,
			DefinedListEdition,
			DefinedListName,
			Information,
			MainForm,
			Params,
			About,
			ImportTxt,
			Print,
			Update
		}

		/// <summary>
		/// The list of menu texts
		/// </summary>
		public enum MenuTxt
		{
			/// <summary>
			/// Keys into m_MenuTexts. The order of members here does not matter to lookups, since
			/// the table is keyed by the boxed enum value, not by position.
			/// </summary>
			File,
			Exit,
			Import,
			FileTxt,
			FileXml,
			Export,
			Edit,			
			AddAlert,
			AddCard,
			AddCardLink,
			AddCardModel,
			AddDocument,
			AddList,
			AddMail,
			AddNote,
			AddProject,
			AddProjectLink,
			AddTask,
			RemoveCard,
			RemoveProject,			
			CardModelEdition,
			DefinedListEdition,
			AttachDoc,
			Settings,
			Params,
			SettingsLanguage,
			SettingsLanguageEnglish,
			SettingsLanguageFrench,	
			Refresh,
			DataBase,
			ResetBase,
			RemoveDuplicates,
			Help,
			Web,
			Contact,
			About,	
			Registration
		}

		/// <summary>
		/// The list of messages texts
		/// </summary>
		public enum MessageTxt
		{			
			 /// <summary>
			 /// Keys into m_MessageTexts. Some of these texts end with a question, so callers
			 /// display them as yes/no confirmations.
			 /// </summary>
			 ExpiredLicence,
			 SaveModelConfirmation,
			 DeleteModelConfirmation,
			 DeleteCardConfirmation,
			 DeleteProjectConfirmation,
			 SaveListConfirmation,
			 DeleteDefinedListConfirmation,
			 DeleteReservedDefinedList,
			 ResetBaseConfirmation,
			 TitleError,
			 ModelError,
			 ModelExistError,
			 DescriptionError,
			 TaskHourError,
			 TaskBeginHourError,
			 TaskEndHourError,
			 NewVersion,
			 Version,
			 CheckNewVersion,
			 SerialHelp,
			 SerialNotRequired,
			 SerialRequired,
			 ImportOk,
			 ExportOk,
			 ExitQuestion,
			 TaskExistsError,
			 CardModelItemLabelError,
			 PanningHoursError
		}

		/// <summary>
		/// The list of columns texts
		/// </summary>
		public enum ColumnTxt
		{
			/// <summary>
			/// Keys into m_ColumnTexts, read through GetText(ColumnTxt).
			/// </summary>
			Column,
			Item,
			Property,
			Value,
			InTitle,
			Kind,
			KindExt,
			CreationDate,
			UpdateDate
		}

		/// <summary>
		/// The list of button texts
		/// </summary>
		public enum ButtonTxt
		{
			/// <summary>
			/// Keys into m_ButtonTexts, read through GetText(ButtonTxt).
			/// </summary>
			Ok,
			Cancel,
			New,
			Add,
			Delete,
			DeleteLink,
			Rename,
			Up,
			Down,
			Repeat,
			Search,
			Color,
			Save,
			Print,
			Start,
			Close
		}

		/// <summary>
		/// The list of misc texts
		/// </summary>
		public enum MiscTxt
		{
			/// <summary>
			/// Keys into _MiscTexts. Several members here, such as Start and Search, share names
			/// with members of other enums but are stored in a separate table, so the two never
			/// collide.
			/// </summary>
			Licence,
			Planning,
			RendezVous,
			Name,
			TaskAlert,
			TaskAlertTime,
			TaskKind,
			TaskKindFull,
			Status,
			Priority,
			Files,
			Title,
			Date,
			Schedule,
			Info,
			Description,
			Start,
			End,
			Hour,
			Minute,
			Days,
			Weeks,
			Months,
			Years,
			Resume,
			AlertsPast,
			AlertsToday,
			AlertsWeek,
			AlertsMonth,
			AlertsNext,
			NotesRecent,
			NotesOld,
			ProjectsCurrent,
			ProjectsPast,
			Links,
			ModelDefinition,
			AlertToday,
			AlertLate,
			Display,
			Account,
			Misc,
			Separator,
			HasQuote,
			HasColumnName,
			Preview,
			FirstLine,
			GUID,
			Mail,
			Serial,
			Search,
			Searchs,
			Results,
			AlertsMonitoring,
			Ghost,
			Today,
			TasksLate,
			ValidKey,
			InvalidKey,
			DataKind,
			DataBrowser,
			PlanningPreview,
			UnregisteredVersion,
			CurrentWeek,
			AgendaHours,
			Relevance,
			Occurrence,
			Extract,
			ResultNear
		}

		/// <summary>
		/// The list of texts in enumerations
		/// </summary>
		public enum EnumTxt
		{
			/// <summary>
			/// Keys into m_EnumTexts. They are reached either directly through GetText(EnumTxt) or
			/// indirectly through the three overloads that translate Kernel enum values into these
			/// members.
			/// </summary>
			PriorityLow,
			PriorityMedium,
			PriorityHigh,
			PriorityVeryHigh,
			ActionStatusNotConfirmed,
			ActionStatusConfirmed,
			ActionStatusPostponed,
			ActionStatusStarted,
			ActionStatusFinished,
			TaskKindUndefined,
			TaskKindRdv,
			TaskKindMeeting,
			TaskKindPhone,
			TaskKindMail
		}

		/// <summary>
		/// The list of kernel openable objects texts
		/// </summary>
		public enum KernelTxt
		{
			/// <summary>
			/// Keys into m_KernelTexts. Singular and plural forms are separate members, so each one
			/// needs its own entry.
			/// </summary>
			Alerts,
			Alert,
			Cards,
			Card,
			CardModel,
			Documents,
			DefindedList,
			Mails,
			Notes,
			Note,
			Projects,
			Project,
			NewProjectTitle,
			Tasks,
			Task,
			NewTaskTitle
		}

		/// <summary>
		/// The list of the available languages
		/// </summary>
		public enum Language
		{
			/// <summary>
			/// Both m_Language and the switches in SetLanguage and GetKindNames branch on these two
			/// values. Any other value hits a default case that leaves the tables or the result
			/// untouched.
			/// </summary>
			English,
			French,
		}

		/// <summary>
		/// Current language, set only by SetLanguage. GetKindNames reads it on every call.
		/// </summary>
		private Language m_Language;
		/// <summary>
		/// Each of the eight tables below maps one text enum to a string. They are created once in
		/// the constructor and then cleared and refilled in place whenever the language is set.
		/// </summary>
		private Hashtable m_FormTexts;
		private Hashtable m_MenuTexts;
		private Hashtable m_ColumnTexts;
		private Hashtable m_ButtonTexts;
		private Hashtable m_KernelTexts;
		private Hashtable _MiscTexts;
		private Hashtable m_EnumTexts;
		private Hashtable m_MessageTexts;

		/// <summary>
		///	The Constructor
		/// </summary>
		public Translation()
		{
			// All tables must be allocated before SetLanguage runs, because BuildFrenchTexts calls
			// Clear and Add on each one and would throw a NullReferenceException on a null field.
			m_FormTexts = new Hashtable();
			m_MenuTexts = new Hashtable();
			m_ColumnTexts = new Hashtable();			
			m_ButtonTexts = new Hashtable();
			m_KernelTexts = new Hashtable();
			_MiscTexts = new Hashtable();
			m_EnumTexts = new Hashtable();
			m_MessageTexts = new Hashtable();
			// A fresh instance starts in French, so GetText and GetKindNames return French strings
			// until SetLanguage is called with another value.
			SetLanguage(Language.French);
		}

		/// <summary>
		/// Change the current used language and initialize all text
		/// </summary>
		/// <param name="iLanguage">The new language</param>
		public void SetLanguage(Language iLanguage)
		{
			// The language is stored before the tables are rebuilt. GetKindNames depends on this
			// field, and the switch below branches on it.
			m_Language = iLanguage;
			// For an undefined Language value, the default case leaves every table holding
			// whatever it held before. m_Language still changes, though, so GetKindNames would
			// then return null.
			switch(m_Language)
			{
				case Language.English: 
					BuildFrenchTexts();
						break;
				case Language.French: 
					BuildFrenchTexts();
						break;
				default: 
					break;
			}
		}

		/// <summary>
		/// Get the translated text from form enumeration
		/// </summary>
		/// <param name="iTxt">The enumeration</param>
		public string GetText(FormTxt iTxt)
		{
			// The indexer returns object, and casting a null result to string gives null. A
			// missing key therefore reaches the caller as null instead of an exception.
			return (string)m_FormTexts[iTxt];
		}	

		/// <summary>
		/// Get the translated text from menu enumeration
		/// </summary>
		/// <param name="iTxt">The enumeration</param>
		public string GetText(MenuTxt iTxt)
		{
			// Same lookup pattern as the form overload, against the menu table.
			return (string)m_MenuTexts[iTxt];
		}	

		/// <summary>
		/// Get the translated text from column enumeration
		/// </summary>
		/// <param name="iTxt">The enumeration</param>
		public string GetText(ColumnTxt iTxt)
		{
			return (string)m_ColumnTexts[iTxt];
		}	

		/// <summary>
		/// Get the translated text from button enumeration
		/// </summary>
		/// <param name="iTxt">The enumeration</param>
		public string GetText(ButtonTxt iTxt)
		{
			return (string)m_ButtonTexts[iTxt];
		}	

		/// <summary>
		/// Get the translated text from misc enumeration
		/// </summary>
		/// <param name="iTxt">The enumeration</param>
		public string GetText(MiscTxt iTxt)
		{
			// The misc table is the field named with a leading underscore and no m prefix. It is
			// filled in the same way as the others.
			return (string)_MiscTexts[iTxt];
		}	

		/// <summary>
		/// Get the translated text from kernel enumeration
		/// </summary>
		/// <param name="iTxt">The enumeration</param>
		public string GetText(KernelTxt iTxt)
		{
			return (string)m_KernelTexts[iTxt];
		}	
				
		/// <summary>
		/// Get the translated text from enumeration enumeration
		/// </summary>
		/// <param name="iTxt">The enumeration</param>
		public string GetText(EnumTxt iTxt)
		{
			return (string)m_EnumTexts[iTxt];
		}	

		/// <summary>
		/// Get the translated text from message enumeration
		/// </summary>
		/// <param name="iTxt">The enumeration</param>
		public string GetText(MessageTxt iTxt)
		{
			// Message texts may contain embedded line breaks. ExpiredLicence, for example, carries
			// a \n between its two sentences.
			return (string)m_MessageTexts[iTxt];
		}	

		/// <summary>
		/// Get the translated kind names from Kernel.AttributeKind enumeration
		/// </summary>		
		public string[] GetKindNames()
		{
			// Stays null if m_Language matches neither case. Callers that index the result must
			// handle that.
			string[] lNames = null;

			
			// A new array is built on every call, so a caller can change the returned array
			// without affecting later calls. Both languages return eight names in the same
			// positional order.
			switch(m_Language)
			{
				case Language.English: 
					// English names, in the same positions as the French ones below: position 2 is
					// "Check" here and "Oui/Non" in French.
					lNames = new string[] {"String", "Number", "Check", "Date", "URL","Email", "List", "Contact"};
					break;
				case Language.French: 
					lNames = new string[] {"Texte", "Nombre", "Oui/Non", "Date", "URL","Email", "Liste", "Contact"};
					break;
				default: 
					break;
			}

			return lNames;
		}

		/// <summary>
		/// Builds the texts hashtables for the french language
		/// </summary>
		private void BuildFrenchTexts()
		{
			// Forms Texts
			m_FormTexts.Clear();
			// Clear runs before the Adds because Hashtable.Add throws ArgumentException on a key
			// that is already present. Without it, a second call to SetLanguage would fail on this
			// first Add.
			m_FormTexts.Add(FormTxt.AddLink, "Ajouter un lien");			
			m_FormTexts.Add(FormTxt.CardModelName, "Nom du modèle de fiche");
			m_FormTexts.Add(FormTxt.Confirmation, "Confirmation");
			m_FormTexts.Add(FormTxt.EditAlert, "Edition d'une alerte");
			m_FormTexts.Add(FormTxt.EditCardModel, "Edition des modèles de fiche");
			m_FormTexts.Add(FormTxt.EditNote, "Edition d'une note");
			m_FormTexts.Add(FormTxt.EditProject, "Edition d'un projet");
			m_FormTexts.Add(FormTxt.EditTask, "Edition d'une tache");
			m_FormTexts.Add(FormTxt.Error, "Erreur");
			m_FormTexts.Add(FormTxt.DefinedListEdition, "Edition des listes");
			m_FormTexts.Add(FormTxt.DefinedListName, "Nom de la liste");
			m_FormTexts.Add(FormTxt.Information, "Information");			
			m_FormTexts.Add(FormTxt.MainForm, "Fenvavo Contacts");
			m_FormTexts.Add(FormTxt.Params, "Gestion des paramètres");
			m_FormTexts.Add(FormTxt.About, "A propos de Fenvavo");
			m_FormTexts.Add(FormTxt.ImportTxt, "Import d'un fichier texte");
			m_FormTexts.Add(FormTxt.Warning, "Attention");
			m_FormTexts.Add(FormTxt.Print, "Aperçu avant impression");
			m_FormTexts.Add(FormTxt.Update, "Nouvelle version");

			// Menus Texts
			m_MenuTexts.Clear();
			// Entries are added in an order that differs from the enum declaration. Only the key
			// matters, so reordering these lines has no effect on lookups.
			m_MenuTexts.Add(MenuTxt.AddAlert, "Nouvelle alerte");
			m_MenuTexts.Add(MenuTxt.AddCard, "Nouvelle fiche");
			m_MenuTexts.Add(MenuTxt.AddCardLink, "Ajouter un lien vers une fiche existante");
			m_MenuTexts.Add(MenuTxt.AddCardModel, "Nouveau modèle de fiche");
			m_MenuTexts.Add(MenuTxt.AddDocument, "Nouveau document");
			m_MenuTexts.Add(MenuTxt.AddList, "Nouvelle liste");
			m_MenuTexts.Add(MenuTxt.AddMail, "Nouveau mail");
			m_MenuTexts.Add(MenuTxt.AddNote, "Nouvelle note");
			m_MenuTexts.Add(MenuTxt.AddProject, "Nouveau projet");
			m_MenuTexts.Add(MenuTxt.AddProjectLink, "Ajouter un lien vers un projet existant");
			m_MenuTexts.Add(MenuTxt.AddTask, "Nouvelle tache (rendez-vous, réunion, ...)");
			m_MenuTexts.Add(MenuTxt.RemoveCard, "Supprimer cette fiche");
			m_MenuTexts.Add(MenuTxt.RemoveProject, "Supprimer ce projet");
			m_MenuTexts.Add(MenuTxt.File, "Fichier");
			m_MenuTexts.Add(MenuTxt.Import, "Importer");
			m_MenuTexts.Add(MenuTxt.FileTxt, "Fichier Txt/Csv");
			m_MenuTexts.Add(MenuTxt.FileXml, "Fichier Xml");
			m_MenuTexts.Add(MenuTxt.Export, "Exporter");
			m_MenuTexts.Add(MenuTxt.Exit, "Quitter");
			m_MenuTexts.Add(MenuTxt.Edit, "Edition");
			m_MenuTexts.Add(MenuTxt.CardModelEdition, "Editer les modèles de fiche");
			m_MenuTexts.Add(MenuTxt.DefinedListEdition, "Editer les listes");			
			m_MenuTexts.Add(MenuTxt.AttachDoc, "Attacher un document");			
			m_MenuTexts.Add(MenuTxt.Settings, "Options");
			m_MenuTexts.Add(MenuTxt.Params, "Paramètres");
			m_MenuTexts.Add(MenuTxt.SettingsLanguage, "Langue");
			m_MenuTexts.Add(MenuTxt.SettingsLanguageEnglish, "Anglais");
			m_MenuTexts.Add(MenuTxt.SettingsLanguageFrench, "Francais");
			m_MenuTexts.Add(MenuTxt.DataBase, "Base de données");
			m_MenuTexts.Add(MenuTxt.ResetBase, "Réinitialiser la base de données");
			m_MenuTexts.Add(MenuTxt.RemoveDuplicates, "Suppression des doublons");
			m_MenuTexts.Add(MenuTxt.Refresh, "Actualiser");
			m_MenuTexts.Add(MenuTxt.Help, "?");
			// Both this menu text and the About entries below are plain strings, not formatted at
			// run time.
			m_MenuTexts.Add(MenuTxt.Web, "planner.example");
			m_MenuTexts.Add(MenuTxt.Contact, "Contact");
			m_MenuTexts.Add(MenuTxt.About, "A propos de Fenvavo");			
			m_MenuTexts.Add(MenuTxt.Registration, "Enregistrement");			


			// Columns Texts
			m_ColumnTexts.Clear();
			// Every ColumnTxt member gets exactly one entry here. Removing a line makes that
			// column header come back as null.
			m_ColumnTexts.Add(ColumnTxt.Column, "Colonne");
			m_ColumnTexts.Add(ColumnTxt.Item, "Item");	
			m_ColumnTexts.Add(ColumnTxt.Property, "Propiété");	
			m_ColumnTexts.Add(ColumnTxt.Value, "Valeur");	
			m_ColumnTexts.Add(ColumnTxt.Kind, "Type");
			m_ColumnTexts.Add(ColumnTxt.KindExt, "Type Ext");			
			m_ColumnTexts.Add(ColumnTxt.InTitle, "Titre");
			m_ColumnTexts.Add(ColumnTxt.CreationDate, "Création");
			m_ColumnTexts.Add(ColumnTxt.UpdateDate, "Modification");

			// Buttons Texts
			m_ButtonTexts.Clear();
			// Every ButtonTxt member gets one entry. Button and Misc tables both define Search,
			// with different texts: "Go !" here and "Chercher" in the misc table.
			m_ButtonTexts.Add(ButtonTxt.Ok, "Ok");
			m_ButtonTexts.Add(ButtonTxt.Cancel, "Annuler");
			m_ButtonTexts.Add(ButtonTxt.New, "Nouveau");
			m_ButtonTexts.Add(ButtonTxt.Add, "Ajouter");
			m_ButtonTexts.Add(ButtonTxt.Delete, "Supprimer");
			m_ButtonTexts.Add(ButtonTxt.DeleteLink, "Supprimer le lien vers");
			m_ButtonTexts.Add(ButtonTxt.Rename, "Renommer");
			m_ButtonTexts.Add(ButtonTxt.Up, "Monter");
			m_ButtonTexts.Add(ButtonTxt.Down, "Descendre");
			m_ButtonTexts.Add(ButtonTxt.Repeat, "Me rappeler dans");
			m_ButtonTexts.Add(ButtonTxt.Search, "Go !");
			m_ButtonTexts.Add(ButtonTxt.Color, "Couleur");
			m_ButtonTexts.Add(ButtonTxt.Save, "Sauver");
			m_ButtonTexts.Add(ButtonTxt.Print, "Imprimer");
			m_ButtonTexts.Add(ButtonTxt.Start, "Démarrer");
			m_ButtonTexts.Add(ButtonTxt.Close, "Fermer");

			// Kernel Texts
			m_KernelTexts.Clear();
			// Singular and plural entries are added separately, and every KernelTxt member,
			// including DefindedList, has one entry.
			m_KernelTexts.Add(KernelTxt.Alert, "Alerte");
			m_KernelTexts.Add(KernelTxt.Alerts, "Alertes");
			m_KernelTexts.Add(KernelTxt.Cards, "Fiches");
			m_KernelTexts.Add(KernelTxt.Card, "Fiche");
			m_KernelTexts.Add(KernelTxt.CardModel, "Modèle");
			m_KernelTexts.Add(KernelTxt.Documents, "Documents");
			m_KernelTexts.Add(KernelTxt.DefindedList, "Liste");
			m_KernelTexts.Add(KernelTxt.Mails, "Mails");
			m_KernelTexts.Add(KernelTxt.Notes, "Notes");
			m_KernelTexts.Add(KernelTxt.Note, "Note");			
			m_KernelTexts.Add(KernelTxt.Projects, "Projets");
			m_KernelTexts.Add(KernelTxt.Project, "Projet");
			m_KernelTexts.Add(KernelTxt.NewTaskTitle, "Nouvelle tache");
			m_KernelTexts.Add(KernelTxt.NewProjectTitle, "Nouveau projet");
			m_KernelTexts.Add(KernelTxt.Tasks, "Taches");
			m_KernelTexts.Add(KernelTxt.Task, "Tache");
			
			// Miscs Texts
			_MiscTexts.Clear();
			// Today and AlertsToday both map to "Aujourd'hui". They are distinct keys, so both
			// Adds succeed.
			_MiscTexts.Add(MiscTxt.Licence, "Licence");
			_MiscTexts.Add(MiscTxt.Planning, "Agenda");
			_MiscTexts.Add(MiscTxt.Resume, "Tableau de bord");
			_MiscTexts.Add(MiscTxt.RendezVous, "Mes taches");
			_MiscTexts.Add(MiscTxt.Name, "Nom");
			_MiscTexts.Add(MiscTxt.TaskAlert, "M'alerter des taches");
			_MiscTexts.Add(MiscTxt.TaskAlertTime, "Minutes avant");
			_MiscTexts.Add(MiscTxt.Status, "Status");
			_MiscTexts.Add(MiscTxt.Priority, "Priorité");
			_MiscTexts.Add(MiscTxt.TaskKind, "Type");
			_MiscTexts.Add(MiscTxt.TaskKindFull, "Type de tache");
			_MiscTexts.Add(MiscTxt.Files, "Fichiers");
			_MiscTexts.Add(MiscTxt.Title, "Titre");
			_MiscTexts.Add(MiscTxt.Date, "Date");
			_MiscTexts.Add(MiscTxt.Schedule, "Horaire");
			_MiscTexts.Add(MiscTxt.Info, "Infos");
			_MiscTexts.Add(MiscTxt.Description, "Description");
			_MiscTexts.Add(MiscTxt.Start, "Début");
			_MiscTexts.Add(MiscTxt.End, "Fin");
			_MiscTexts.Add(MiscTxt.Hour, "Heure");
			_MiscTexts.Add(MiscTxt.Minute, "Minute(s)");
			_MiscTexts.Add(MiscTxt.Days, "Jours");
			_MiscTexts.Add(MiscTxt.Weeks, "Semaines");
			_MiscTexts.Add(MiscTxt.Months, "Mois");
			_MiscTexts.Add(MiscTxt.Years, "Années");
			_MiscTexts.Add(MiscTxt.AlertsPast, "En retard");
			_MiscTexts.Add(MiscTxt.AlertsToday, "Aujourd'hui");
			_MiscTexts.Add(MiscTxt.AlertsWeek, "Cette semaine");
			_MiscTexts.Add(MiscTxt.AlertsMonth, "Ce mois");
			_MiscTexts.Add(MiscTxt.AlertsNext, "Prochains mois");
			_MiscTexts.Add(MiscTxt.NotesRecent, "Récentes");
			_MiscTexts.Add(MiscTxt.NotesOld, "Anciennes");
			_MiscTexts.Add(MiscTxt.ProjectsCurrent, "En cours");
			_MiscTexts.Add(MiscTxt.ProjectsPast, "Anciens");
			_MiscTexts.Add(MiscTxt.Links, "Liens");
			_MiscTexts.Add(MiscTxt.ModelDefinition, "Définition du modèle");
			_MiscTexts.Add(MiscTxt.AlertToday, "Alertes du jour");
			_MiscTexts.Add(MiscTxt.AlertLate, "Alertes en retard");
			_MiscTexts.Add(MiscTxt.Display, "Affichage");
			_MiscTexts.Add(MiscTxt.Account, "Compte");
			_MiscTexts.Add(MiscTxt.Misc, "Divers");
			_MiscTexts.Add(MiscTxt.Separator, "Separateur");
			// The \" escape puts a literal double quote inside the displayed text, giving Avec
			// guillemets (").
			_MiscTexts.Add(MiscTxt.HasQuote, "Avec guillemets (\")");
			_MiscTexts.Add(MiscTxt.HasColumnName, "La première ligne contient le nom des champs");
			_MiscTexts.Add(MiscTxt.Preview, "Aperçu");
			_MiscTexts.Add(MiscTxt.FirstLine, "1ere ligne");
			_MiscTexts.Add(MiscTxt.GUID, "Identifiant de base de données");
			_MiscTexts.Add(MiscTxt.Mail, "Email");
			_MiscTexts.Add(MiscTxt.Serial, "Clé d'enregistrement");
			_MiscTexts.Add(MiscTxt.Search, "Chercher");
			_MiscTexts.Add(MiscTxt.Searchs, "Recherches");
			_MiscTexts.Add(MiscTxt.Results, "Résultats de la recherche");
			_MiscTexts.Add(MiscTxt.AlertsMonitoring, "Suivi des alertes");
			_MiscTexts.Add(MiscTxt.Ghost, "Objets non affectés");
			_MiscTexts.Add(MiscTxt.Today, "Aujourd'hui");
			_MiscTexts.Add(MiscTxt.TasksLate, "Taches en retard");
			_MiscTexts.Add(MiscTxt.Relevance, "Pertinence");
			_MiscTexts.Add(MiscTxt.Occurrence, "Occurrences");
			_MiscTexts.Add(MiscTxt.Extract, "Extrait");
			_MiscTexts.Add(MiscTxt.ValidKey, "Clé valide");
			_MiscTexts.Add(MiscTxt.InvalidKey, "Clé invalide");
			_MiscTexts.Add(MiscTxt.DataKind, "Type de données");
			_MiscTexts.Add(MiscTxt.DataBrowser, "Explorateur de données");
			_MiscTexts.Add(MiscTxt.PlanningPreview, "Agenda du jour");
			_MiscTexts.Add(MiscTxt.UnregisteredVersion, "Version non enregistrée");
			_MiscTexts.Add(MiscTxt.CurrentWeek, "Semaine courante");
			_MiscTexts.Add(MiscTxt.AgendaHours, "Plage horaire de l'agenda");
			_MiscTexts.Add(MiscTxt.ResultNear, "Proche");
			
			// Enum Texts
			m_EnumTexts.Clear();
			// The three Kernel-mapping GetText overloads below fall back on PriorityMedium,
			// ActionStatusNotConfirmed and TaskKindUndefined. Those entries must stay present, or
			// the fallbacks would return null.
			m_EnumTexts.Add(EnumTxt.PriorityLow, "Basse");
			m_EnumTexts.Add(EnumTxt.PriorityMedium, "Moyenne");
			m_EnumTexts.Add(EnumTxt.PriorityHigh, "Haute");
			m_EnumTexts.Add(EnumTxt.PriorityVeryHigh, "Très haute");
			m_EnumTexts.Add(EnumTxt.ActionStatusNotConfirmed, "A confirmer");
			m_EnumTexts.Add(EnumTxt.ActionStatusConfirmed, "Confirmé");
			m_EnumTexts.Add(EnumTxt.ActionStatusPostponed, "A Reporter");
			m_EnumTexts.Add(EnumTxt.ActionStatusStarted, "En cours");
			m_EnumTexts.Add(EnumTxt.ActionStatusFinished, "Terminé");	
			m_EnumTexts.Add(EnumTxt.TaskKindUndefined, "Autre");
			m_EnumTexts.Add(EnumTxt.TaskKindRdv, "Rendez-vous");
			m_EnumTexts.Add(EnumTxt.TaskKindMeeting, "Réunion");
			m_EnumTexts.Add(EnumTxt.TaskKindPhone, "Téléphone");
			m_EnumTexts.Add(EnumTxt.TaskKindMail, "Courrier/Mail");
			
			// Messageboxes Texts
			m_MessageTexts.Clear();
			// Clearing and refilling this last table completes the rebuild. Each of the eight
			// tables follows the same clear-then-add pattern.
			m_MessageTexts.Add(MessageTxt.ExpiredLicence, "La periode de validité de votre version de demonstration à expirée.\nRendez-vous sur planner.example pour obtenir la derniere version du logiciel");
			m_MessageTexts.Add(MessageTxt.SaveModelConfirmation, "Souhaitez vous sauvegarder ce modele de fiche ?");
			m_MessageTexts.Add(MessageTxt.DeleteModelConfirmation, "Etes vous certain de vouloir supprimer ce modele ?");
			m_MessageTexts.Add(MessageTxt.DeleteCardConfirmation, "Etes vous certain de vouloir supprimer ce contact ?");
			m_MessageTexts.Add(MessageTxt.DeleteProjectConfirmation, "Etes vous certain de vouloir supprimer ce projet ?");
			m_MessageTexts.Add(MessageTxt.SaveListConfirmation, "Souhaitez vous sauvegarder cette liste ?");
			m_MessageTexts.Add(MessageTxt.DeleteDefinedListConfirmation, "Etes vous certain de vouloir supprimer cette liste ?");
			m_MessageTexts.Add(MessageTxt.DeleteReservedDefinedList, "Il n'est pas possible de supprimer cette liste !");
			m_MessageTexts.Add(MessageTxt.ResetBaseConfirmation, "Etes vous certain de vouloir réinitialiser la base de données ?");
			m_MessageTexts.Add(MessageTxt.TitleError, "Le titre est obligatoire");
			m_MessageTexts.Add(MessageTxt.ModelError, "Le nom d'un nouveau modèle est obligatoire");
			m_MessageTexts.Add(MessageTxt.ModelExistError, "Ce nom de modèle existe déjà");
			m_MessageTexts.Add(MessageTxt.TaskHourError, "Les horaires ne sont pas corrects");
			m_MessageTexts.Add(MessageTxt.TaskBeginHourError, "L'heure de debut n'est pas correcte. Continuer malgré tout ?");
			m_MessageTexts.Add(MessageTxt.TaskEndHourError, "L'heure de fin n'est pas correcte. Continuer malgré tout ?");
			m_MessageTexts.Add(MessageTxt.DescriptionError, "La description est obligatoire");
			m_MessageTexts.Add(MessageTxt.NewVersion, "Une nouvelle version du logiciel 'Fenvavo' est disponible, pensez à exporter vos données avant d'installer la nouvelle version");
			m_MessageTexts.Add(MessageTxt.Version, "Version :");
			m_MessageTexts.Add(MessageTxt.CheckNewVersion, "Verifier les nouvelles versions au démarrage");
			m_MessageTexts.Add(MessageTxt.SerialHelp, "Obtenir votre clé d'enregistrement");
			// The number is concatenated into the string at run time, so this entry reads "... si
			// vous utilisez moins de 50 fiches." The next entry uses the same 50.
			m_MessageTexts.Add(MessageTxt.SerialNotRequired, "L'enregistrement n'est pas obligatoire si vous utilisez moins de " + 50 + " fiches.");
			m_MessageTexts.Add(MessageTxt.SerialRequired, "L'enregistrement est obligatoire lorsque vous utilisez plus de " + 50 +" fiches.");
			m_MessageTexts.Add(MessageTxt.ImportOk, "Import réussi");
			m_MessageTexts.Add(MessageTxt.ExportOk, "Export réussi");
			m_MessageTexts.Add(MessageTxt.ExitQuestion, "Quitter l'application ?");
			m_MessageTexts.Add(MessageTxt.TaskExistsError, "Les horaires empiètent sur les horaires d'une autre tâche. Continuer malgré tout ?");
			m_MessageTexts.Add(MessageTxt.CardModelItemLabelError, "Les labels des items doivent être unique (pas de doublons) et non vide.");
			// This text states a minimum range of 4 hours. The check that enforces it is done by
			// whichever caller shows this message.
			m_MessageTexts.Add(MessageTxt.PanningHoursError, "La plage horaire n'est pas correcte, elle doit être d'au minimum de 4 heures");
		}

		/// <summary>
		/// Get the translated text from priority enumeration
		/// </summary>
		/// <param name="iPriority">The enumeration</param>
		public string GetText(Kernel.Action.ActionPriority iPriority)
		{
			// Starts at PriorityMedium, so a priority value matching none of the four cases, such
			// as one cast from an out-of-range integer, is shown with the medium text "Moyenne".
			EnumTxt lEnum = EnumTxt.PriorityMedium;

			switch(iPriority)
			{
				case Kernel.Action.ActionPriority.Low: 
					lEnum = EnumTxt.PriorityLow;
						break;
				case Kernel.Action.ActionPriority.Medium: 
					lEnum = EnumTxt.PriorityMedium;
						break;
				case Kernel.Action.ActionPriority.High: 
					lEnum = EnumTxt.PriorityHigh;
						break;
				case Kernel.Action.ActionPriority.VeryHigh: 
					lEnum = EnumTxt.PriorityVeryHigh;
						break;
				default: 
					break;
			}
			// The lookup goes through the same table as GetText(EnumTxt), so the result follows
			// whatever BuildFrenchTexts last stored.
			return (string)m_EnumTexts[lEnum];
		}	

		/// <summary>
		/// Get the translated text from status enumeration
		/// </summary>
		/// <param name="iStatus">The enumeration</param>
		public string GetText(Kernel.Project.ProjectStatus iStatus)
		{
			// Defaults to the not-confirmed key. An unmatched status value therefore displays "A
			// confirmer" rather than null.
			EnumTxt lEnum = EnumTxt.ActionStatusNotConfirmed;

			// Each ProjectStatus case maps to the EnumTxt member with the ActionStatus prefix and
			// the same suffix, for example Started to ActionStatusStarted, giving "En cours".
			switch(iStatus)
			{
				case Kernel.Project.ProjectStatus.NotConfirmed: 
					lEnum = EnumTxt.ActionStatusNotConfirmed;
						break;
				case Kernel.Project.ProjectStatus.Confirmed: 
					lEnum = EnumTxt.ActionStatusConfirmed;
						break;
				case Kernel.Project.ProjectStatus.Postponed: 
					lEnum = EnumTxt.ActionStatusPostponed;
						break;
				case Kernel.Project.ProjectStatus.Started: 
					lEnum = EnumTxt.ActionStatusStarted;
						break;
				case Kernel.Project.ProjectStatus.Finished: 
					lEnum = EnumTxt.ActionStatusFinished;
						break;
				default: 
					break;
			}
			return (string)m_EnumTexts[lEnum];
		}	

		/// <summary>
		/// Get the translated text from task kind enumeration
		/// </summary>
		/// <param name="iKind">The enumeration</param>
		public string GetText(Kernel.Task.TaskKind iKind)
		{
			// Defaults to TaskKindUndefined, whose French text is "Autre", so any unmatched kind
			// is shown as "other".
			EnumTxt lEnum = EnumTxt.TaskKindUndefined;

			switch(iKind)
			{
				case Kernel.Task.TaskKind.Undefined: 
					lEnum = EnumTxt.TaskKindUndefined;
						break;
				// Rdv maps to the key named TaskKindRdv.
				case Kernel.Task.TaskKind.Rdv: 
					lEnum = EnumTxt.TaskKindRdv;
						break;
				case Kernel.Task.TaskKind.Meeting: 
					lEnum = EnumTxt.TaskKindMeeting;
						break;
				case Kernel.Task.TaskKind.Phone: 
					lEnum = EnumTxt.TaskKindPhone;
						break;
				case Kernel.Task.TaskKind.Mail: 
					lEnum = EnumTxt.TaskKindMail;
						break;				
				default: 
					break;
			}
			// Every path through the switch, including the default, leaves lEnum set to a key that
			// BuildFrenchTexts adds. This lookup therefore returns a string whenever the tables
			// have been built.
			return (string)m_EnumTexts[lEnum];
		}	
	}
}
