/*
 * Shows the import settings for a delimited text file with a live preview, and returns the chosen
 * card model name, separator, quote flag and header flag in public fields. The constructor creates
 * the CSV reader object. Initialize lets the file suggest the separator and quoting, shows the
 * first line and builds the preview once. After that, every change to the separator box or to
 * either checkbox rebuilds the preview through RefreshGrid, which opens and closes the reader on
 * each call. Ok validates the model name and the separator before it copies the settings into the
 * fields and hides the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Kernel;

namespace Controls
{
    public partial class ImportTxtForm : BaseForm
    {
        private String m_Filename;

        /// <summary>
        /// Results read by the caller after Ok. m_Separator and m_WithQuote are also overwritten by
        /// every preview refresh, so they follow the controls even after Cancel.
        /// </summary>
        public String m_ModelName;
        public Char m_Separator;
        public bool m_WithQuote;
        public bool m_WhithHeader;

        private Common.CSVFile m_CSVFile;
        /// <summary>
        /// Stays false until Initialize has filled the controls. While it is false, RefreshGrid
        /// does nothing, so the TextChanged raised by filling the separator box does not build the
        /// grid early; the explicit call at the end of Initialize builds it once.
        /// </summary>
        private bool l_InitOk;

        public ImportTxtForm(String iFilename)
        {
            m_Filename = iFilename;
            // These are defaults that Initialize passes by ref to ComputeInfo, which may replace
            // them.
            m_Separator = ';';
            m_WithQuote = false;
            m_WhithHeader = true;
            m_CSVFile = new Common.CSVFile(m_Filename);

            l_InitOk = false;

            InitializeComponent();

        }

        protected override void Translate()
        {
            this.Text = m_Translation.GetText(Localization.Translation.FormTxt.ImportTxt);
            // The gap between the two checkboxes is measured before the quote checkbox gets its
            // translated text. With AutoSize its width follows the text, and the header checkbox
            // is moved to keep the same gap. With the designer values the gap is 396 - 335 - 55 =
            // 6, so a quote checkbox that grows to 80 wide puts the header checkbox at 335 + 80 +
            // 6 = 421.
            int l_interval = HasHeaderCheckBox.Left - HasQuoteCheckBox.Left - HasQuoteCheckBox.Width;
            this.SettingGroupBox.Text = m_Translation.GetText(Localization.Translation.MenuTxt.Params);
            this.PreviewGroupBox.Text = m_Translation.GetText(Localization.Translation.MiscTxt.Preview);
            this.SeparatorLabel.Text = m_Translation.GetText(Localization.Translation.MiscTxt.Separator);
            this.HasQuoteCheckBox.Text = m_Translation.GetText(Localization.Translation.MiscTxt.HasQuote);

            this.ModelLabel.Text = m_Translation.GetText(Localization.Translation.KernelTxt.CardModel);

            this.HasHeaderCheckBox.Text = m_Translation.GetText(Localization.Translation.MiscTxt.HasColumnName);
            HasHeaderCheckBox.Left = HasQuoteCheckBox.Left + HasQuoteCheckBox.Width + l_interval;
            this.FirstLineLabel.Text = m_Translation.GetText(Localization.Translation.MiscTxt.FirstLine);

            CloseButton.Text = m_Translation.GetText(Localization.Translation.ButtonTxt.Cancel);
            SaveButton.Text = m_Translation.GetText(Localization.Translation.ButtonTxt.Ok);
        }

        protected override void Initialize()
        {
            m_CSVFile.OpenReader();

            m_CSVFile.ComputeInfo(ref m_Separator, ref m_WithQuote);

            m_CSVFile.CloseReader();

            SeparatorTextBox.Text = m_Separator.ToString();
            HasQuoteCheckBox.Checked = m_WithQuote;
            // The header box is checked outright rather than being set from m_WhithHeader.
            HasHeaderCheckBox.Checked = true;

            // A second open, read and close cycle feeds the first-line box.
            m_CSVFile.OpenReader();

            FirstLineTextBox.Text = m_CSVFile.GetLine();

            m_CSVFile.CloseReader();

            l_InitOk = true;

            RefreshGrid();
        }

        private void RefreshGrid()
        {
            if (l_InitOk)
            {
                // Removing every column also removes the rows, so each refresh starts from an
                // empty grid.
                previewDataGridView.Columns.Clear();

                m_CSVFile.OpenReader();

                // Any failure shows the exception text, for example an empty separator box that
                // makes Text[0] throw, or a line with more fields than there are columns. Rows
                // added before the failure stay, and the reader is still closed below.
                try
                {
                    m_WithQuote = HasQuoteCheckBox.Checked;
                    // The box has MaxLength 1, so its first character is the whole separator.
                    m_Separator = SeparatorTextBox.Text[0];

                    // The first line read sets the number of columns for the whole preview.
                    List<String> l_Cols = m_CSVFile.GetCols(m_Separator, m_WithQuote);

                    int l_nbCol = 0;


                    // With a header, the first line names the columns. Without one, the columns
                    // get the translated column word plus 0, 1, 2 and so on, and the line becomes
                    // the first data row. For example, a line a,b,c becomes three numbered columns
                    // with a, b and c in row one.
                    if (HasHeaderCheckBox.Checked)
                    {
                        foreach (String s in l_Cols)
                        {
                            previewDataGridView.Columns.Add("COL" + l_nbCol, s);
                            // Sorting is turned off so the preview keeps the file's line order.
                            previewDataGridView.Columns[l_nbCol].SortMode = DataGridViewColumnSortMode.NotSortable;
                            l_nbCol++;
                        }
                    }
                    else
                    {
                        String l_header = m_Translation.GetText(Localization.Translation.ColumnTxt.Column);


                        foreach (String s in l_Cols)
                        {
                            previewDataGridView.Columns.Add("COL" + l_nbCol, l_header + " " + l_nbCol);
                            previewDataGridView.Columns[l_nbCol].SortMode = DataGridViewColumnSortMode.NotSortable;
                            l_nbCol++;
                        }

                        l_nbCol = 0;
                        DataGridViewRow l_row = new DataGridViewRow();
                        l_row.CreateCells(previewDataGridView);
                        foreach (String s in l_Cols)
                        {
                            l_row.Cells[l_nbCol].Value = s;
                            l_nbCol++;
                        }

                        previewDataGridView.Rows.Add(l_row);
                    }

                    // Lines with fewer fields than the first line leave their trailing cells
                    // empty.
                    while (!m_CSVFile.EndOfFile())
                    {
                        l_Cols = m_CSVFile.GetCols(m_Separator, m_WithQuote);

                        l_nbCol = 0;
                        DataGridViewRow l_row = new DataGridViewRow();
                        l_row.CreateCells(previewDataGridView);

                        foreach (String l_col in l_Cols)
                        {
                            l_row.Cells[l_nbCol].Value = l_col;
                            l_nbCol++;
                        }

                        previewDataGridView.Rows.Add(l_row);

                        // The loop stops once the grid holds more than five rows, so the preview
                        // shows at most six data lines, with or without a header.
                        if (previewDataGridView.Rows.Count > 5)
                        { 
                            break;
                        }
                    }
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.ToString());
                }

                m_CSVFile.CloseReader();
            }
        }
        /// <summary>
        /// A checkbox's Click arrives after Checked has toggled, so RefreshGrid reads the new
        /// state.
        /// </summary>
        private void HasHeaderCheckBox_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void HasQuoteCheckBox_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void SeparatorTextBox_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// Only DialogResult is set. The public fields keep their defaults or the last preview
        /// values.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            bool l_ok = true;

            // Only an empty name is rejected; a name made of spaces goes on to the existence
            // check. An empty separator is rejected too.
            if (ModelTextBox.Text == "")
            {
                // MessageBox.Show takes the body first, so the error text is shown as the message
                // and the warning text as the caption.
                String l_message = m_Translation.GetText(Localization.Translation.FormTxt.Warning);
                String l_title = m_Translation.GetText(Localization.Translation.MessageTxt.ModelError);
                MessageBox.Show(l_title, l_message, MessageBoxButtons.OK);
                l_ok = false;
            }
            else if (m_DataManager.ExistsCardModel(ModelTextBox.Text))
            { 
                String l_message = m_Translation.GetText(Localization.Translation.FormTxt.Warning);
                String l_title = m_Translation.GetText(Localization.Translation.MessageTxt.ModelExistError);
                MessageBox.Show(l_title, l_message, MessageBoxButtons.OK);
                l_ok = false;
            }
            else if (SeparatorTextBox.Text == "")
            {
                String l_message = m_Translation.GetText(Localization.Translation.FormTxt.Warning);
                String l_title = m_Translation.GetText(Localization.Translation.MiscTxt.Separator);
                MessageBox.Show(l_title, l_message, MessageBoxButtons.OK);
                l_ok = false;
            }

            if (l_ok)
            {
                // The settings are read from the controls at this moment, not taken from the
                // values left by the last preview.
                DialogResult = DialogResult.OK;
                m_UserAction = CommonUI.UserAction.Saved;
                m_ModelName = ModelTextBox.Text;
                m_Separator = SeparatorTextBox.Text[0];
                m_WithQuote = HasQuoteCheckBox.Checked;
                m_WhithHeader = HasHeaderCheckBox.Checked;
                this.Hide();
            }
        }
    }
}
