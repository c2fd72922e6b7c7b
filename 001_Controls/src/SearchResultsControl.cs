/*
 * Lists search results in a grid of relevance, occurrence count, title and extract, and reports
 * the object behind a double-clicked result. SetResults only appends rows, so callers clear
 * earlier results with Reset before showing a new search.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Data;
using Kernel;
using Localization;

namespace Controls
{
    #region SearchResultsControl

    public partial class SearchResultsControl : BaseControl
    {
        #region Initialize

        public SearchResultsControl()
        {
            InitializeComponent();
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Replaces the designer's English headers with translated ones.
        /// </summary>
        public override void Translate()
        {
            this.Rate.HeaderText = this.m_Translation.GetText(Translation.MiscTxt.Relevance);
            this.Count.HeaderText = this.m_Translation.GetText(Translation.MiscTxt.Occurrence);
            this.Title.HeaderText = this.m_Translation.GetText(Translation.MiscTxt.Title);
            this.Extract.HeaderText = this.m_Translation.GetText(Translation.MiscTxt.Extract);
        }

        /// <summary>
        /// Each row keeps the result's Object in its Tag for the double-click handler; the label
        /// for near results is translated once, before the loop.
        /// </summary>
        public void SetResults(ref List<DataManager.Result> iResults)
        {
            string lRecommended = this.m_Translation.GetText(Translation.MiscTxt.ResultNear);

            foreach (DataManager.Result lResult in iResults)
            {
                DataGridViewRow lRow = new DataGridViewRow();
                lRow.CreateCells(this.ResultsDataGridView);

                lRow.Tag = lResult.Object;
                lRow.Cells[0].Value = lResult.Relevance.ToString();

                // A relevance of 0 gets the translated label appended in parentheses after the
                // "0"; the += joins it onto the string already stored in Value.
                if (lResult.Relevance == 0)
                {
                    lRow.Cells[0].Value += " (" + lRecommended + ")";
                }

                lRow.Cells[1].Value = lResult.Occurrence.ToString();
                lRow.Cells[2].Value = lResult.Title;
                lRow.Cells[3].Value = lResult.Extract;

                this.ResultsDataGridView.Rows.Add(lRow);
            }
        }

        public void Reset()
        {
            this.ResultsDataGridView.Rows.Clear();
        }

        #endregion

        #region Events

        /// <summary>
        /// RowIndex -1 is the header row; any other double-click passes that row's Tag to
        /// OnDoubleClick.
        /// </summary>
        private void ResultsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                this.OnDoubleClick(this.ResultsDataGridView.Rows[e.RowIndex].Tag);
            }
        }

        #endregion
    }

    #endregion
}
