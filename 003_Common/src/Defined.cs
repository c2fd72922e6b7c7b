namespace Common
{
    /// <summary>
    /// Application-wide constants. Colour values are stored as signed integers, some as strings.
    /// </summary>
    public class Defined
    {
        //heure de début de la journée
        public const int TaskMinHour	=	8;

        //heure de fin de la journée
        public const int TaskMaxHour	=	20;

        //couleur par défaut des titres
        public const int DefaultColorTitle	=	-6966;

        //couleur par défaut pour les lignes spéciales
        public const int DefaultColorSpecial	=	-4079105;

        //nombre de jours pour passer une alerte à "bientôt"
        public const int SoonNbDays	=	8;

        //couleur CouleurJourPontSysteme
        public const string DefaultColor1	=	"-128";
        //CouleurJourFerieFrReg
        public const string DefaultColor2	=	"-21157";
        //CouleurJourFerieJuReg
        public const string DefaultColor3	=	"-4210689";
        //CouleurJourFerieProv
        public const string DefaultColor4	=	"-32640";
        //CouleurJourSpecial
        public const string DefaultColor5	=	"-8323200";

        //URL de schedulia
        public const string ScheduliaMainURL	=	"http://www.planner.example";

        //email de contact
        public const string ScheduliaMail	=	"contact@planner.example";

        //sujet de l'email de contact pour les bugs
        public const string ScheduliaMailBugSubject	=	"[Schedulia] Automatic Bug Report";

        //URL des informations de version
        public const string VersionsURL	=	ScheduliaMainURL + "/versions.xml";

        //URL des informations d'auditoire
        public const string AudienceURL	=	ScheduliaMainURL + "/soft_audience.php";

        //version actuelle
        public const string CurrentMajorVersion	=	"1";

        //version actuelle
        public const string CurrentVersion	=	"1.6";

        //date de versuion actuelle
        public const string CurrentVersionDate	=	"29/07/2009 00:00:00";

        //copyright
        public const string Copyright	=	"Copyright (C) 2008-2009";

        public const string CopyrightName	=	"Pierre Martin";

        //nombre maximal d'entrées de texte sans clé
        public const int RegistrationLimit	=	50;

        /// <summary>
        /// Used elsewhere as a horizontal spacing value.
        /// </summary>
        public const	int ControlXSpace	=	6;

        /// <summary>
        /// In .NET custom formats, '/' becomes the current culture's date separator unless escaped,
        /// so output can differ by culture.
        /// </summary>
        public const	string DateFormat	=	"yyyy/MM/dd";

        /// <summary>
        /// Same culture rule for '/'; HH is the 24-hour clock.
        /// </summary>
        public const	string DateTimeFormat	=	"yyyy/MM/dd - HH:mm";
    }


    /// <summary>
    /// Paths starting with "./" resolve against the process working directory, not the executable
    /// folder.
    /// </summary>
    public class DefinedFiles
    {

        #region	static members

        //images du treeview
        public const string AlertsFile	=	"./Resources/alerts.png";
        public const string AlertFile	=	"./Resources/alert.png";
        /// <summary>
        /// Cards, documents and mails use the same image for the group and the single item.
        /// </summary>
        public const string CardsFile	=	"./Resources/card.png";
        public const string CardFile	=	"./Resources/card.png";
        public const string CardModelFile	=	"./Resources/card_model.png";
        public const string DocumentsFile	=	"./Resources/document.png";
        public const string DocumentFile	=	"./Resources/document.png";
        public const string MailsFile	=	"./Resources/mail.png";
        public const string MailFile	=	"./Resources/mail.png";
        public const string NotesFile	=	"./Resources/notes.png";
        public const string NoteFile	=	"./Resources/note.png";
        public const string ProjectsFile	=	"./Resources/projects.png";
        public const string ProjectFile	=	"./Resources/project.png";
        public const string TasksFile	=	"./Resources/tasks.png";
        public const string TaskFile	=	"./Resources/task.png";
        public const string AddAlertFile	=	"./Resources/add_alert.png";
        public const string AddCardFile	=	"./Resources/add_card.png";
        public const string AddDocFile	=	"./Resources/add_doc.png";
        public const string AddNoteFile	=	"./Resources/add_note.png";
        public const string AddProjectFile	=	"./Resources/add_project.png";
        public const string AddTaskFile	=	"./Resources/add_task.png";
        public const string RemoveFile	=	"./Resources/remove.png";
        public const string PrintFile	=	"./Resources/print.png";
        public const string FolderFile	=	"./Resources/folder.png";
        public const string RefreshFile	=	"./Resources/refresh.png";
        public const string AgendaFile	=	"./Resources/agenda.png";
        public const string ResumeFile	=	"./Resources/resume.png";
        public const string ResultsFile	=	"./Resources/results.png";
        public const string GhostFile	=	"./Resources/ghost.png";
        public const string WebFile	=	"./Resources/web.png";
        public const string KeyFile	=	"./Resources/key.png";
        public const string ExploreFile	=	"./Resources/explore.png";
        public const string SearchFile	=	"./Resources/search.png";

        //nom du fichier créé lors de l'exports des grilles
        public const string ExportedGridFile	=	"./GridTmp.png";

        #endregion

    }
}
