namespace Controls
{
    partial class ImportTxtForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.SaveButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SeparatorLabel = new System.Windows.Forms.Label();
            this.SeparatorTextBox = new System.Windows.Forms.TextBox();
            this.HasQuoteCheckBox = new System.Windows.Forms.CheckBox();
            this.previewDataGridView = new System.Windows.Forms.DataGridView();
            this.ModelLabel = new System.Windows.Forms.Label();
            this.ModelTextBox = new System.Windows.Forms.TextBox();
            this.HasHeaderCheckBox = new System.Windows.Forms.CheckBox();
            this.SettingGroupBox = new System.Windows.Forms.GroupBox();
            this.PreviewGroupBox = new System.Windows.Forms.GroupBox();
            this.FirstLineTextBox = new System.Windows.Forms.TextBox();
            this.FirstLineLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.previewDataGridView)).BeginInit();
            this.SettingGroupBox.SuspendLayout();
            this.PreviewGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(622, 316);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "Ok";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(703, 316);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "button2";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.AutoSize = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(231, 22);
            this.SeparatorLabel.Name = "SeparatorLabel";
            this.SeparatorLabel.Size = new System.Drawing.Size(53, 13);
            this.SeparatorLabel.TabIndex = 2;
            this.SeparatorLabel.Text = "Separator";
            // 
            // SeparatorTextBox
            // 
            this.SeparatorTextBox.Location = new System.Drawing.Point(299, 19);
            this.SeparatorTextBox.MaxLength = 1;
            this.SeparatorTextBox.Name = "SeparatorTextBox";
            this.SeparatorTextBox.Size = new System.Drawing.Size(30, 20);
            this.SeparatorTextBox.TabIndex = 3;
            this.SeparatorTextBox.TextChanged += new System.EventHandler(this.SeparatorTextBox_TextChanged);
            // 
            // HasQuoteCheckBox
            // 
            this.HasQuoteCheckBox.AutoSize = true;
            this.HasQuoteCheckBox.Location = new System.Drawing.Point(335, 21);
            this.HasQuoteCheckBox.Name = "HasQuoteCheckBox";
            this.HasQuoteCheckBox.Size = new System.Drawing.Size(55, 17);
            this.HasQuoteCheckBox.TabIndex = 4;
            this.HasQuoteCheckBox.Text = "Quote";
            this.HasQuoteCheckBox.UseVisualStyleBackColor = true;
            this.HasQuoteCheckBox.Click += new System.EventHandler(this.HasQuoteCheckBox_Click);
            // 
            // previewDataGridView
            // 
            this.previewDataGridView.AllowUserToAddRows = false;
            this.previewDataGridView.AllowUserToDeleteRows = false;
            this.previewDataGridView.AllowUserToOrderColumns = true;
            this.previewDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.previewDataGridView.Location = new System.Drawing.Point(6, 45);
            this.previewDataGridView.Name = "previewDataGridView";
            this.previewDataGridView.ReadOnly = true;
            this.previewDataGridView.RowHeadersVisible = false;
            this.previewDataGridView.Size = new System.Drawing.Size(754, 192);
            this.previewDataGridView.TabIndex = 5;
            // 
            // ModelLabel
            // 
            this.ModelLabel.AutoSize = true;
            this.ModelLabel.Location = new System.Drawing.Point(6, 22);
            this.ModelLabel.Name = "ModelLabel";
            this.ModelLabel.Size = new System.Drawing.Size(35, 13);
            this.ModelLabel.TabIndex = 6;
            this.ModelLabel.Text = "label2";
            // 
            // ModelTextBox
            // 
            this.ModelTextBox.Location = new System.Drawing.Point(71, 18);
            this.ModelTextBox.Name = "ModelTextBox";
            this.ModelTextBox.Size = new System.Drawing.Size(154, 20);
            this.ModelTextBox.TabIndex = 7;
            // 
            // HasHeaderCheckBox
            // 
            this.HasHeaderCheckBox.AutoSize = true;
            this.HasHeaderCheckBox.Location = new System.Drawing.Point(396, 20);
            this.HasHeaderCheckBox.Name = "HasHeaderCheckBox";
            this.HasHeaderCheckBox.Size = new System.Drawing.Size(80, 17);
            this.HasHeaderCheckBox.TabIndex = 8;
            this.HasHeaderCheckBox.Text = "HasHeader";
            this.HasHeaderCheckBox.UseVisualStyleBackColor = true;
            this.HasHeaderCheckBox.Click += new System.EventHandler(this.HasHeaderCheckBox_Click);
            // 
            // SettingGroupBox
            // 
            this.SettingGroupBox.Controls.Add(this.SeparatorLabel);
            this.SettingGroupBox.Controls.Add(this.ModelLabel);
            this.SettingGroupBox.Controls.Add(this.ModelTextBox);
            this.SettingGroupBox.Controls.Add(this.HasHeaderCheckBox);
            this.SettingGroupBox.Controls.Add(this.SeparatorTextBox);
            this.SettingGroupBox.Controls.Add(this.HasQuoteCheckBox);
            this.SettingGroupBox.Location = new System.Drawing.Point(12, 12);
            this.SettingGroupBox.Name = "SettingGroupBox";
            this.SettingGroupBox.Size = new System.Drawing.Size(766, 49);
            this.SettingGroupBox.TabIndex = 9;
            this.SettingGroupBox.TabStop = false;
            this.SettingGroupBox.Text = "groupBox1";
            // 
            // PreviewGroupBox
            // 
            this.PreviewGroupBox.Controls.Add(this.FirstLineTextBox);
            this.PreviewGroupBox.Controls.Add(this.FirstLineLabel);
            this.PreviewGroupBox.Controls.Add(this.previewDataGridView);
            this.PreviewGroupBox.Location = new System.Drawing.Point(12, 67);
            this.PreviewGroupBox.Name = "PreviewGroupBox";
            this.PreviewGroupBox.Size = new System.Drawing.Size(766, 243);
            this.PreviewGroupBox.TabIndex = 10;
            this.PreviewGroupBox.TabStop = false;
            this.PreviewGroupBox.Text = "groupBox1";
            // 
            // FirstLineTextBox
            // 
            this.FirstLineTextBox.Location = new System.Drawing.Point(71, 19);
            this.FirstLineTextBox.Name = "FirstLineTextBox";
            this.FirstLineTextBox.ReadOnly = true;
            this.FirstLineTextBox.Size = new System.Drawing.Size(689, 20);
            this.FirstLineTextBox.TabIndex = 7;
            // 
            // FirstLineLabel
            // 
            this.FirstLineLabel.AutoSize = true;
            this.FirstLineLabel.Location = new System.Drawing.Point(6, 22);
            this.FirstLineLabel.Name = "FirstLineLabel";
            this.FirstLineLabel.Size = new System.Drawing.Size(49, 13);
            this.FirstLineLabel.TabIndex = 6;
            this.FirstLineLabel.Text = "First Line";
            // 
            // ImportTxtForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 351);
            this.Controls.Add(this.PreviewGroupBox);
            this.Controls.Add(this.SettingGroupBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SaveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportTxtForm";
            this.Text = "ImportTxtForm";
            ((System.ComponentModel.ISupportInitialize)(this.previewDataGridView)).EndInit();
            this.SettingGroupBox.ResumeLayout(false);
            this.SettingGroupBox.PerformLayout();
            this.PreviewGroupBox.ResumeLayout(false);
            this.PreviewGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label SeparatorLabel;
        private System.Windows.Forms.TextBox SeparatorTextBox;
        private System.Windows.Forms.CheckBox HasQuoteCheckBox;
        private System.Windows.Forms.DataGridView previewDataGridView;
        private System.Windows.Forms.Label ModelLabel;
        private System.Windows.Forms.TextBox ModelTextBox;
        private System.Windows.Forms.CheckBox HasHeaderCheckBox;
        private System.Windows.Forms.GroupBox SettingGroupBox;
        private System.Windows.Forms.GroupBox PreviewGroupBox;
        private System.Windows.Forms.TextBox FirstLineTextBox;
        private System.Windows.Forms.Label FirstLineLabel;
    }
}
