/*
 * Builds and runs the application's main window: a menu, two toolbars and a tab control with six
 * views. The constructor first builds the controls with InitializeComponent, then Initialize
 * creates the shared data manager, translation and import/export manager, hands them to CommonUI
 * and to each tab's control, loads icons from disk, applies translated text and, unless disabled
 * by a parameter, checks for a newer version. Menu items and toolbar buttons share the same add
 * helpers or call CommonUI directly. Many actions end in RefreshAll, which refreshes the views
 * through CommonUI and rebuilds the title. Every close asks the user to confirm first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Controls;

namespace WinApp
{
	/// <summary>
	/// Main Form
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region Designer fields

		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose. It is the container for
		/// non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		/// <summary>
		/// The order in which InitializeComponent adds pages to this control sets their positions:
		/// 0 Resume, 1 Cards, 2 Projects, 3 Agenda, 4 Search, 5 DataBrowser. The icon indexes in
		/// Initialize and the SelectedIndex values in AddCard, AddProject and AddTask rely on these
		/// positions, not on each page's TabIndex property.
		/// </summary>
		private System.Windows.Forms.TabControl MainTabControl;
		private System.Windows.Forms.TabPage CardTabPage;
		private System.Windows.Forms.TabPage AgendaTabPage;
		private System.Windows.Forms.TabPage ProjectTabPage;
		private System.Windows.Forms.TabPage ResumeTabPage;
		private Controls.CardsControl m_CardsControl;
		private Controls.AgendaControl m_AgendaControl;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton refreshToolStripButton;
		private System.Windows.Forms.ToolStrip addTaskToolStrip;
		private System.Windows.Forms.ToolStripButton addCardToolStripButton;
		private Controls.ProjectsControl m_ProjectsControl;
		private System.Windows.Forms.ToolStripButton addProjectToolStripButton;
		private System.Windows.Forms.ToolStripButton addTaskToolStripButton;
		private Controls.ResumeControl m_ResumeControl;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addCardToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton addNoteToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem addNoteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addTaskToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton addAlertToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem addAlertToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem editCardModelToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.OpenFileDialog openXmlFileDialog;
		private System.Windows.Forms.SaveFileDialog saveXmlFileDialog;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem paramsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem webToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openTxtFileDialog;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importTxtToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importXmlToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportTxtToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportXmlToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveTxtFileDialog;
		private System.Windows.Forms.ToolStripMenuItem contactToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem registrationToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.TabPage DataBrowserTabPage;
		private Controls.DataBrowserControl m_DataBrowserControl;
		private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeDuplicatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem resetBaseToolStripMenuItem;
		private System.Windows.Forms.TabPage SearchTabPage;
		private Controls.SearchControl m_SearchControl;

		#endregion
		
		#region Local fields

		/// <summary>
		/// Created once in Initialize and passed by ref to CommonUI, the import/export manager and
		/// every tab control. The title, the version check and AddCard read it.
		/// </summary>
		private Data.DataManager m_DataManager;
		/// <summary>
		/// Supplies every visible string through GetText. It must exist before Translate or
		/// UpdateTitle runs.
		/// </summary>
		private Localization.Translation m_Translation;
		/// <summary>
		/// Used directly only for XML import and export. It also goes to CommonUI.SetKernel.
		/// </summary>
		private Data.IEManager m_IEManager;

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only disposed on an explicit Dispose, not during finalization. The
			// null check covers the case where InitializeComponent never created it.
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			// The base call still runs when disposing is false, so the Form's own cleanup always
			// happens.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importTxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importXmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportTxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportXmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.editCardModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeDuplicatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.resetBaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.paramsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.webToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.registrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.openXmlFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveXmlFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openTxtFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveTxtFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.MainTabControl = new System.Windows.Forms.TabControl();
			this.ResumeTabPage = new System.Windows.Forms.TabPage();
			this.m_ResumeControl = new Controls.ResumeControl();
			this.CardTabPage = new System.Windows.Forms.TabPage();
			this.m_CardsControl = new Controls.CardsControl();
			this.ProjectTabPage = new System.Windows.Forms.TabPage();
			this.m_ProjectsControl = new Controls.ProjectsControl();
			this.AgendaTabPage = new System.Windows.Forms.TabPage();
			this.m_AgendaControl = new Controls.AgendaControl();
			this.SearchTabPage = new System.Windows.Forms.TabPage();
			this.m_SearchControl = new Controls.SearchControl();
			this.DataBrowserTabPage = new System.Windows.Forms.TabPage();
			this.m_DataBrowserControl = new Controls.DataBrowserControl();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.addTaskToolStrip = new System.Windows.Forms.ToolStrip();
			this.addAlertToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.addCardToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.addNoteToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.addProjectToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.addTaskToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.menuStrip1.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.MainTabControl.SuspendLayout();
			this.ResumeTabPage.SuspendLayout();
			this.CardTabPage.SuspendLayout();
			this.ProjectTabPage.SuspendLayout();
			this.AgendaTabPage.SuspendLayout();
			this.SearchTabPage.SuspendLayout();
			this.DataBrowserTabPage.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.addTaskToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.dataToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(917, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importTxtToolStripMenuItem,
            this.importXmlToolStripMenuItem});
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
			this.importToolStripMenuItem.Text = "Import";
			// 
			// importTxtToolStripMenuItem
			// 
			this.importTxtToolStripMenuItem.Name = "importTxtToolStripMenuItem";
			this.importTxtToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.importTxtToolStripMenuItem.Text = "ImportTxt";
			this.importTxtToolStripMenuItem.Click += new System.EventHandler(this.importTxtToolStripMenuItem_Click);
			// 
			// importXmlToolStripMenuItem
			// 
			this.importXmlToolStripMenuItem.Name = "importXmlToolStripMenuItem";
			this.importXmlToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.importXmlToolStripMenuItem.Text = "ImportXml";
			this.importXmlToolStripMenuItem.Click += new System.EventHandler(this.importXmlToolStripMenuItem_Click);
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportTxtToolStripMenuItem,
            this.exportXmlToolStripMenuItem});
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
			this.exportToolStripMenuItem.Text = "Export";
			// 
			// exportTxtToolStripMenuItem
			// 
			this.exportTxtToolStripMenuItem.Name = "exportTxtToolStripMenuItem";
			this.exportTxtToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.exportTxtToolStripMenuItem.Text = "ExportTxt";
			this.exportTxtToolStripMenuItem.Click += new System.EventHandler(this.exportTxtToolStripMenuItem_Click);
			// 
			// exportXmlToolStripMenuItem
			// 
			this.exportXmlToolStripMenuItem.Name = "exportXmlToolStripMenuItem";
			this.exportXmlToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.exportXmlToolStripMenuItem.Text = "ExportXml";
			this.exportXmlToolStripMenuItem.Click += new System.EventHandler(this.exportXmlToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(114, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAlertToolStripMenuItem,
            this.addCardToolStripMenuItem,
            this.addNoteToolStripMenuItem,
            this.addProjectToolStripMenuItem,
            this.addTaskToolStripMenuItem,
            this.toolStripMenuItem1,
            this.editCardModelToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.editToolStripMenuItem.Text = "Edit";
			// 
			// addAlertToolStripMenuItem
			// 
			this.addAlertToolStripMenuItem.Name = "addAlertToolStripMenuItem";
			this.addAlertToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.addAlertToolStripMenuItem.Text = "AddAlert";
			this.addAlertToolStripMenuItem.Click += new System.EventHandler(this.addAlertToolStripMenuItem_Click);
			// 
			// addCardToolStripMenuItem
			// 
			this.addCardToolStripMenuItem.Name = "addCardToolStripMenuItem";
			this.addCardToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.addCardToolStripMenuItem.Text = "AddCard";
			this.addCardToolStripMenuItem.Click += new System.EventHandler(this.addCardToolStripMenuItem_Click);
			// 
			// addNoteToolStripMenuItem
			// 
			this.addNoteToolStripMenuItem.Name = "addNoteToolStripMenuItem";
			this.addNoteToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.addNoteToolStripMenuItem.Text = "AddNote";
			this.addNoteToolStripMenuItem.Click += new System.EventHandler(this.addNoteToolStripMenuItem_Click);
			// 
			// addProjectToolStripMenuItem
			// 
			this.addProjectToolStripMenuItem.Name = "addProjectToolStripMenuItem";
			this.addProjectToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.addProjectToolStripMenuItem.Text = "AddProject";
			this.addProjectToolStripMenuItem.Click += new System.EventHandler(this.addProjectToolStripMenuItem_Click);
			// 
			// addTaskToolStripMenuItem
			// 
			this.addTaskToolStripMenuItem.Name = "addTaskToolStripMenuItem";
			this.addTaskToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.addTaskToolStripMenuItem.Text = "AddTask";
			this.addTaskToolStripMenuItem.Click += new System.EventHandler(this.addTaskToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(171, 6);
			// 
			// editCardModelToolStripMenuItem
			// 
			this.editCardModelToolStripMenuItem.Name = "editCardModelToolStripMenuItem";
			this.editCardModelToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.editCardModelToolStripMenuItem.Text = "ManageCardModel";
			this.editCardModelToolStripMenuItem.Click += new System.EventHandler(this.editCardModelToolStripMenuItem_Click);
			// 
			// dataToolStripMenuItem
			// 
			this.dataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeDuplicatesToolStripMenuItem,
            this.toolStripMenuItem6,
            this.resetBaseToolStripMenuItem});
			this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
			this.dataToolStripMenuItem.Size = new System.Drawing.Size(42, 20);
			this.dataToolStripMenuItem.Text = "Data";
			// 
			// removeDuplicatesToolStripMenuItem
			// 
			this.removeDuplicatesToolStripMenuItem.Name = "removeDuplicatesToolStripMenuItem";
			this.removeDuplicatesToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.removeDuplicatesToolStripMenuItem.Text = "RemoveDuplicates";
			this.removeDuplicatesToolStripMenuItem.Click += new System.EventHandler(this.removeDuplicatesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(170, 6);
			// 
			// resetBaseToolStripMenuItem
			// 
			this.resetBaseToolStripMenuItem.Name = "resetBaseToolStripMenuItem";
			this.resetBaseToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.resetBaseToolStripMenuItem.Text = "ResetBase";
			this.resetBaseToolStripMenuItem.Click += new System.EventHandler(this.resetBaseToolStripMenuItem_Click);
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.paramsToolStripMenuItem});
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
			this.settingsToolStripMenuItem.Text = "Settings";
			// 
			// paramsToolStripMenuItem
			// 
			this.paramsToolStripMenuItem.Name = "paramsToolStripMenuItem";
			this.paramsToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
			this.paramsToolStripMenuItem.Text = "Params";
			this.paramsToolStripMenuItem.Click += new System.EventHandler(this.paramsToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contactToolStripMenuItem,
            this.webToolStripMenuItem,
            this.toolStripMenuItem5,
            this.registrationToolStripMenuItem,
            this.toolStripMenuItem4,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// contactToolStripMenuItem
			// 
			this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
			this.contactToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.contactToolStripMenuItem.Text = "Contact";
			this.contactToolStripMenuItem.Click += new System.EventHandler(this.contactToolStripMenuItem_Click);
			// 
			// webToolStripMenuItem
			// 
			this.webToolStripMenuItem.Name = "webToolStripMenuItem";
			this.webToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.webToolStripMenuItem.Text = "Web";
			this.webToolStripMenuItem.Click += new System.EventHandler(this.webToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(140, 6);
			// 
			// registrationToolStripMenuItem
			// 
			this.registrationToolStripMenuItem.Name = "registrationToolStripMenuItem";
			this.registrationToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.registrationToolStripMenuItem.Text = "Registration";
			this.registrationToolStripMenuItem.Click += new System.EventHandler(this.registrationToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(140, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 664);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(917, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// openXmlFileDialog
			// 
			this.openXmlFileDialog.Filter = "Xml files *.xml|*.xml";
			// 
			// saveXmlFileDialog
			// 
			this.saveXmlFileDialog.Filter = "Xml *.xml|*.xml";
			// 
			// openTxtFileDialog
			// 
			this.openTxtFileDialog.Filter = "Text *.txt | *.txt | CSV *.csv | *.csv";
			this.openTxtFileDialog.FilterIndex = 2;
			// 
			// saveTxtFileDialog
			// 
			this.saveTxtFileDialog.Filter = "Text *.txt | *.txt | CSV *.csv | *.csv";
			this.saveTxtFileDialog.FilterIndex = 2;
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.MainTabControl);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(917, 615);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			this.toolStripContainer1.Size = new System.Drawing.Size(917, 640);
			this.toolStripContainer1.TabIndex = 4;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.addTaskToolStrip);
			// 
			// MainTabControl
			// 
			this.MainTabControl.Controls.Add(this.ResumeTabPage);
			this.MainTabControl.Controls.Add(this.CardTabPage);
			this.MainTabControl.Controls.Add(this.ProjectTabPage);
			this.MainTabControl.Controls.Add(this.AgendaTabPage);
			this.MainTabControl.Controls.Add(this.SearchTabPage);
			this.MainTabControl.Controls.Add(this.DataBrowserTabPage);
			this.MainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTabControl.Location = new System.Drawing.Point(0, 0);
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.Padding = new System.Drawing.Point(15, 8);
			this.MainTabControl.SelectedIndex = 0;
			this.MainTabControl.Size = new System.Drawing.Size(917, 615);
			this.MainTabControl.TabIndex = 2;
			// 
			// ResumeTabPage
			// 
			this.ResumeTabPage.Controls.Add(this.m_ResumeControl);
			this.ResumeTabPage.Location = new System.Drawing.Point(4, 32);
			this.ResumeTabPage.Name = "ResumeTabPage";
			this.ResumeTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.ResumeTabPage.Size = new System.Drawing.Size(909, 579);
			this.ResumeTabPage.TabIndex = 4;
			this.ResumeTabPage.Text = "Resume";
			this.ResumeTabPage.UseVisualStyleBackColor = true;
			// 
			// m_ResumeControl
			// 
			this.m_ResumeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ResumeControl.Location = new System.Drawing.Point(3, 3);
			this.m_ResumeControl.Name = "m_ResumeControl";
			this.m_ResumeControl.Size = new System.Drawing.Size(903, 573);
			this.m_ResumeControl.TabIndex = 0;
			// 
			// CardTabPage
			// 
			this.CardTabPage.Controls.Add(this.m_CardsControl);
			this.CardTabPage.Location = new System.Drawing.Point(4, 32);
			this.CardTabPage.Name = "CardTabPage";
			this.CardTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.CardTabPage.Size = new System.Drawing.Size(834, 559);
			this.CardTabPage.TabIndex = 0;
			this.CardTabPage.Text = "Cards";
			this.CardTabPage.UseVisualStyleBackColor = true;
			// 
			// m_CardsControl
			// 
			this.m_CardsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_CardsControl.Location = new System.Drawing.Point(3, 3);
			this.m_CardsControl.Name = "m_CardsControl";
			this.m_CardsControl.Size = new System.Drawing.Size(828, 553);
			this.m_CardsControl.TabIndex = 0;
			// 
			// ProjectTabPage
			// 
			this.ProjectTabPage.Controls.Add(this.m_ProjectsControl);
			this.ProjectTabPage.Location = new System.Drawing.Point(4, 32);
			this.ProjectTabPage.Name = "ProjectTabPage";
			this.ProjectTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.ProjectTabPage.Size = new System.Drawing.Size(834, 559);
			this.ProjectTabPage.TabIndex = 3;
			this.ProjectTabPage.Text = "Projects";
			this.ProjectTabPage.UseVisualStyleBackColor = true;
			// 
			// m_ProjectsControl
			// 
			this.m_ProjectsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ProjectsControl.Location = new System.Drawing.Point(3, 3);
			this.m_ProjectsControl.Name = "m_ProjectsControl";
			this.m_ProjectsControl.Size = new System.Drawing.Size(828, 553);
			this.m_ProjectsControl.TabIndex = 0;
			// 
			// AgendaTabPage
			// 
			this.AgendaTabPage.Controls.Add(this.m_AgendaControl);
			this.AgendaTabPage.Location = new System.Drawing.Point(4, 32);
			this.AgendaTabPage.Name = "AgendaTabPage";
			this.AgendaTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.AgendaTabPage.Size = new System.Drawing.Size(834, 559);
			this.AgendaTabPage.TabIndex = 1;
			this.AgendaTabPage.Text = "Agenda";
			this.AgendaTabPage.UseVisualStyleBackColor = true;
			// 
			// m_AgendaControl
			// 
			this.m_AgendaControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_AgendaControl.Location = new System.Drawing.Point(3, 3);
			this.m_AgendaControl.Name = "m_AgendaControl";
			this.m_AgendaControl.Size = new System.Drawing.Size(828, 553);
			this.m_AgendaControl.TabIndex = 0;
			// 
			// SearchTabPage
			// 
			this.SearchTabPage.Controls.Add(this.m_SearchControl);
			this.SearchTabPage.Location = new System.Drawing.Point(4, 32);
			this.SearchTabPage.Name = "SearchTabPage";
			this.SearchTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.SearchTabPage.Size = new System.Drawing.Size(834, 559);
			this.SearchTabPage.TabIndex = 6;
			this.SearchTabPage.Text = "Search";
			this.SearchTabPage.UseVisualStyleBackColor = true;
			// 
			// m_SearchControl
			// 
			this.m_SearchControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_SearchControl.Location = new System.Drawing.Point(3, 3);
			this.m_SearchControl.Name = "m_SearchControl";
			this.m_SearchControl.Size = new System.Drawing.Size(828, 553);
			this.m_SearchControl.TabIndex = 0;
			// 
			// DataBrowserTabPage
			// 
			this.DataBrowserTabPage.Controls.Add(this.m_DataBrowserControl);
			this.DataBrowserTabPage.Location = new System.Drawing.Point(4, 32);
			this.DataBrowserTabPage.Name = "DataBrowserTabPage";
			this.DataBrowserTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.DataBrowserTabPage.Size = new System.Drawing.Size(834, 559);
			this.DataBrowserTabPage.TabIndex = 5;
			this.DataBrowserTabPage.Text = "DataBrowser";
			this.DataBrowserTabPage.UseVisualStyleBackColor = true;
			// 
			// m_DataBrowserControl
			// 
			this.m_DataBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_DataBrowserControl.Location = new System.Drawing.Point(3, 3);
			this.m_DataBrowserControl.Name = "m_DataBrowserControl";
			this.m_DataBrowserControl.Size = new System.Drawing.Size(828, 553);
			this.m_DataBrowserControl.TabIndex = 0;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(3, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(77, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// refreshToolStripButton
			// 
			this.refreshToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshToolStripButton.Image")));
			this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.refreshToolStripButton.Name = "refreshToolStripButton";
			this.refreshToolStripButton.Size = new System.Drawing.Size(65, 22);
			this.refreshToolStripButton.Text = "Refresh";
			this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// addTaskToolStrip
			// 
			this.addTaskToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.addTaskToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAlertToolStripButton,
            this.addCardToolStripButton,
            this.addNoteToolStripButton,
            this.addProjectToolStripButton,
            this.addTaskToolStripButton});
			this.addTaskToolStrip.Location = new System.Drawing.Point(80, 0);
			this.addTaskToolStrip.Name = "addTaskToolStrip";
			this.addTaskToolStrip.Size = new System.Drawing.Size(363, 25);
			this.addTaskToolStrip.TabIndex = 1;
			// 
			// addAlertToolStripButton
			// 
			this.addAlertToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addAlertToolStripButton.Image")));
			this.addAlertToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addAlertToolStripButton.Name = "addAlertToolStripButton";
			this.addAlertToolStripButton.Size = new System.Drawing.Size(68, 22);
			this.addAlertToolStripButton.Text = "addAlert";
			this.addAlertToolStripButton.Click += new System.EventHandler(this.addAlertToolStripButton_Click);
			// 
			// addCardToolStripButton
			// 
			this.addCardToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addCardToolStripButton.Image")));
			this.addCardToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addCardToolStripButton.Name = "addCardToolStripButton";
			this.addCardToolStripButton.Size = new System.Drawing.Size(68, 22);
			this.addCardToolStripButton.Text = "addCard";
			this.addCardToolStripButton.Click += new System.EventHandler(this.addCardToolStripButton_Click);
			// 
			// addNoteToolStripButton
			// 
			this.addNoteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addNoteToolStripButton.Image")));
			this.addNoteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addNoteToolStripButton.Name = "addNoteToolStripButton";
			this.addNoteToolStripButton.Size = new System.Drawing.Size(69, 22);
			this.addNoteToolStripButton.Text = "AddNote";
			this.addNoteToolStripButton.Click += new System.EventHandler(this.addNoteToolStripButton_Click);
			// 
			// addProjectToolStripButton
			// 
			this.addProjectToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addProjectToolStripButton.Image")));
			this.addProjectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addProjectToolStripButton.Name = "addProjectToolStripButton";
			this.addProjectToolStripButton.Size = new System.Drawing.Size(79, 22);
			this.addProjectToolStripButton.Text = "addProject";
			this.addProjectToolStripButton.Click += new System.EventHandler(this.addProjectToolStripButton_Click);
			// 
			// addTaskToolStripButton
			// 
			this.addTaskToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addTaskToolStripButton.Image")));
			this.addTaskToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addTaskToolStripButton.Name = "addTaskToolStripButton";
			this.addTaskToolStripButton.Size = new System.Drawing.Size(67, 22);
			this.addTaskToolStripButton.Text = "addTask";
			this.addTaskToolStripButton.Click += new System.EventHandler(this.addTaskToolStripButton_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(917, 686);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(400, 350);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form1";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.MainTabControl.ResumeLayout(false);
			this.ResumeTabPage.ResumeLayout(false);
			this.CardTabPage.ResumeLayout(false);
			this.ProjectTabPage.ResumeLayout(false);
			this.AgendaTabPage.ResumeLayout(false);
			this.SearchTabPage.ResumeLayout(false);
			this.DataBrowserTabPage.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.addTaskToolStrip.ResumeLayout(false);
			this.addTaskToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because Initialize reads the tab pages, menu items
			// and buttons that InitializeComponent creates.
			Initialize();
		}

		
		/// <summary>
		/// Language translation management
		/// </summary>
		public void Translate()
		{
			// MenuStrip
			this.fileToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.File);
			// The import and export submenus reuse the FileTxt and FileXml keys. Their sub-items
			// therefore always show the same labels.
			this.importToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Import);
			this.importTxtToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.FileTxt);
			this.importXmlToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.FileXml);
			this.exportToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Export);
			this.exportTxtToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.FileTxt);
			this.exportXmlToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.FileXml);
			this.exitToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Exit);
			this.editToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Edit);
			// Menu items and toolbar buttons that do the same action read the same MenuTxt key.
			// Changing a key changes both.
			this.addAlertToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddAlert);
			this.addCardToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddCard);
			this.addNoteToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddNote);
			this.addProjectToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddProject);
			this.addTaskToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddTask);
			this.editCardModelToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.CardModelEdition);
			this.settingsToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Settings);
			this.paramsToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Params);
			this.dataToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.DataBase);
			this.resetBaseToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.ResetBase);
			this.removeDuplicatesToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.RemoveDuplicates);
			this.helpToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Help);
			this.webToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Web);
			this.contactToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Contact);
			this.aboutToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.About);
			this.registrationToolStripMenuItem.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Registration);          

			// ToolStripButton
			this.refreshToolStripButton.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Refresh);
			// This copies Text into ToolTipText, so it must come after the Text assignment above
			// it.
			this.refreshToolStripButton.ToolTipText = this.refreshToolStripButton.Text;
			this.addAlertToolStripButton.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddAlert);
			this.addCardToolStripButton.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddCard);
			this.addCardToolStripButton.ToolTipText = this.addCardToolStripButton.Text;
			this.addNoteToolStripButton.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddNote);
			this.addNoteToolStripButton.ToolTipText = this.addNoteToolStripButton.Text;
			this.addProjectToolStripButton.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddProject);
			this.addProjectToolStripButton.ToolTipText = this.addProjectToolStripButton.Text;
			this.addTaskToolStripButton.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddTask);
			this.addTaskToolStripButton.ToolTipText = this.addTaskToolStripButton.Text;

			// Tab pages
			this.ResumeTabPage.Text = m_Translation.GetText(Localization.Translation.MiscTxt.Resume);
			// Tab captions come from the MiscTxt and KernelTxt groups rather than MenuTxt.
			this.CardTabPage.Text = m_Translation.GetText(Localization.Translation.KernelTxt.Cards);
			this.ProjectTabPage.Text = m_Translation.GetText(Localization.Translation.KernelTxt.Projects);
			this.AgendaTabPage.Text = m_Translation.GetText(Localization.Translation.MiscTxt.Planning);
			this.SearchTabPage.Text = m_Translation.GetText(Localization.Translation.MiscTxt.Search);
			this.DataBrowserTabPage.Text = m_Translation.GetText(Localization.Translation.MiscTxt.DataBrowser);

			// Runs last so the title uses the language just applied. UpdateTitle also reads
			// m_DataManager, which must already exist.
			UpdateTitle();
		}


		/// <summary>
		/// The steps run in this order: kernel objects, then control wiring, icons, translation,
		/// the optional update check, and the registration check. Translate and UpdateTitle depend
		/// on m_Translation and m_DataManager, so the first block cannot move below them.
		/// </summary>
		public void Initialize() 
		{
			// Set kernel functions
			m_DataManager = new Data.DataManager();
			m_Translation = new Localization.Translation();
			// The import/export manager gets the same data manager and translation instances as
			// the rest of the form.
			m_IEManager = new Data.IEManager(ref m_DataManager, ref m_Translation);
			// CommonUI is static and shared. The form's dialogs and the tab controls reach the
			// kernel through it.
			CommonUI.SetKernel(ref m_DataManager, ref m_Translation, ref m_IEManager);

			// Initializing of Controls.
			this.m_ResumeControl.SetKernel(ref m_DataManager, ref m_Translation);
			// Every tab control receives the same data manager and translation through SetKernel
			// before any refresh happens.
			this.m_CardsControl.SetKernel(ref m_DataManager, ref m_Translation);
			this.m_AgendaControl.SetKernel(ref m_DataManager, ref m_Translation);
			this.m_ProjectsControl.SetKernel(ref m_DataManager, ref m_Translation);
			this.m_SearchControl.SetKernel(ref m_DataManager, ref m_Translation);
			this.m_DataBrowserControl.SetKernel(ref m_DataManager, ref m_Translation);
			// CommonUI receives the tab control and all six view controls, so that
			// CommonUI.RefreshAll can update them.
			CommonUI.SetControls(ref MainTabControl, ref m_ResumeControl, ref m_CardsControl, ref m_AgendaControl, ref m_ProjectsControl, ref m_SearchControl, ref
							     m_DataBrowserControl);

			// Initializing of images
			ImageList images = new ImageList();
			// The relative paths resolve against the current working directory, which Program
			// sets to the executable's folder. Image.FromFile throws if a file is missing, which
			// aborts construction of the form.
			images.Images.Add(Image.FromFile("./Resources/resume.png"));
			// Images are added in page order, so each image's index equals the index of the page
			// that uses it.
			images.Images.Add(Image.FromFile("./Resources/card.png"));
			images.Images.Add(Image.FromFile("./Resources/projects.png"));
			images.Images.Add(Image.FromFile("./Resources/tasks.png"));
			images.Images.Add(Image.FromFile("./Resources/search.png"));
			images.Images.Add(Image.FromFile("./Resources/explore.png"));
			this.MainTabControl.ImageList = images;
			// Each index pairs a page with the image at the same position. For example, page 3
			// (Agenda) gets tasks.png, the fourth file added. Reordering pages or images means
			// updating both lists together.
			this.MainTabControl.TabPages[0].ImageIndex = 0;
			this.MainTabControl.TabPages[1].ImageIndex = 1;
			this.MainTabControl.TabPages[2].ImageIndex = 2;
			this.MainTabControl.TabPages[3].ImageIndex = 3;
			this.MainTabControl.TabPages[4].ImageIndex = 4;
			// Index 5 needs six pages and six images. Removing a tab page would make TabPages[5]
			// throw.
			this.MainTabControl.TabPages[5].ImageIndex = 5;			
			// Each Image.FromFile call makes its own Image object, so the menu item and the
			// toolbar button for the same action hold separate images loaded from one file.
			this.addAlertToolStripMenuItem.Image = Image.FromFile("./Resources/add_alert.png");
			this.addCardToolStripMenuItem.Image = Image.FromFile("./Resources/add_card.png");
			this.addNoteToolStripMenuItem.Image = Image.FromFile("./Resources/add_note.png");
			this.addProjectToolStripMenuItem.Image = Image.FromFile("./Resources/add_project.png");
			this.addTaskToolStripMenuItem.Image = Image.FromFile("./Resources/add_task.png");
			this.editCardModelToolStripMenuItem.Image = Image.FromFile("./Resources/card_model.png");
			this.webToolStripMenuItem.Image = Image.FromFile("./Resources/web.png");
			this.contactToolStripMenuItem.Image = Image.FromFile("./Resources/mail.png");
			this.registrationToolStripMenuItem.Image = Image.FromFile("./Resources/key.png");
			
			// These file images replace the images that InitializeComponent loaded from the form's
			// resources.
			this.refreshToolStripButton.Image = Image.FromFile("./Resources/refresh.png");
			this.addAlertToolStripButton.Image = Image.FromFile("./Resources/add_alert.png");
			this.addCardToolStripButton.Image = Image.FromFile("./Resources/add_card.png");
			this.addNoteToolStripButton.Image = Image.FromFile("./Resources/add_note.png");
			this.addProjectToolStripButton.Image = Image.FromFile("./Resources/add_project.png");
			this.addTaskToolStripButton.Image = Image.FromFile("./Resources/add_task.png");
		
			// Set language
			Translate();

			// Existing of new version ?
			string sCheck="";
			// GetParamValue writes into sCheck through ref. sCheck starts empty, so if the
			// parameter is never written it stays empty.
			this.m_DataManager.GetParamValue("CheckNewVersion", ref sCheck);
			// Only the exact, case-sensitive string "False" skips this block. An empty string or
			// "false" still runs the version check and the UpdateAudience call.
			if (sCheck != "False")
			{
				// The check runs synchronously inside the constructor, so any delay here delays
				// the first display of the window.
				Network.Update update = new Network.Update();
				// The message box appears before the main window is shown, because the form is
				// still being constructed.
				if (update.ExistsNewVersion()) 
				{
					string sTitle = this.m_Translation.GetText(Localization.Translation.FormTxt.Update);
					string sText = this.m_Translation.GetText(Localization.Translation.MessageTxt.NewVersion);
					MessageBox.Show(sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

                // Send usage stats for globals statistics
                string sMail = "";
                // Mail is read the same way as CheckNewVersion and stays empty if it is not
                // written.
                m_DataManager.GetParamValue("Mail", ref sMail);
                long lCardsCount = m_DataManager.GetCardsCount();
                bool bRegistered = m_DataManager.IsRegistered();
                // This call shares the version-check branch, so setting CheckNewVersion to "False"
                // also skips it.
                Network.Stats.UpdateAudience(sMail, lCardsCount, bRegistered);

            }


			// Runs whether or not the version check ran.
			CommonUI.CheckRegistration();
		}


		/// <summary>
		/// Update title
		/// </summary>
		public void UpdateTitle()
		{
			// The title is rebuilt from scratch each time. For example, with the translated main
			// title "Contacts", an unregistered copy shows "Contacts - v1.6 - " followed by the
			// translated unregistered text.
			this.Text = m_Translation.GetText(Localization.Translation.FormTxt.MainForm)+" - v1.6";
			// The registration state is queried on every call, so calling UpdateTitle after
			// registering removes the suffix.
			if (!m_DataManager.IsRegistered())
				this.Text += " - "+m_Translation.GetText(Localization.Translation.MiscTxt.UnregisteredVersion);

		}


		/// <summary>
		/// Refresh screen and data
		/// </summary>
		public void RefreshAll()
		{
			// The title is rebuilt after the views refresh, because a refresh can follow changes
			// such as a registration.
			CommonUI.RefreshAll();
			UpdateTitle();
		}


		/// <summary>
		/// Add an Alert
		/// </summary>
		private void AddAlert()
		{
			// A fresh alert is passed by ref. The editor may fill it in or replace it.
			Kernel.Alert alert = new Kernel.Alert();
			CommonUI.UserAction action = CommonUI.EditAlert(ref alert);
			// Any result other than Saved leaves the screen as it is, with no refresh.
			if (action == CommonUI.UserAction.Saved)
				RefreshAll();
		}

		/// <summary>
		/// Add a new card
		/// </summary>
		private void AddCard()
		{
			// Starts null. CommonUI.AddCard supplies the card through ref.
			Kernel.Card card = null;
			if (CommonUI.AddCard(ref card) == CommonUI.UserAction.Saved)
			{
				// Index 1 is the Cards page because of the order in which pages were added. Its
				// TabIndex property of 0 plays no part here.
				this.MainTabControl.SelectedIndex = 1;
				TreeNode node = null;
				// This path stores the card through the data manager itself before refreshing. The
				// project and task paths in this form do not call the data manager.
				m_DataManager.AddOrUpdateCard(ref card);
				// The refresh comes before SetCard, so the card is already in the refreshed view
				// when it is selected.
				RefreshAll();
				// A null node is passed. How SetCard handles it depends on CardsControl.
				m_CardsControl.SetCard(ref card, ref node);
			}

		}

		/// <summary>
		/// Add a new note
		/// </summary>
		private void AddNote()
		{
			// A fresh note goes to the editor by ref. The views refresh only on Saved.
			Kernel.Note note = new Kernel.Note();
			CommonUI.UserAction action = CommonUI.EditNote(ref note);
			if (action == CommonUI.UserAction.Saved)
				RefreshAll();
		}


		/// <summary>
		/// Add a new project
		/// </summary>
		private void AddProject()
		{
			// This stays null unless CommonUI.AddProject fills it. It is only used when the result
			// is Saved.
			Kernel.Project project = null;
			if (CommonUI.AddProject(ref project) == CommonUI.UserAction.Saved)
			{
				// Index 2 is the Projects page by insertion order.
				this.MainTabControl.SelectedIndex = 2;
				TreeNode node = null;
				RefreshAll();
				// As with cards, the refresh runs before selecting the new project so it is
				// present in the view.
				m_ProjectsControl.SetProject(ref project, ref node);
			}
		}


		/// <summary>
		/// Add a new task
		/// </summary>
		private void AddTask()
		{
			// Starts null. CommonUI.AddTask supplies the task through ref.
			Kernel.Task task = null;
			if (CommonUI.AddTask(ref task) == CommonUI.UserAction.Saved)
			{
				// Index 3 is the Agenda page by insertion order, even though its TabIndex property
				// is 1.
				this.MainTabControl.SelectedIndex = 3;
				RefreshAll();
				// The agenda jumps to the new task's start date. task is read only after AddTask
				// has returned Saved.
				m_AgendaControl.SetDate(task.StartTime);
			}
		}



		// Events management
		private void addContactToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Kernel.Card card=null;
			CommonUI.AddCard(ref card);
		}

		/// <summary>
		/// The Refresh toolbar button reloads all views and the title through RefreshAll.
		/// </summary>
		private void refreshToolStripButton_Click(object sender, System.EventArgs e)
		{
			RefreshAll();
		}

		/// <summary>
		/// The menu item and the toolbar button for alerts both call AddAlert, so the two behave
		/// the same way.
		/// </summary>
		private void addAlertToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AddAlert();
		}

		/// <summary>
		/// The card toolbar button and the Edit menu item share AddCard.
		/// </summary>
		private void addCardToolStripButton_Click(object sender, System.EventArgs e)
		{
			AddCard();
		}

		/// <summary>
		/// The note toolbar button and its menu item share AddNote.
		/// </summary>
		private void addNoteToolStripButton_Click(object sender, System.EventArgs e)
		{
			AddNote();
		}

		/// <summary>
		/// The project toolbar button and its menu item share AddProject.
		/// </summary>
		private void addProjectToolStripButton_Click(object sender, System.EventArgs e)
		{
			AddProject();	
		}

		/// <summary>
		/// The task toolbar button and its menu item share AddTask.
		/// </summary>
		private void addTaskToolStripButton_Click(object sender, System.EventArgs e)
		{
			AddTask();
		}

		private void addAlertToolStripButton_Click(object sender, System.EventArgs e)
		{
			AddAlert();
		}

		private void addCardToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AddCard();
		}

		private void addNoteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AddNote();
		}

		private void addProjectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AddProject();
		}

		private void addTaskToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AddTask();
		}


		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Close raises FormClosing, so Exit still goes through the confirmation question in
			// MainForm_FormClosing.
			this.Close();
		}

		private void editCardModelToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The views refresh after the card model editor whatever its result, because model
			// changes can affect how cards are displayed.
			CommonUI.EditCardModel();
			RefreshAll();
		}

		private void importXmlToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Only an OK result from the dialog leads to the import. Cancel does nothing.
			if (this.openXmlFileDialog.ShowDialog()==DialogResult.OK)
			{
				// The third argument is passed as false. After the import returns, the views
				// refresh and CommonUI.RemoveDuplicates runs, whatever the import's outcome.
				m_IEManager.Import(this.openXmlFileDialog.FileName, Data.IEManager.Format.Xml, false); 
				RefreshAll();

				// Remove duplicates ?
				CommonUI.RemoveDuplicates();
			}
		}

		private void importTxtToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The filter is read as two pairs, Text and CSV. FilterIndex is 1-based, so the value
			// 2 preselects the CSV entry.
			if (this.openTxtFileDialog.ShowDialog()==DialogResult.OK)
			{
				// Unlike XML import, a text import refreshes and offers duplicate removal only
				// when ImportTxtFile returns Saved.
				if( CommonUI.ImportTxtFile(this.openTxtFileDialog.FileName) == CommonUI.UserAction.Saved )
				{
					// The refresh comes before duplicate removal, so the views show the imported
					// data while duplicate removal runs.
					RefreshAll();

					// Remove duplicates ?
					CommonUI.RemoveDuplicates();
				}
			}
		}

		/// <summary>
		/// The save dialog uses the same filter and FilterIndex 2 as the open dialog, so CSV is
		/// preselected here too.
		/// </summary>
		private void exportTxtToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.saveTxtFileDialog.ShowDialog()==DialogResult.OK)
			{
				// Text export goes through CommonUI. XML export below calls m_IEManager directly.
				CommonUI.ExportTxtFile(this.saveTxtFileDialog.FileName);
			}
		}

		private void exportXmlToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.saveXmlFileDialog.ShowDialog()==DialogResult.OK)
			{
				// Export runs with no refresh, because exporting does not change the stored data.
				m_IEManager.Export(this.saveXmlFileDialog.FileName, Data.IEManager.Format.Xml); 
			}
		}


		private void resetBaseToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// No RefreshAll follows in this handler. Any view update after the reset is left to
			// CommonUI.ResetBase.
			CommonUI.ResetBase();
		}

		private void paramsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The parameters editor runs with no refresh or Translate afterwards.
			CommonUI.EditParams();
		}

		private void webToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CommonUI.OpenWeb();
		}

		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CommonUI.ShowAbout();
		}

		private void contactToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Passes a fixed address string to CommonUI.OpenMail.
			CommonUI.OpenMail("contact@support.example");
		}

		private void registrationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The dialog is modal, if ShowRegistration is. The title is rebuilt afterwards so that
			// a new registration removes the unregistered suffix.
			CommonUI.ShowRegistration();
			UpdateTitle();
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// This handler runs for every close of the form, whether from the Exit menu, the
			// window's close button or a call to Close.
			string sTitre = m_Translation.GetText(Localization.Translation.MenuTxt.Exit);
			string sTexte = m_Translation.GetText(Localization.Translation.MessageTxt.ExitQuestion);
			// Answering No sets e.Cancel, which keeps the form open. Answering Yes lets the close
			// go ahead.
			if (MessageBox.Show(sTexte, sTitre, MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
				e.Cancel=true;
		}

		private void removeDuplicatesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The Data menu runs the same duplicate removal that both imports offer after loading
			// a file.
			CommonUI.RemoveDuplicates();
		}
	}
}
