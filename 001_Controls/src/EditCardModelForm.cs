/*
 * A dialog for editing card models: the combo box picks a model loaded from the data manager, and
 * the grid lists that model's items as an in-title check box, a label and a colour button. Buttons
 * add, rename and delete whole models, or add, remove and reorder grid rows. Grid edits stay local
 * until SaveGrid compares them with the model's items and, after a Yes/No prompt, writes them back
 * through AddOrUpdateCardModel. That prompt comes up when the selected model changes, when the
 * list is reloaded and on Ok. Each row's Tag carries its CardModelItem, and the row's colour is
 * kept in the back colour of cell 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using Kernel;

namespace Controls
{
    /// <summary>
    /// Uses m_Translation, m_DataManager and m_UserAction, which are inherited from BaseForm.
    /// </summary>
    public class EditCardModelForm : BaseForm
    {
        private IContainer components;
        /// <summary>
        /// Holds the models in the same order as ModelComboBox.Items, so a combo index is also an
        /// index into this list.
        /// </summary>
        private List<CardModel> m_ModelList;
        /// <summary>
        /// The model whose items are in the grid; null before the first selection and after a model
        /// is left or deleted, which makes SaveGrid do nothing.
        /// </summary>
        private CardModel m_CurrentModel;
        /// <summary>
        /// Stays false until Initialize ends, so the first fill of the combo box does not call
        /// SaveGrid.
        /// </summary>
        private bool m_InitOk;
        private Button UpButton;
        private Button DownButton;
        private Button AddItemButton;
        private Button RenameButton;
        private Button RemoveModelButton;
        private Button RemoveItemButton;
        private Button AddModelButton;
        private ComboBox ModelComboBox;
        private Label ModelLabel;
        private Button CloseButton;
        private Button SaveButton;
        private DataGridView CardModelItemDataGridView;
        private GroupBox ModelItemsGroupBox;
        private GroupBox ModelGroupBox;
        private DataGridViewCheckBoxColumn InTitle;
        private DataGridViewTextBoxColumn ItemName;
        private DataGridViewButtonColumn Color;
        private ColorDialog colorDialog1;
        /// <summary>
        /// The label a cell held when its edit began; CellEndEdit restores it if the edit leaves
        /// null.
        /// </summary>
        private string m_OldItemText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires each button's Click and the grid's cell and selection events
        /// to the handlers below; the English texts set here are replaced by Translate.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCardModelForm));
            this.UpButton = new System.Windows.Forms.Button();
            this.DownButton = new System.Windows.Forms.Button();
            this.AddItemButton = new System.Windows.Forms.Button();
            this.RenameButton = new System.Windows.Forms.Button();
            this.RemoveModelButton = new System.Windows.Forms.Button();
            this.RemoveItemButton = new System.Windows.Forms.Button();
            this.AddModelButton = new System.Windows.Forms.Button();
            this.ModelComboBox = new System.Windows.Forms.ComboBox();
            this.ModelLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CardModelItemDataGridView = new System.Windows.Forms.DataGridView();
            this.InTitle = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Color = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ModelItemsGroupBox = new System.Windows.Forms.GroupBox();
            this.ModelGroupBox = new System.Windows.Forms.GroupBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.CardModelItemDataGridView)).BeginInit();
            this.ModelItemsGroupBox.SuspendLayout();
            this.ModelGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // UpButton
            // 
            this.UpButton.Location = new System.Drawing.Point(295, 106);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new System.Drawing.Size(107, 23);
            this.UpButton.TabIndex = 8;
            this.UpButton.Text = "Up";
            this.UpButton.UseVisualStyleBackColor = true;
            this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
            // 
            // DownButton
            // 
            this.DownButton.Location = new System.Drawing.Point(295, 135);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new System.Drawing.Size(107, 23);
            this.DownButton.TabIndex = 9;
            this.DownButton.Text = "Down";
            this.DownButton.UseVisualStyleBackColor = true;
            this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
            // 
            // AddItemButton
            // 
            this.AddItemButton.Location = new System.Drawing.Point(295, 19);
            this.AddItemButton.Name = "AddItemButton";
            this.AddItemButton.Size = new System.Drawing.Size(107, 23);
            this.AddItemButton.TabIndex = 6;
            this.AddItemButton.Text = "Add";
            this.AddItemButton.UseVisualStyleBackColor = true;
            this.AddItemButton.Click += new System.EventHandler(this.AddItemButton_Click);
            // 
            // RenameButton
            // 
            this.RenameButton.Location = new System.Drawing.Point(156, 46);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(107, 23);
            this.RenameButton.TabIndex = 3;
            this.RenameButton.Text = "Rename";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // RemoveModelButton
            // 
            this.RemoveModelButton.Location = new System.Drawing.Point(295, 46);
            this.RemoveModelButton.Name = "RemoveModelButton";
            this.RemoveModelButton.Size = new System.Drawing.Size(107, 23);
            this.RemoveModelButton.TabIndex = 4;
            this.RemoveModelButton.Text = "RM Model";
            this.RemoveModelButton.UseVisualStyleBackColor = true;
            this.RemoveModelButton.Click += new System.EventHandler(this.RemoveModelButton_Click);
            // 
            // RemoveItemButton
            // 
            this.RemoveItemButton.Location = new System.Drawing.Point(295, 48);
            this.RemoveItemButton.Name = "RemoveItemButton";
            this.RemoveItemButton.Size = new System.Drawing.Size(107, 23);
            this.RemoveItemButton.TabIndex = 7;
            this.RemoveItemButton.Text = "Remove";
            this.RemoveItemButton.UseVisualStyleBackColor = true;
            this.RemoveItemButton.Click += new System.EventHandler(this.RemoveItemButton_Click);
            // 
            // AddModelButton
            // 
            this.AddModelButton.Location = new System.Drawing.Point(9, 46);
            this.AddModelButton.Name = "AddModelButton";
            this.AddModelButton.Size = new System.Drawing.Size(107, 23);
            this.AddModelButton.TabIndex = 2;
            this.AddModelButton.Text = "AddModel";
            this.AddModelButton.UseVisualStyleBackColor = true;
            this.AddModelButton.Click += new System.EventHandler(this.AddModelButton_Click);
            // 
            // ModelComboBox
            // 
            this.ModelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModelComboBox.FormattingEnabled = true;
            this.ModelComboBox.Location = new System.Drawing.Point(64, 19);
            this.ModelComboBox.Name = "ModelComboBox";
            this.ModelComboBox.Size = new System.Drawing.Size(338, 21);
            this.ModelComboBox.TabIndex = 1;
            this.ModelComboBox.SelectedIndexChanged += new System.EventHandler(this.ModelComboBox_SelectedIndexChanged);
            // 
            // ModelLabel
            // 
            this.ModelLabel.AutoSize = true;
            this.ModelLabel.Location = new System.Drawing.Point(6, 22);
            this.ModelLabel.Name = "ModelLabel";
            this.ModelLabel.Size = new System.Drawing.Size(36, 13);
            this.ModelLabel.TabIndex = 21;
            this.ModelLabel.Text = "Model";
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(345, 626);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 11;
            this.CloseButton.Text = "Cancel";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(264, 626);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 10;
            this.SaveButton.Text = "Ok";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CardModelItemDataGridView
            // 
            this.CardModelItemDataGridView.AllowUserToAddRows = false;
            this.CardModelItemDataGridView.AllowUserToDeleteRows = false;
            this.CardModelItemDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.CardModelItemDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CardModelItemDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InTitle,
            this.ItemName,
            this.Color});
            this.CardModelItemDataGridView.Location = new System.Drawing.Point(6, 19);
            this.CardModelItemDataGridView.Name = "CardModelItemDataGridView";
            this.CardModelItemDataGridView.RowHeadersVisible = false;
            this.CardModelItemDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CardModelItemDataGridView.Size = new System.Drawing.Size(283, 497);
            this.CardModelItemDataGridView.TabIndex = 5;
            this.CardModelItemDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CardModelItemDataGridView_CellClick);
            this.CardModelItemDataGridView.SelectionChanged += new System.EventHandler(this.CardModelItemDataGridView_SelectionChanged);
            this.CardModelItemDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CardModelItemDataGridView_CellEndEdit);
            this.CardModelItemDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.CardModelItemDataGridView_CellBeginEdit);
            // 
            // InTitle
            // 
            this.InTitle.FillWeight = 2F;
            this.InTitle.HeaderText = "InTitle";
            this.InTitle.Name = "InTitle";
            // 
            // ItemName
            // 
            this.ItemName.FillWeight = 5F;
            this.ItemName.HeaderText = "ItemName";
            this.ItemName.Name = "ItemName";
            this.ItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Color
            // 
            this.Color.FillWeight = 2F;
            this.Color.HeaderText = "Color";
            this.Color.Name = "Color";
            // 
            // ModelItemsGroupBox
            // 
            this.ModelItemsGroupBox.Controls.Add(this.CardModelItemDataGridView);
            this.ModelItemsGroupBox.Controls.Add(this.AddItemButton);
            this.ModelItemsGroupBox.Controls.Add(this.UpButton);
            this.ModelItemsGroupBox.Controls.Add(this.DownButton);
            this.ModelItemsGroupBox.Controls.Add(this.RemoveItemButton);
            this.ModelItemsGroupBox.Location = new System.Drawing.Point(12, 98);
            this.ModelItemsGroupBox.Name = "ModelItemsGroupBox";
            this.ModelItemsGroupBox.Size = new System.Drawing.Size(408, 522);
            this.ModelItemsGroupBox.TabIndex = 34;
            this.ModelItemsGroupBox.TabStop = false;
            this.ModelItemsGroupBox.Text = "groupBox1";
            // 
            // ModelGroupBox
            // 
            this.ModelGroupBox.Controls.Add(this.ModelLabel);
            this.ModelGroupBox.Controls.Add(this.ModelComboBox);
            this.ModelGroupBox.Controls.Add(this.AddModelButton);
            this.ModelGroupBox.Controls.Add(this.RemoveModelButton);
            this.ModelGroupBox.Controls.Add(this.RenameButton);
            this.ModelGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ModelGroupBox.Name = "ModelGroupBox";
            this.ModelGroupBox.Size = new System.Drawing.Size(408, 80);
            this.ModelGroupBox.TabIndex = 35;
            this.ModelGroupBox.TabStop = false;
            this.ModelGroupBox.Text = "groupBox2";
            // 
            // EditCardModelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 661);
            this.Controls.Add(this.ModelGroupBox);
            this.Controls.Add(this.ModelItemsGroupBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SaveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCardModelForm";
            this.ShowInTaskbar = false;
            this.Text = "EditCardModelForm";
            ((System.ComponentModel.ISupportInitialize)(this.CardModelItemDataGridView)).EndInit();
            this.ModelItemsGroupBox.ResumeLayout(false);
            this.ModelGroupBox.ResumeLayout(false);
            this.ModelGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        public EditCardModelForm()
        {
            InitializeComponent();
            m_CurrentModel = null;
        }

        /// <summary>
        /// After the label gets its translated text, the combo box is moved so that the old gap and
        /// the old right edge are kept. Example: label Left 6, Width 36 and combo Left 64 give a
        /// gap of 22 and a right edge of 402; a translated label 60 wide puts the combo at Left 88
        /// with Width 314.
        /// </summary>
        protected override void Translate()
        {
            Text = m_Translation.GetText(Translation.FormTxt.EditCardModel);
            ModelGroupBox.Text = m_Translation.GetText(Translation.KernelTxt.CardModel);
            int ComboBoxRight = ModelComboBox.Right;
            int LabelOriginalX = ModelComboBox.Left - ModelLabel.Left - ModelLabel.Width;
            ModelLabel.Text = m_Translation.GetText(Translation.KernelTxt.CardModel);
            ModelComboBox.Left = ModelLabel.Left + ModelLabel.Width + LabelOriginalX;
            ModelComboBox.Width = ComboBoxRight - ModelComboBox.Left;
            AddModelButton.Text = m_Translation.GetText(Translation.ButtonTxt.New);
            RenameButton.Text = m_Translation.GetText(Translation.ButtonTxt.Rename);
            RemoveModelButton.Text = m_Translation.GetText(Translation.ButtonTxt.Delete);
            ModelItemsGroupBox.Text = m_Translation.GetText(Translation.MiscTxt.ModelDefinition);
            AddItemButton.Text = m_Translation.GetText(Translation.ButtonTxt.Add);
            RemoveItemButton.Text = m_Translation.GetText(Translation.ButtonTxt.Delete);
            UpButton.Text = m_Translation.GetText(Translation.ButtonTxt.Up);
            DownButton.Text = m_Translation.GetText(Translation.ButtonTxt.Down);
            InTitle.HeaderText = m_Translation.GetText(Translation.ColumnTxt.InTitle);
            ItemName.HeaderText = m_Translation.GetText(Translation.ColumnTxt.Item);
            CloseButton.Text = m_Translation.GetText(Translation.ButtonTxt.Cancel);
            SaveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Ok);
        }

        /// <summary>
        /// Translate runs before the list is filled, and m_InitOk is set last so the first
        /// selection skips SaveGrid.
        /// </summary>
        protected override void Initialize()
        {
            Translate();
            RefreshModelList();
            m_InitOk = true;
        }

        /// <summary>
        /// Reloads every model from the data manager and refills the combo box in the list's order.
        /// Selecting index 0 raises SelectedIndexChanged, which loads that model into the grid. An
        /// empty list leaves nothing selected.
        /// </summary>
        private void RefreshModelList()
        {
            // Offers to save the model being left before the list is reloaded and the selection
            // resets; the model is then left, so the new selection does not ask again.
            if (m_InitOk)
            {
                SaveGrid();
                m_CurrentModel = null;
            }
            ModelComboBox.Items.Clear();
            m_ModelList = m_DataManager.GetAllCardModels();
            foreach (CardModel model in m_ModelList)
            {
                ModelComboBox.Items.Add(model.Name);
            }
            if (m_ModelList.Count > 0)
            {
                ModelComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Clear leaves the index at -1, so this handler ignores it. SaveGrid runs before SetModel
        /// so the prompt still refers to the model being left.
        /// </summary>
        private void ModelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = ModelComboBox.SelectedIndex;
            if (i >= 0)
            {
                if (m_InitOk)
                {
                    SaveGrid();
                }
                SetModel(m_ModelList[i]);
            }
        }

        /// <summary>
        /// Returns true at the first row whose trimmed label is empty or equals the label of a
        /// later row, and then shows a single error message. Example: with labels "A", "B", "A",
        /// row 0 matches row 2. j is the index of the row just after the current one, so each pair
        /// of rows is compared once.
        /// </summary>
        private bool GridHasError()
        {
            bool hasError = false;
            string itemName;
            int j = 1;
            foreach (DataGridViewRow row in CardModelItemDataGridView.Rows)
            {
                itemName = (string)row.Cells[1].Value;
                itemName = itemName.Trim();
                if (itemName.Length == 0)
                {
                    hasError = true;
                    break;
                }
                for (int k = j; (k < CardModelItemDataGridView.RowCount) && (!hasError); k++)
                {
                    if (itemName == (string)CardModelItemDataGridView.Rows[k].Cells[1].Value)
                    {
                        hasError = true;
                        break;
                    }
                }
                if (hasError)
                {
                    break;
                }
                j++;
            }
            if (hasError)
            {
                string title = m_Translation.GetText(Translation.FormTxt.Error);
                string txt = m_Translation.GetText(Translation.MessageTxt.CardModelItemLabelError);
                MessageBox.Show(txt, title, MessageBoxButtons.OK);
            }
            return hasError;
        }

        /// <summary>
        /// Reports a change when the row count differs from the item count, or when any row has no
        /// Tag, sits at a 1-based place that differs from its item's Position, or has a different
        /// flag, label or cell 0 colour. Example: swapping the first two rows puts the item with
        /// Position 2 at place 1, so a change is reported.
        /// </summary>
        private bool GridHasChanged()
        {
            bool hasChanged = (m_CurrentModel.GetItems().Count != CardModelItemDataGridView.Rows.Count);
            long Position = 1;
            if (!hasChanged
                )
            {
                foreach (DataGridViewRow row in CardModelItemDataGridView.Rows)
                {
                    if (row.Tag == null)
                    {
                        hasChanged = true;
                        break;
                    }
                    CardModelItem item = (CardModelItem)row.Tag;
                    if (Position != item.Position)
                    {
                        hasChanged = true;
                        break;
                    }
                    if ((bool)row.Cells[0].Value != item.IsInTitle)
                    {
                        hasChanged = true;
                        break;
                    }
                    if ((string)row.Cells[1].Value != item.Label)
                    {
                        hasChanged = true;
                        break;
                    }
                    if (row.Cells[0].Style.BackColor.ToArgb() != item.Color)
                    {
                        hasChanged = true;
                        break;
                    }
                    Position++;
                }
            }
            return hasChanged;
        }

        /// <summary>
        /// Runs only when a model is current, the grid passes GridHasError and something changed. A
        /// Yes answer rebuilds the item list in grid order with positions 1..n, reuses each row's
        /// tagged item or creates one for the model's id, and then stores the model.
        /// </summary>
        private void SaveGrid()
        {
            if ((m_CurrentModel != null) && (!GridHasError()) && (GridHasChanged()))
            {
                string title = m_Translation.GetText(Translation.FormTxt.Confirmation);
                string txt = m_Translation.GetText(Translation.MessageTxt.SaveModelConfirmation) + " (" + m_CurrentModel.Name + ")";
                if (MessageBox.Show(this, txt, title, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    List<CardModelItem> items = new List<CardModelItem>();
                    long cmId = m_CurrentModel.GetId();
                    long position = 1;
                    bool hasTitle = false;
                    foreach (DataGridViewRow row in CardModelItemDataGridView.Rows)
                    {
                        CardModelItem item = (CardModelItem)row.Tag;
                        if (item == null)
                        {
                            item = new CardModelItem(cmId);
                        }
                        item.Position = position;
                        item.IsInTitle = (bool)row.Cells[0].Value;
                        item.Label = (string)row.Cells[1].Value;
                        if (item.IsInTitle)
                        {
                            hasTitle = true;
                        }
                        item.Color = row.Cells[0].Style.BackColor.ToArgb();
                        items.Add(item);
                        position++;
                    }
                    // A model with items but no in-title item gets its first item marked in-title.
                    if ((!hasTitle) && (items.Count > 0))
                    {
                        items[0].IsInTitle = true;
                    }
                    m_CurrentModel.SetItems(ref items);
                    m_DataManager.AddOrUpdateCardModel(ref m_CurrentModel);
                }
            }
        }

        /// <summary>
        /// Setting RowCount to 0 clears the old rows. Each new row keeps its item in Tag so
        /// GridHasChanged and SaveGrid can match it, and the item's colour is applied to both the
        /// flag cell and the label cell.
        /// </summary>
        private void SetModel(CardModel iModel)
        {
            m_CurrentModel = iModel;
            CardModelItemDataGridView.RowCount = 0;
            foreach (CardModelItem item in iModel.GetItems())
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(CardModelItemDataGridView);
                row.Tag = item;
                row.Cells[0].Value = item.IsInTitle;
                row.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(item.Color);
                row.Cells[1].Value = item.Label;
                row.Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(item.Color);
                row.Cells[2].Value = m_Translation.GetText(Translation.ButtonTxt.Color);
                CardModelItemDataGridView.Rows.Add(row);
            }
        }

        /// <summary>
        /// With full-row selection, each selected row gives several cells. Indexes are deduplicated
        /// and sorted ascending so callers can walk them from the end.
        /// </summary>
        private List<int> GetSelectedRowIndex()
        {
            List<int> rowIndexes = new List<int>();
            foreach (DataGridViewCell cell in CardModelItemDataGridView.SelectedCells)
            {
                if (!rowIndexes.Contains(cell.RowIndex))
                {
                    rowIndexes.Add(cell.RowIndex);
                }
            }
            rowIndexes.Sort();
            return rowIndexes;
        }

        /// <summary>
        /// An empty name is ignored. The new model is stored first so it has an id; after the
        /// reload, which selects index 0, the loop selects the new model by that id.
        /// </summary>
        private void AddModelButton_Click(object sender, EventArgs e)
        {
            InputForm dlg = new InputForm();
            dlg.SetKernel(ref m_DataManager, ref m_Translation);
            dlg.Text = m_Translation.GetText(Translation.FormTxt.CardModelName);
            dlg.ShowDialog();
            if (dlg.DialogResult == DialogResult.OK)
            {
                string txt = dlg.GetText();
                if (txt != "")
                {
                    CardModel model = new CardModel(txt);
                    m_DataManager.AddOrUpdateCardModel(ref model);
                    RefreshModelList();
                    long modelId = model.GetId();
                    int j = 0;
                    foreach (CardModel m in m_ModelList)
                    {
                        if (m.GetId() == modelId)
                        {
                            ModelComboBox.SelectedIndex = j;
                            break;
                        }
                        j++;
                    }
                }
            }
            dlg.Dispose();
        }

        /// <summary>
        /// The rename is stored before the reload, because the reload rebuilds the combo box and
        /// the list from the data manager.
        /// </summary>
        private void RenameButton_Click(object sender, EventArgs e)
        {
            if (m_CurrentModel != null)
            {
                InputForm dlg = new InputForm();
                dlg.SetKernel(ref m_DataManager, ref m_Translation);
                dlg.Text = m_Translation.GetText(Translation.FormTxt.CardModelName);
                dlg.SetText(m_CurrentModel.Name);
                dlg.ShowDialog();
                if (dlg.DialogResult == DialogResult.OK)
                {
                    string txt = dlg.GetText();
                    if (txt != "")
                    {
                        m_CurrentModel.Name = txt;
                        m_DataManager.AddOrUpdateCardModel(ref m_CurrentModel);
                        long modelId = m_CurrentModel.GetId();
                        RefreshModelList();
                        // The reloaded list selects its first model; the renamed one is found by id.
                        ModelComboBox.SelectedIndex = m_ModelList.FindIndex(m => m.GetId() == modelId);
                    }
                }
                dlg.Dispose();
            }
        }

        private void RemoveModelButton_Click(object sender, EventArgs e)
        {
            if (m_CurrentModel != null)
            {
                string title = m_Translation.GetText(Translation.FormTxt.Confirmation);
                string txt = m_Translation.GetText(Translation.MessageTxt.DeleteModelConfirmation) + " (" + m_CurrentModel.Name + ")";
                if (MessageBox.Show(txt, title, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    m_DataManager.RemoveCardModel(m_CurrentModel.GetId());
                    // Left before the refresh, which would otherwise offer to store it again.
                    m_CurrentModel = null;
                    RefreshModelList();
                }
            }
        }

        /// <summary>
        /// New rows have no Tag, so GridHasChanged treats them as changes and SaveGrid creates
        /// items for them. Their empty label fails GridHasError until it is filled in.
        /// </summary>
        private void AddItemButton_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(CardModelItemDataGridView);
            row.Cells[0].Value = false;
            row.Cells[1].Value = "";
            row.Cells[2].Value = m_Translation.GetText(Translation.ButtonTxt.Color);
            CardModelItemDataGridView.Rows.Add(row);
        }

        /// <summary>
        /// Rows are removed from the highest index down, so the lower indexes stay valid. Example:
        /// for selected rows 1 and 3, row 3 is removed first and then row 1.
        /// </summary>
        private void RemoveItemButton_Click(object sender, EventArgs e)
        {
            List<int> rowIndexes = GetSelectedRowIndex();
            for (int j = rowIndexes.Count; j > 0; j--)
            {
                int rowIndex = rowIndexes[j - 1];
                CardModelItemDataGridView.Rows.RemoveAt(rowIndex);
            }
            CardModelItemDataGridView.Refresh();
            CardModelItemDataGridView.Focus();
        }

        /// <summary>
        /// Moves the row above each selected row to just below it, which lifts the selected row by
        /// one; row 0 is skipped. Example: with row 3 selected, row 2 is removed and reinserted at
        /// 3, so the selected row is now at 2. Up and Down are only enabled when exactly one row is
        /// selected.
        /// </summary>
        private void UpButton_Click(object sender, EventArgs e)
        {
            List<int> rowIndexes = GetSelectedRowIndex();
            for (int j = rowIndexes.Count; j > 0; j--)
            {
                int rowIndex = rowIndexes[j - 1];
                if (rowIndex > 0)
                {
                    DataGridViewRow row = CardModelItemDataGridView.Rows[rowIndex - 1];
                    CardModelItemDataGridView.Rows.RemoveAt(rowIndex - 1);
                    CardModelItemDataGridView.Rows.Insert(rowIndex, row);
                }
            }
        }

        /// <summary>
        /// Moves the row below each selected row to its place, which pushes the selected row down
        /// by one; the last row is skipped. Example: with row 2 selected, row 3 is reinserted at 2
        /// and the selected row ends up at 3.
        /// </summary>
        private void DownButton_Click(object sender, EventArgs e)
        {
            List<int> rowIndexes = GetSelectedRowIndex();
            for (int j = rowIndexes.Count; j > 0; j--)
            {
                int rowIndex = rowIndexes[j - 1];
                if (rowIndex < (CardModelItemDataGridView.Rows.Count - 1))
                {
                    DataGridViewRow row = CardModelItemDataGridView.Rows[rowIndex + 1];
                    CardModelItemDataGridView.Rows.RemoveAt(rowIndex + 1);
                    CardModelItemDataGridView.Rows.Insert(rowIndex, row);
                }
            }
        }

        private void CardModelItemDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            List<int> rowIndexes = GetSelectedRowIndex();
            if (rowIndexes != null && rowIndexes.Count == 1)
            {
                UpButton.Enabled = true;
                DownButton.Enabled = true;
            }
            else
            {
                UpButton.Enabled = false;
                DownButton.Enabled = false;
            }
        }

        /// <summary>
        /// Only the label column, column 1, is tracked; header cells have row index -1 and are
        /// ignored.
        /// </summary>
        private void CardModelItemDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            m_OldItemText = null;
            if (e != null && e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                m_OldItemText = (string)CardModelItemDataGridView.Rows[e.RowIndex].Cells[1].Value;
            }
        }

        /// <summary>
        /// A null label after an edit is replaced with the text saved in CellBeginEdit, so the
        /// label checks still find text in the cell.
        /// </summary>
        private void CardModelItemDataGridView_CellEndEdit(object sender, EventArgs e)
        {
            DataGridViewCellEventArgs cea = e as DataGridViewCellEventArgs;
            if (cea != null && cea.ColumnIndex == 1 && cea.RowIndex >= 0)
            {
                string newItemValue = (string)CardModelItemDataGridView.Rows[cea.RowIndex].Cells[1].Value;
                if (newItemValue == null)
                {
                    CardModelItemDataGridView.Rows[cea.RowIndex].Cells[1].Value = m_OldItemText;
                }
            }
        }

        /// <summary>
        /// Hides the form without calling SaveGrid, so any pending grid edits are not offered for
        /// saving.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        /// <summary>
        /// The form stays open while the grid has an error. Otherwise SaveGrid may prompt, and the
        /// form is hidden with an OK result.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (!GridHasError())
            {
                SaveGrid();
                m_UserAction = CommonUI.UserAction.Saved;
                DialogResult = DialogResult.OK;
                Hide();
            }
        }

        /// <summary>
        /// Column 2 holds the colour buttons. The dialog starts from cell 0's colour, and a chosen
        /// colour is applied to cells 0 and 1; GridHasChanged and SaveGrid read cell 0.
        /// </summary>
        private void CardModelItemDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                colorDialog1.Color = CardModelItemDataGridView.Rows[e.RowIndex].Cells[0].Style.BackColor;
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    System.Drawing.Color color = colorDialog1.Color;
                    CardModelItemDataGridView.Rows[e.RowIndex].Cells[0].Style.BackColor = color;
                    CardModelItemDataGridView.Rows[e.RowIndex].Cells[1].Style.BackColor = color;
                }
            }
        }
    }
}
