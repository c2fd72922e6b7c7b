/*
 * A static front end for the Windows Forms UI that keeps the data manager, translation and
 * import/export manager passed to SetKernel, and the main tab control and views passed to
 * SetControls, in static fields that start out null. Most methods use these fields, so both
 * setters must run before anything else is called. A typical method builds a modal form, hands it
 * the kernel through the form's SetKernel, shows it, disposes it and returns a UserAction. Methods
 * that change data shared by many views finish with RefreshAll. GetTitle and GetResizeText are
 * pure text helpers that need no setup.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;
using Kernel;
using Data;
using Localization;
using Common;

namespace Controls
{
	public class CommonUI
	{
		/// <summary>
		/// The ref parameters are copied into the static fields, so later reassigning the caller's
		/// variables does not change what this class holds.
		/// </summary>
		public static void SetKernel(ref DataManager iDataManager, ref Translation iTranslation, ref Data.IEManager iIEManager)
		{
			m_DataManager = iDataManager;
			m_Translation = iTranslation;
			m_IEManager = iIEManager;

			// MaxSpan is set through the type, so it is a static SourceGrid setting shared by
			// every grid in the process.
			SourceGrid.Grid.MaxSpan = 1000;
		}

		/// <summary>
		/// ShowCard, ShowProject and RefreshAll need these references.
		/// </summary>
		public static void SetControls(ref TabControl iMainTabControl, ref ResumeControl iResumeControl, ref CardsControl iCardsControl, ref AgendaControl iAgendaControl, ref ProjectsControl iProjectsControl, ref SearchControl iSearchControl, ref DataBrowserControl iDataBrowserControl)
		{
			m_MainTabControl = iMainTabControl;

			m_ResumeControl = iResumeControl;	
			m_CardsControl = iCardsControl;	
			m_AgendaControl = iAgendaControl;	
			m_ProjectsControl = iProjectsControl;	
			m_SearchControl = iSearchControl;
			m_DataBrowserControl = iDataBrowserControl;	

		}

		/// <summary>
		/// Calls a NullReferenceException if SetControls has not run. Cards and projects receive
		/// false; the other views take no argument.
		/// </summary>
		public static void RefreshAll()
		{
			m_ResumeControl.RefreshAll();
			m_CardsControl.RefreshAll(false);
			m_ProjectsControl.RefreshAll(false);
			m_AgendaControl.RefreshAll();
			m_SearchControl.RefreshAll();
			m_DataBrowserControl.RefreshAll();
		}

		public static void ShowRegistration()
		{
			RegistrationForm lRegistration = new RegistrationForm();			
			lRegistration.SetKernel(ref m_DataManager, ref m_Translation);
			lRegistration.ShowDialog();
		}

		/// <summary>
		/// The dialog only appears when the card count is above 50 and the base is not registered:
		/// 51 cards shows it, 50 does not. Its result is ignored, so the caller's add carries on
		/// either way.
		/// </summary>
		public static void CheckRegistration()
		{
			if(m_DataManager.GetCardsCount()>50 && !m_DataManager.IsRegistered())
			{
				ShowRegistration();
			}
		}

		public static void ShowAbout()
		{
			AboutForm lAbout = new AboutForm();
			lAbout.SetKernel(ref m_DataManager, ref m_Translation);
			lAbout.ShowDialog();
			lAbout.Dispose();
		}

		/// <summary>
		/// Opening a mailto link needs a registered mail handler; if starting it throws, the
		/// address is shown in a message box titled with the Contact text instead.
		/// </summary>
		public static void OpenMail(string iMail)
		{
			try
			{
				System.Diagnostics.Process.Start("mailto:" + iMail);
			}
			catch(Exception )
			{
				System.Windows.Forms.MessageBox.Show(iMail, m_Translation.GetText(Translation.MenuTxt.Contact), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// No catch here, so a failure to start the URL reaches the caller.
		/// </summary>
		public static void OpenUrl(string iUrl)
		{
			System.Diagnostics.Process.Start(iUrl);
		}

		/// <summary>
		/// The GUID parameter read from the data manager is put into the site URL.
		/// </summary>
		public static void OpenWeb()
		{
			string lGUID = "";
			m_DataManager.GetParamValue("GUID", ref lGUID);
			string lUrl = Tools.GetScheduliaUrl(lGUID);
			OpenUrl(lUrl);
		}

		/// <summary>
		/// The form collects the model name, separator, quote and header options. The import runs
		/// only when the user chose Saved, and any exception is shown as its full text rather than
		/// thrown.
		/// </summary>
		public static UserAction ImportTxtFile(string iFilename)
		{
			ImportTxtForm lForm = new ImportTxtForm(iFilename);
			lForm.SetKernel(ref m_DataManager, ref m_Translation);
			lForm.ShowDialog();
			
			if(UserAction.Saved == lForm.m_UserAction)
			{
				try
				{
					m_IEManager.Import(iFilename,  IEManager.Format.Csv, lForm.m_ModelName, lForm.m_Separator, lForm.m_WithQuote, lForm.m_WhithHeader, false);
					string lTitle = m_Translation.GetText(Translation.FormTxt.Information);
					string lInfo =m_Translation.GetText(Translation.MessageTxt.ImportOk);
					MessageBox.Show(lInfo, lTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception lException)
				{
					MessageBox.Show(lException.ToString());
				}
			}

			lForm.Dispose();
			// The action is read after Dispose, so callers can still see whether the import was
			// attempted.
			return lForm.m_UserAction;
		}

		/// <summary>
		/// Reuses AddCardForm only to pick the card model whose cards go to CSV. Unlike the import,
		/// errors from Export are not caught.
		/// </summary>
		public static void ExportTxtFile(string iFilename)
		{
			AddCardForm lAddCard = new AddCardForm();
			lAddCard.SetKernel(ref m_DataManager, ref m_Translation);
			lAddCard.ShowDialog();

			if(lAddCard.DialogResult == DialogResult.OK)
			{
				CardModel lCardModel = lAddCard.GetCardModel();
				m_IEManager.Export(iFilename, IEManager.Format.Csv, lCardModel);
				string lTitle = m_Translation.GetText(Translation.FormTxt.Information);
				string lInfo = m_Translation.GetText(Translation.MessageTxt.ExportOk);
				MessageBox.Show(lInfo, lTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}		
			lAddCard.Dispose();
		}

		/// <summary>
		/// The base is reset and all views refreshed only after a Yes answer.
		/// </summary>
		public static void ResetBase()
		{
			string lTitle = m_Translation.GetText(Translation.FormTxt.Confirmation);
			string lMessage = m_Translation.GetText(Translation.MessageTxt.ResetBaseConfirmation);
			if(MessageBox.Show(lMessage, lTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				m_DataManager.ResetBase();

				RefreshAll();
			}
		}

		public static void EditParams()
		{
			ParamsForm lParamsForm = new ParamsForm();
			lParamsForm.SetKernel(ref m_DataManager, ref m_Translation);
			// The views read the hours and colours when they refresh.
			if(lParamsForm.ShowDialog() == DialogResult.OK)
			{
				RefreshAll();
			}
			lParamsForm.Dispose();
		}

		/// <summary>
		/// With iHour set, 09:05 and "Meeting" give "09h05 - Meeting". Otherwise day and month come
		/// first. In a .NET custom format, "/" is replaced by the culture's date separator.
		/// </summary>
		public static string GetTitle(DateTime iDateTime, string iTitle, bool iHour)
		{
			string lTitle = "";

			if(iHour)
			{
				lTitle = iDateTime.ToString("HH") + "h" + iDateTime.ToString("mm") + " - " + iTitle;
			}
			else
			{
				lTitle = iDateTime.ToString("dd/MM") + " - " + iTitle;
			}

			return lTitle;
		}

		/// <summary>
		/// Only "\n" is removed, so any "\r" stays and counts toward the length. Text longer than
		/// iSize is cut and gets "...": "abcdef" with size 4 gives "abcd...", so the result can be
		/// iSize + 3 long.
		/// </summary>
		public static string GetResizeText(string iText, int iSize)
		{
			iText = iText.Replace("\n", "");
			if(iText.Length<=iSize)
				return iText;
			else
				return iText.Substring(0, iSize) + "...";			
		}

		public static void Print(Base iBase)
		{
			PreviewForm lPreviewForm = new PreviewForm(iBase);
			lPreviewForm.SetKernel(ref m_DataManager, ref m_Translation);
			lPreviewForm.ShowDialog();
			lPreviewForm.Dispose();
		}

		/// <summary>
		/// Switches to the cards tab first, then passes a null node so the view finds the card
		/// itself.
		/// </summary>
		public static void ShowCard(ref Card iCard)
		{
			m_MainTabControl.SelectedIndex = m_CardsTabIndex;			
			TreeNode lNode = null;
			m_CardsControl.SetCard(ref iCard, ref lNode);
		}

		public static void ShowProject(ref Project iProject)
		{
			m_MainTabControl.SelectedIndex = m_ProjectsTabIndex;			
			TreeNode lNode = null;
			m_ProjectsControl.SetProject(ref iProject, ref lNode);
		}

		/// <summary>
		/// oCard is assigned only when the dialog returns OK; on cancel it keeps its old value and
		/// Closed is returned.
		/// </summary>
		public static UserAction AddCard(ref Card oCard)
		{
			CheckRegistration();

			UserAction lAction = UserAction.Closed;
			AddCardForm lAddCardForm =  new AddCardForm();
			lAddCardForm.SetKernel(ref m_DataManager, ref m_Translation);
			lAddCardForm.ShowDialog();
	
			if(lAddCardForm.DialogResult == DialogResult.OK)
			{
				CardModel lModel = lAddCardForm.GetCardModel();
				oCard = new Card(lModel);

				foreach(CardModelItem lItem in lModel.GetItems())
				{
					if(lItem.IsInTitle)
					{
						// Each title field gets its label plus "_1" as a starting value, so a
						// "Name" item becomes "Name_1".
						oCard.SetValue(lItem.GetId(), lItem.Label + "_1");
					}
				}

				lAction = UserAction.Saved;
			}
			lAddCardForm.Dispose();
			return lAction;
		}

		public static UserAction EditCardModel()
		{
			EditCardModelForm lAddCardForm =  new EditCardModelForm();
			lAddCardForm.SetKernel(ref m_DataManager, ref m_Translation);
			lAddCardForm.ShowDialog();
			lAddCardForm.Dispose();
			
			return lAddCardForm.m_UserAction;
		}

		/// <summary>
		/// oProject is replaced by a new Project before the editor opens, so it holds a fresh
		/// object even if the user cancels.
		/// </summary>
		public static UserAction AddProject(ref Project oProject)
		{
			oProject = new Project();
			return EditProject(ref oProject);
		}

		/// <summary>
		/// A null card returns Closed without asking. A Yes removes the card by id and returns
		/// Removed. The views are not refreshed here.
		/// </summary>
		public static UserAction RemoveCard(ref Card iCard)
		{
			UserAction lAction = UserAction.Closed;
			if(iCard!=null)
			{
				string lTitle = m_Translation.GetText(Translation.FormTxt.Confirmation);
				string lMessage = m_Translation.GetText(Translation.MessageTxt.DeleteCardConfirmation);
				if(MessageBox.Show(lMessage, lTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					m_DataManager.RemoveCard(iCard.GetId());
					lAction = UserAction.Removed;
				}
			}
			return lAction;
		}

		public static UserAction RemoveProject(ref Project iProject)
		{
			UserAction lAction = UserAction.Closed;
			if(iProject!=null)
			{
				string lTitle = m_Translation.GetText(Translation.FormTxt.Confirmation);
				string lMessage = m_Translation.GetText(Translation.MessageTxt.DeleteProjectConfirmation);
				if(MessageBox.Show(lMessage, lTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					m_DataManager.RemoveProject(iProject.GetId());
					lAction = UserAction.Removed;
				}
			}
			return lAction;
		}

		/// <summary>
		/// Shared path for forms built on BaseForm: give them the kernel, show them modally,
		/// dispose them and return the action they recorded.
		/// </summary>
		private static UserAction EditBaseForm(BaseForm iBaseForm)
		{
			iBaseForm.SetKernel(ref m_DataManager, ref m_Translation);
			iBaseForm.ShowDialog();
			iBaseForm.Dispose();
			return iBaseForm.m_UserAction;
		}

		public static UserAction EditAlert(ref Alert ioAlert)
		{
			EditAlertForm lAlertForm = new EditAlertForm(ref ioAlert);
			return EditBaseForm(lAlertForm);
		}

		/// <summary>
		/// The card link is added before the form is shown, so the new alert starts out attached to
		/// it.
		/// </summary>
		public static UserAction AddAlert(ref Alert ioAlert, ref Card ioCard)
		{
			EditAlertForm lAlertForm = new EditAlertForm(ref ioAlert);
			lAlertForm.AddLink(ref ioCard);
			return EditBaseForm(lAlertForm);
		}

		public static UserAction AddAlert(ref Alert ioAlert, ref Project ioProject)
		{
			EditAlertForm lAlertForm = new EditAlertForm(ref ioAlert);
			lAlertForm.AddLink(ref ioProject);
			return EditBaseForm(lAlertForm);
		}
		
		public static UserAction EditNote( ref Note ioNote)
		{
			EditNoteForm lNoteForm = new EditNoteForm(ref ioNote);
			return EditBaseForm(lNoteForm);
		}

		public static UserAction AddNote( ref Note ioNote, ref Card ioCard)
		{
			EditNoteForm lNoteForm = new EditNoteForm(ref ioNote);
			lNoteForm.AddLink(ref ioCard);
			return EditBaseForm(lNoteForm);
		}

		public static UserAction AddNote( ref Note ioNote, ref Project ioProject)
		{
			EditNoteForm lNoteForm = new EditNoteForm(ref ioNote);
			lNoteForm.AddLink(ref ioProject);
			return EditBaseForm(lNoteForm);
		}

		public static UserAction EditProject(ref Project ioProject)
		{
			EditProjectForm lProjectForm =  new EditProjectForm(ref ioProject);
			lProjectForm.SetKernel(ref m_DataManager, ref m_Translation);
			lProjectForm.ShowDialog();
			lProjectForm.Dispose();
			return lProjectForm.m_UserAction;
		}

		public static UserAction EditTask(ref Task ioTask)
		{			
			EditTaskForm lTaskForm =  new EditTaskForm(ref ioTask);
			return EditBaseForm(lTaskForm);
		}

		public static UserAction AddTask(ref Task oTask)
		{
			CheckRegistration();

			// The task object is always new, whatever oTask held before.
			oTask = new Task();
			return EditTask(ref oTask);
		}

		/// <summary>
		/// Unlike the single-argument overload, this one edits the task passed in and links it to
		/// the card.
		/// </summary>
		public static UserAction AddTask( ref Task ioTask, ref Card ioCard)
		{
			CheckRegistration();

			EditTaskForm lTaskForm = new EditTaskForm(ref ioTask);
			lTaskForm.AddLink(ref ioCard);
			return EditBaseForm(lTaskForm);
		}

		public static UserAction AddTask( ref Task ioTask, ref Project ioProject)
		{
			CheckRegistration();
			
			EditTaskForm lTaskForm = new EditTaskForm(ref ioTask);
			lTaskForm.AddLink(ref ioProject);
			return EditBaseForm(lTaskForm);
		}

		public static void RemoveDuplicates()
		{
			RemoveDuplicatesForm lForm = new RemoveDuplicatesForm();
			lForm.SetKernel(ref m_DataManager, ref m_Translation);
			if(lForm.ShowDialog() == DialogResult.OK)
			{
				RefreshAll();
			}
			lForm.Dispose();
		}

		#region attributs
			
			private static Data.DataManager m_DataManager =null;
			private static Localization.Translation m_Translation=null;
			private static Data.IEManager m_IEManager=null;

			private static TabControl m_MainTabControl = null;
			/// <summary>
			/// These indexes must match the order of pages in the main TabControl, because ShowCard
			/// and ShowProject select pages by number.
			/// </summary>
			private static int m_CardsTabIndex = 1;
			private static int m_ProjectsTabIndex = 2;
			private static int m_AgendaTabIndex = 3;
			
			private static ResumeControl m_ResumeControl = null;	
			private static CardsControl m_CardsControl = null;	
			private static AgendaControl m_AgendaControl = null;	
			private static ProjectsControl m_ProjectsControl = null;	
			private static SearchControl m_SearchControl = null;
			private static DataBrowserControl m_DataBrowserControl = null;
		#endregion

		#region types
			/// <summary>
			/// Closed is the value for "nothing changed"; Saved and Removed tell callers to reload
			/// what they show.
			/// </summary>
			public enum UserAction
			{
				Closed,
				Saved,
				Removed
			}
		#endregion
	}
}
