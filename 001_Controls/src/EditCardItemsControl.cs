/*
 * Shows a card's values in a two-column grid, one row per item of the card's model, and writes
 * edits back to the card. RefreshCard builds the rows and keeps each model item in its row Tag.
 * UpdateCard uses those tags to map every edited value back, so it must follow RefreshCard for the
 * same card. Double-clicking a value opens it as a mail address or web link.
 */
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Kernel;
using Common;
using Localization;

namespace Controls
{
	public class EditCardItemsControl : BaseControl
	{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.DataGridView cardDataGridView;
    private System.Windows.Forms.DataGridViewTextBoxColumn Item;
    private System.Windows.Forms.DataGridViewTextBoxColumn Value;

    public EditCardItemsControl()
    {
      InitializeComponent();
    }

    #region Initialisation
    public override void Translate()
    {
      // Columns are addressed by position: 0 is the read-only label column and 1 is the editable
      // value column.
      this.cardDataGridView.Columns[0].HeaderText = this.m_Translation.GetText(Translation.ColumnTxt.Item);
      this.cardDataGridView.Columns[1].HeaderText = this.m_Translation.GetText(Translation.ColumnTxt.Value);
    }
    #endregion

    #region Methods
    public void RefreshCard(ref Card ioCard)
    {
      // Clearing the rows first means a null card leaves an empty grid.
      this.cardDataGridView.RowCount = 0;
      if (ioCard != null)
      {
        CardModel               lModel   = ioCard.GetModel();
        List<CardModelItem>     lItems  = lModel.GetItems();
        foreach (CardModelItem lItem    in lItems)
        {
          DataGridViewRow lRow = new DataGridViewRow();
          lRow.CreateCells(this.cardDataGridView);
          lRow.Tag             = lItem;
          lRow.Cells[0].Value  = lItem.Label;
          // Both cells get a background built from the model item's ARGB Color; values accepted by
          // IsUrl or IsMail are drawn in blue.
          lRow.Cells[0].Style.BackColor = Color.FromArgb(lItem.Color);
          string lValue = ioCard.GetValue(lItem.GetId());
          if (Tools.IsUrl(lValue) || Tools.IsMail(lValue))
          {
            lRow.Cells[1].Style.ForeColor = Color.Blue;
          }
          lRow.Cells[1].Value  =lValue;
          lRow.Cells[1].Style.BackColor = Color.FromArgb(lItem.Color);
          this.cardDataGridView.Rows.Add(lRow);
        }
      }
    }

    public bool UpdateCard(ref Card ioCard)
    {
      bool lHasChanged = false;
      if (ioCard != null)
      {
        // Every row's value is written back, changed or not. The result is true when any new value
        // differs from the stored one by string comparison, and false for a null card. The Tag
        // cast relies on AllowUserToAddRows being false, so no placeholder row without a model
        // item exists.
        foreach (DataGridViewRow lRow in this.cardDataGridView.Rows)
        {
          CardModelItem lItem     = (CardModelItem)lRow.Tag;
          string        lNewValue = (string)lRow.Cells[1].Value;
          string        lOldValue = ioCard.GetValue(lItem.GetId());
          ioCard.SetValue(lItem.GetId(), lNewValue);
          lHasChanged |= (lNewValue != lOldValue);
        }
      }
      return lHasChanged;
    }
    #endregion
    #region Events
    private void cardDataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Only the value column reacts; mail is tested before URL, so text accepted by both opens as
      // mail.
      if (e.ColumnIndex == 1)
      {
        string lText = (string)this.cardDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        if (Tools.IsMail(lText))
        {
          CommonUI.OpenMail(lText);
        }
        else if (Tools.IsUrl(lText))
        {
          CommonUI.OpenUrl(lText);
        }
      }
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary> 
    /// Clean any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.cardDataGridView = new System.Windows.Forms.DataGridView();
      this.Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.cardDataGridView)).BeginInit();
      this.SuspendLayout();
      // 
      // cardDataGridView
      // 
      this.cardDataGridView.AllowUserToAddRows = false;
      this.cardDataGridView.AllowUserToDeleteRows = false;
      this.cardDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.cardDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
      this.cardDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.cardDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.cardDataGridView.ColumnHeadersVisible = false;
      this.cardDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Item,
            this.Value});
      this.cardDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cardDataGridView.GridColor = System.Drawing.SystemColors.Control;
      this.cardDataGridView.Location = new System.Drawing.Point(0, 0);
      this.cardDataGridView.Name = "cardDataGridView";
      this.cardDataGridView.RowHeadersVisible = false;
      this.cardDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.cardDataGridView.Size = new System.Drawing.Size(467, 380);
      this.cardDataGridView.TabIndex = 1;
      this.cardDataGridView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cardDataGridView_CellContentDoubleClick);
      // 
      // Item
      // 
      this.Item.FillWeight = 80F;
      this.Item.HeaderText = "Item";
      this.Item.Name = "Item";
      this.Item.ReadOnly = true;
      // 
      // Value
      // 
      this.Value.FillWeight = 150F;
      this.Value.HeaderText = "Value";
      this.Value.Name = "Value";
      // 
      // EditCardItemsControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cardDataGridView);
      this.Name = "EditCardItemsControl";
      this.Size = new System.Drawing.Size(467, 380);
      ((System.ComponentModel.ISupportInitialize)(this.cardDataGridView)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
