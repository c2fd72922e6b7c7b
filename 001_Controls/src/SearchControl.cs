/*
 * The tab runs one query through the five DataManager searches, merges all matches into one list
 * and sorts it with ResultsSorter. It then hands the list to the results control, replacing what
 * that control showed. The query is kept so that RefreshAll can run it again after edits.
 * Initialize must give the results control the kernel before any results reach it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Data;
using Localization;

namespace Controls
{
    /// <summary>
    /// The Search tab: a query box and its button above the results of the last search in alerts,
    /// cards, notes, projects and tasks, most relevant first.
    /// </summary>
    public class SearchControl : BaseControl
    {
        private System.Windows.Forms.Panel SearchPanel;
        private System.Windows.Forms.TextBox SearchTextBox;
        private System.Windows.Forms.Button SearchButton;
        private SearchResultsControl m_SearchResultsControl;

        /// <summary>
        /// Null until the first search.
        /// </summary>
        private string m_LastSearch;

        #region Code généré par le Concepteur de composants
        private void InitializeComponent()
        {
            this.SearchPanel = new System.Windows.Forms.Panel();
            this.SearchTextBox = new System.Windows.Forms.TextBox();
            this.SearchButton = new System.Windows.Forms.Button();
            this.m_SearchResultsControl = new Controls.SearchResultsControl();
            this.SearchPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SearchPanel
            // 
            this.SearchPanel.Controls.Add(this.SearchTextBox);
            this.SearchPanel.Controls.Add(this.SearchButton);
            this.SearchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SearchPanel.Name = "SearchPanel";
            this.SearchPanel.Size = new System.Drawing.Size(540, 30);
            this.SearchPanel.TabIndex = 0;
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.SearchTextBox.Location = new System.Drawing.Point(3, 4);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new System.Drawing.Size(453, 20);
            this.SearchTextBox.TabIndex = 0;
            // 
            // SearchButton
            // 
            this.SearchButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.SearchButton.Location = new System.Drawing.Point(462, 3);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(75, 23);
            this.SearchButton.TabIndex = 1;
            this.SearchButton.Text = "Search";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // m_SearchResultsControl
            // 
            this.m_SearchResultsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SearchResultsControl.Name = "m_SearchResultsControl";
            this.m_SearchResultsControl.TabIndex = 1;
            // 
            // SearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_SearchResultsControl);
            this.Controls.Add(this.SearchPanel);
            this.Name = "SearchControl";
            this.Size = new System.Drawing.Size(540, 328);
            this.SearchPanel.ResumeLayout(false);
            this.SearchPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public SearchControl()
        {
            InitializeComponent();
        }

        public override void Translate()
        {
            SearchButton.Text = m_Translation.GetText(Translation.ButtonTxt.Search);
        }

        protected override void Initialize()
        {
            // The results control works with the same data manager and translation as this tab.
            m_SearchResultsControl.SetKernel(ref m_DataManager, ref m_Translation);
        }

        /// <summary>
        /// Runs the last search again, so that its results follow the edits; nothing happens
        /// before the first search.
        /// </summary>
        public override void RefreshAll()
        {
            if (m_LastSearch != null)
            {
                Search(m_LastSearch);
            }
        }

        private void Search(string iText)
        {
            // The text is stored as typed, even when empty, so a refresh repeats exactly this
            // query.
            m_LastSearch = iText;
            List<DataManager.Result> lResults = new List<DataManager.Result>();
            // lFound is reused by every search. AddRange copies each call's matches into lResults
            // before the next call fills lFound again.
            List<DataManager.Result> lFound = new List<DataManager.Result>();
            m_DataManager.SearchInAlerts(iText, ref lFound);
            lResults.AddRange(lFound);
            m_DataManager.SearchInCards(iText, ref lFound);
            lResults.AddRange(lFound);
            m_DataManager.SearchInNotes(iText, ref lFound);
            lResults.AddRange(lFound);
            m_DataManager.SearchInProjects(iText, ref lFound);
            lResults.AddRange(lFound);
            m_DataManager.SearchInTasks(iText, ref lFound);
            lResults.AddRange(lFound);
            // The sort runs over the merged list, so matches from different sources end up
            // interleaved by relevance.
            lResults.Sort(new DataManager.ResultsSorter());

            // Reset clears the previous search's results, so SetResults does not add to them.
            m_SearchResultsControl.Reset();
            m_SearchResultsControl.SetResults(ref lResults);
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            Search(SearchTextBox.Text);
        }
    }
}
