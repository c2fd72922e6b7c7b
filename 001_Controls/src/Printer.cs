/*
 * Builds HTML strings for printing one kernel object (an alert, card, note, task or project) or a
 * standalone picture. SetKernel must run before any method that reads the static data manager or
 * translation: GetLinksHtml, GetHeadHtml and the object overload of GetHtml. GetHtml assembles a
 * page from the smaller fragment builders in a set order: head with stylesheet, title row with
 * icon and modification date, an attribute table or card grid, the description, then linked items.
 * Image and stylesheet references become absolute paths under the process's current directory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Localization;
using Kernel;
using Common;


namespace Controls
{
	/// <summary>
	/// A Printer
	/// </summary>
	public class Printer
	{
		/// <summary>
		/// Format shared by every date in the output: two-digit day, full month name, four-digit
		/// year and 24-hour time. The month name follows the current culture.
		/// </summary>
		const string m_DateTimeFormat = "dd MMMM yyyy HH:mm";
		private static Data.DataManager m_DataManager;
		private static Translation m_Translation;

		/// <summary>
		/// Stores both references in static fields shared by every caller. Neither parameter is
		/// reassigned, so ref only passes the reference along.
		/// </summary>
		public static void SetKernel(ref Data.DataManager iDataManager, ref Translation iTranslation)
		{
			m_DataManager = iDataManager;
			m_Translation = iTranslation;
		}

		/// <summary>
		/// Keeps line breaks visible in HTML by putting a br tag before each newline. Null gives an
		/// empty string, and all other characters pass through unchanged.
		/// </summary>
		private static string ConvertStringToHtml(string iText)
		{
			if(iText == null)
				return "";

			return iText.Replace("\n", "<br>\n");
		}

		/// <summary>
		/// Drops the first character of the relative path and appends the rest to the current
		/// directory. Example: "./Resources/note.png" becomes ".\Resources\note.png", the dot is
		/// cut, and "\Resources\note.png" is appended. The directory is read on each call.
		/// </summary>
		private static string GetPath(string iImageRelativePath)
		{
			string path = System.Environment.CurrentDirectory;
			string s = iImageRelativePath.Replace("/", "\\");
			path += s.Substring(1);
			return path;
		}

		/// <summary>
		/// The optional trailing space separates an inline icon from the text that follows it.
		/// </summary>
		private static string AddImage(string iImageRelativePath, bool iBorder, bool iAddSpaceAfter)
		{
			string html = "<img";
			if(iBorder)
				html += " border=1";

			html += " src=\"" + GetPath(iImageRelativePath) + "\">";
			if(iAddSpaceAfter)
				html += " ";

			return html;
		}

		/// <summary>
		/// The caption goes into the second cell exactly as given. The date shown is the object's
		/// UpdateTime.
		/// </summary>
		public static string GetTitleHtml(Kernel.Base iBase, string iBaseText, string iImageRelativePath)
		{
			string html = "";
			html += "<table border=0>\n";
			html += "<tr>\n";
			html += "<td>" + AddImage(iImageRelativePath, false, true) + "</td>\n";
			html += "<td>" + iBaseText + "</td>\n";
			html += "</tr>\n";
			html += "</table>\n";

			html += "<font size=-1>";
			html += "Date de modification : " + iBase.UpdateTime.ToString(m_DateTimeFormat) + "<br>\n";
			html += "</font>\n";

			return html;
		}

		/// <summary>
		/// Asks the data manager once per linked type, in the fixed order alerts, cards, notes,
		/// projects, tasks, and writes each item as a bulleted line with its icon. Alerts and tasks
		/// also show their time. The Links heading is prepended only when some line was produced,
		/// so an object without links adds nothing.
		/// </summary>
		public static string GetLinksHtml(Kernel.Base iBase, string iBaseKey, bool iFull)
		{
			string html = "";
			List<Alert> alerts = new List<Alert>();
			m_DataManager.GetLinks(iBaseKey, iBase.GetId(), ref alerts);
			foreach(Alert alert in alerts)
			{
				html += " &bull; ";
				html += AddImage("./Resources/alert.png", false, true);
				html += alert.Title + " (" + alert.AlertTime.ToString(m_DateTimeFormat) + ")<br>\n";
			}
			List<Card> cards = new List<Card>();
			m_DataManager.GetLinks(iBaseKey, iBase.GetId(), ref cards);
			foreach(Card card in cards)
			{
				html += " &bull; ";
				html += AddImage("./Resources/card.png", false, true);
				html += card.GetTitle() + "<br>\n";
			}
			List<Note> notes = new List<Note>();
			m_DataManager.GetLinks(iBaseKey, iBase.GetId(), ref notes);
			foreach(Note note in notes)
			{
				html += " &bull; ";
				html += AddImage("./Resources/note.png", false, true);
				html += note.Title + "<br>\n";
			}
			List<Project> projects = new List<Project>();
			m_DataManager.GetLinks(iBaseKey, iBase.GetId(), ref projects);
			foreach(Project project in projects)
			{
				html += " &bull; ";
				html += AddImage("./Resources/project.png", false, true);
				html += project.Title + "<br>\n";
			}
			List<Task> tasks = new List<Task>();
			m_DataManager.GetLinks(iBaseKey, iBase.GetId(), ref tasks);
			foreach(Task task in tasks)
			{
				html += " &bull; ";
				html += AddImage("./Resources/task.png", false, true);
				html += task.Title + " (" + task.StartTime.ToString(m_DateTimeFormat) + ")<br>\n";
			}

			if(html.Length > 0)
			{
				html = "<u>" + m_Translation.GetText(Translation.MiscTxt.Links) + "</u><br>\n" + html;
			}

			return html;
		}

		public static string GetCardHtml(ref Card iCard)
		{
			string html = "";
			List<CardModelItem> list = iCard.GetModel().GetItems();
			html = "<table class=\"Card\">\n";
			foreach(CardModelItem item in list)
			{
				// The item colour is stored as an ARGB int, and only the RGB bytes are written as
				// six hex digits. For example, 0xFF336699 gives "336699", and the alpha byte is
				// dropped.
				Color c = Color.FromArgb(item.Color);
				string color = c.R.ToString("X2") +
					c.G.ToString("X2") +
					c.B.ToString("X2");
				html += "<tr bgcolor=\"" + color + "\" cellpadding=2>\n";
				html += "<td class=\"CardItem\">" + item.Label + "</td><td class=\"CardValue\">" + iCard.GetValue(item.GetId()) + "</td>\n</tr>\n";
			}
			html += "</table>\n";

			return html;
		}

		/// <summary>
		/// An empty description adds nothing. Otherwise the converted text is followed by a blank
		/// line.
		/// </summary>
		public static string GetDescriptionHtml(string iDescription)
		{
			string html = "";
			if(iDescription.Length > 0)
			{
				html += ConvertStringToHtml(iDescription) + "<br>\n";
				html += "<br>\n";
			}

			return html;
		}

		public static string GetNewLineHtml()
		{
			return "<br>\n";
		}

		/// <summary>
		/// Opens the table that GetAttributHtml rows go into. GetAttributEndHtml must close it.
		/// </summary>
		public static string GetAttributBeginHtml()
		{
			return "<table class=\"Attribut\">\n";
		}

		public static string GetAttributHtml(string iAttribut, string iValue)
		{
			string html = "";
			html += "<tr class=\"Attribut\">\n";
			html += "<td class=\"AttributItem\">" + iAttribut + "</td>\n";
			html += "<td class=\"AttributValue\">" + iValue + "</td>\n";
			html += "</tr>\n";

			return html;
		}

		public static string GetAttributEndHtml()
		{
			return "</table>\n";
		}

		/// <summary>
		/// The page title text comes from the translation, and the stylesheet is linked by the
		/// absolute path from GetPath.
		/// </summary>
		public static string GetHeadHtml()
		{
			string html = "";
			html += "<head>\n";
			html += "<title>" + m_Translation.GetText(Translation.FormTxt.Print) + "</title>\n";
			string css = "./Resources/schedulia.css";
			html += "<link rel=\"StyleSheet\" type=\"text/css\" href=\"" + GetPath(css) + "\">\n";
			html += "</head>\n";
			return html;
		}

		/// <summary>
		/// Page holding only the given picture, drawn with a border under the shared head.
		/// </summary>
		public static string GetHtml(string iPictureFile, bool iFull)
		{
			string html = "<html>\n";
			html += GetHeadHtml();
			html += "<body>\n";
			html += AddImage(iPictureFile, true, false);
			html += "</body>\n</html>\n";
			return html;
		}

		/// <summary>
		/// Picks the layout by runtime type. The key string passed to GetLinksHtml names that type
		/// to the data manager. An object of any other type yields only the head and an empty body.
		/// </summary>
		public static string GetHtml(Kernel.Base iBase, bool iFull)
		{
			string html = "<html>\n";
			html += GetHeadHtml();
			html += "<body>\n";

			// Kernel objects
			if(iBase is Alert)
			{
				Alert alert = iBase as Alert;
				html += GetTitleHtml(iBase, alert.Title, "./Resources/alert.png");
				html += GetNewLineHtml();
				html += GetAttributBeginHtml();
				html += GetAttributHtml(m_Translation.GetText(Translation.MiscTxt.Date), alert.AlertTime.ToString(m_DateTimeFormat));
				html += GetAttributEndHtml();
				html += GetNewLineHtml();
				html += GetDescriptionHtml(alert.Description);
				html += GetLinksHtml(iBase, "Alert", true);
			}
			else if(iBase is Card)
			{
				Card card = iBase as Card;
				html += GetTitleHtml(iBase, card.GetTitle(), "./Resources/card.png");
				html += GetNewLineHtml();
				html += GetCardHtml(ref card);
				html += GetNewLineHtml();
				html += GetDescriptionHtml(card.Description);
				html += GetLinksHtml(iBase, "Card", true);
			}
			else if(iBase is Note)
			{
				Note note = iBase as Note;
				html += GetTitleHtml(iBase, note.Title, "./Resources/note.png");
				html += GetNewLineHtml();
				html += GetDescriptionHtml(note.Description);
				html += GetLinksHtml(iBase, "Note", true);
			}
			else if(iBase is Task)
			{
				Task task = iBase as Task;
				html += GetTitleHtml(iBase, task.Title, "./Resources/task.png");
				html += GetNewLineHtml();
				html += GetAttributBeginHtml();
				// Priority, status and kind values are shown through the translation, not as raw
				// values.
				html += GetAttributHtml(m_Translation.GetText(Translation.MiscTxt.Priority), m_Translation.GetText(task.Priority));
				html += GetAttributHtml(m_Translation.GetText(Translation.MiscTxt.Status), m_Translation.GetText(task.Status));
				html += GetAttributHtml(m_Translation.GetText(Translation.MiscTxt.TaskKind), m_Translation.GetText(task.Kind));
				html += GetAttributHtml(m_Translation.GetText(Translation.MiscTxt.Start), task.StartTime.ToString(m_DateTimeFormat));
				html += GetAttributHtml(m_Translation.GetText(Translation.MiscTxt.End), task.EndTime.ToString(m_DateTimeFormat));
				html += GetAttributEndHtml();
				html += GetNewLineHtml();
				html += GetDescriptionHtml(task.Description);
				html += GetLinksHtml(iBase, "Task", true);
			}
			else if(iBase is Project)
			{
				Project project = iBase as Project;
				html += GetTitleHtml(iBase, project.Title, "./Resources/project.png");
				html += GetNewLineHtml();
				html += GetAttributBeginHtml();
				html += GetAttributHtml(m_Translation.GetText(Translation.MiscTxt.Priority), m_Translation.GetText(project.Priority));
				html += GetAttributHtml(m_Translation.GetText(Translation.MiscTxt.Status), m_Translation.GetText(project.Status));
				html += GetAttributEndHtml();
				html += GetNewLineHtml();
				html += GetDescriptionHtml(project.Description);
				html += GetLinksHtml(iBase, "Project", true);
			}
			// The closing tags are added after whichever branch ran, or after none.
			html += "</body>\n</html>\n";
			return html;
		}
	}
}
