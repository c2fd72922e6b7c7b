/*
 * A modal prompt for one line of text. The caller shows it, and when it returns OK reads the entry
 * with GetText. Enter presses Ok through AcceptButton.
 */
using System;
using System.Windows.Forms;
using Localization;

namespace Controls
{
	/// <summary>
	/// Asks for one line of text, such as a card model's name; the caller sets the title.
	/// </summary>
	public class InputForm : BaseForm
	{
		private System.Windows.Forms.TextBox InputTextBox;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button CloseButton;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.InputTextBox = new System.Windows.Forms.TextBox();
			this.SaveButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// InputTextBox
			// 
			this.InputTextBox.Location = new System.Drawing.Point(12, 12);
			this.InputTextBox.Name = "InputTextBox";
			this.InputTextBox.Size = new System.Drawing.Size(310, 20);
			this.InputTextBox.TabIndex = 0;
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(166, 44);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 1;
			this.SaveButton.Text = "Ok";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(247, 44);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 2;
			this.CloseButton.Text = "Cancel";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// InputForm
			// 
			this.AcceptButton = this.SaveButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(334, 79);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.InputTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputForm";
			this.ShowInTaskbar = false;
			this.Text = "InputForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public InputForm()
		{
			InitializeComponent();
		}

		protected override void Translate()
		{
			SaveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Ok);
			CloseButton.Text = m_Translation.GetText(Translation.ButtonTxt.Cancel);
		}

		/// <summary>
		/// What was typed, without surrounding blanks.
		/// </summary>
		public string GetText()
		{
			// An entry of only blanks comes back as an empty string.
			return InputTextBox.Text.Trim();
		}

		public void SetText(string iText)
		{
			InputTextBox.Text = iText;
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			// Setting DialogResult ends ShowDialog with OK. The form is only hidden, so GetText
			// can still be called afterwards.
			DialogResult = DialogResult.OK;
			Hide();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Hide();
		}
	}
}
