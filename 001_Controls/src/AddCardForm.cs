/*
 * Lets the user pick one card model from the data manager's list and close the dialog with OK or
 * Cancel. Initialize adds the model names to the combo box in list order, so a combo index and a
 * list index always name the same model, and GetCardModel maps the selection back through that
 * index. Both buttons set DialogResult and hide the form instead of closing it, so the caller can
 * still read GetCardModel after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Kernel;

namespace Controls
{
    public class AddCardForm : BaseForm
    {
        /// <summary>
        /// Kept in the same order as the combo items. It is filled only by Initialize, and
        /// GetCardModel depends on that having run.
        /// </summary>
        private  List<CardModel>  m_CardModels;

        public AddCardForm()
        {
            InitializeComponent();
        }
        protected override void Translate()
        {
            this.Text = m_Translation.GetText(Localization.Translation.MenuTxt.AddCard);
            ModelLabel.Text = m_Translation.GetText(Localization.Translation.KernelTxt.CardModel);
            CloseButton.Text = m_Translation.GetText(Localization.Translation.ButtonTxt.Close);
            SaveButton.Text = m_Translation.GetText(Localization.Translation.ButtonTxt.Save);
        }
        protected override void Initialize()
        {
            m_CardModels = m_DataManager.GetAllCardModels();
            
            foreach( CardModel tmp in m_CardModels )
            {
                modelComboBox.Items.Add(tmp.Name);
            }

            // Preselecting the first model keeps SelectedIndex from staying at -1 whenever at
            // least one model exists. With an empty list the combo stays empty.
            if( m_CardModels.Count > 0 )
            {
                modelComboBox.SelectedIndex = 0;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }
        /// <summary>
        /// Returns null when there are no models. Otherwise it returns the model at the selected
        /// index, so picking the third name returns m_CardModels[2].
        /// </summary>
        public CardModel GetCardModel()
        {
            CardModel val = null;

            if( m_CardModels.Count > 0 )
            {
                val = m_CardModels[modelComboBox.SelectedIndex];
            }

            return val;
        }

        /// <summary>
        /// The designer also gives CloseButton a Cancel DialogResult. This handler sets Cancel
        /// again and hides the form.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        #region Code généré par le Concepteur Windows Form

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label ModelLabel;
        private System.Windows.Forms.ComboBox modelComboBox;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button SaveButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCardForm));
            this.ModelLabel = new System.Windows.Forms.Label();
            this.modelComboBox = new System.Windows.Forms.ComboBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ModelLabel
            // 
            this.ModelLabel.AutoSize = true;
            this.ModelLabel.Location = new System.Drawing.Point(12, 15);
            this.ModelLabel.Name = "ModelLabel";
            this.ModelLabel.Size = new System.Drawing.Size(36, 13);
            this.ModelLabel.TabIndex = 0;
            this.ModelLabel.Text = "Model";
            // 
            // modelComboBox
            // 
            this.modelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modelComboBox.FormattingEnabled = true;
            this.modelComboBox.Location = new System.Drawing.Point(63, 12);
            this.modelComboBox.Name = "modelComboBox";
            this.modelComboBox.Size = new System.Drawing.Size(214, 21);
            this.modelComboBox.TabIndex = 1;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(202, 42);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "Cancel";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(121, 42);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "Ok";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // AddCardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 77);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.modelComboBox);
            this.Controls.Add(this.ModelLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCardForm";
            this.ShowInTaskbar = false;
            this.Text = "AddCardForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
