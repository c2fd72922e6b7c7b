using System;
using System.Windows.Forms;
using Common;
using Localization;

namespace Controls
{
	/// <summary>
	/// The program's name, version and copyright, with a link to its web site.
	/// </summary>
	public class AboutForm : BaseForm
	{
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Label CopyrightLabel;
		private System.Windows.Forms.LinkLabel WebLinkLabel;
		private System.Windows.Forms.Button SaveButton;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.NameLabel = new System.Windows.Forms.Label();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.CopyrightLabel = new System.Windows.Forms.Label();
			this.WebLinkLabel = new System.Windows.Forms.LinkLabel();
			this.SaveButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// NameLabel
			// 
			this.NameLabel.AutoSize = true;
			this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.NameLabel.Location = new System.Drawing.Point(12, 12);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Text = "Name";
			// 
			// VersionLabel
			// 
			this.VersionLabel.AutoSize = true;
			this.VersionLabel.Location = new System.Drawing.Point(12, 40);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Text = "Version";
			// 
			// CopyrightLabel
			// 
			this.CopyrightLabel.AutoSize = true;
			this.CopyrightLabel.Location = new System.Drawing.Point(12, 62);
			this.CopyrightLabel.Name = "CopyrightLabel";
			this.CopyrightLabel.Text = "Copyright";
			// 
			// WebLinkLabel
			// 
			this.WebLinkLabel.AutoSize = true;
			this.WebLinkLabel.Location = new System.Drawing.Point(12, 84);
			this.WebLinkLabel.Name = "WebLinkLabel";
			this.WebLinkLabel.TabIndex = 1;
			this.WebLinkLabel.TabStop = true;
			this.WebLinkLabel.Text = "Web";
			this.WebLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.WebLinkLabel_LinkClicked);
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(237, 112);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 0;
			this.SaveButton.Text = "Ok";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// AboutForm
			// 
			this.AcceptButton = this.SaveButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(324, 147);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.WebLinkLabel);
			this.Controls.Add(this.CopyrightLabel);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.NameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.Text = "AboutForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public AboutForm()
		{
			InitializeComponent();
		}

		protected override void Translate()
		{
			this.Text = m_Translation.GetText(Translation.FormTxt.About);
			NameLabel.Text = m_Translation.GetText(Translation.FormTxt.MainForm);
			// Builds the translated word, a space, the version, then the version date in
			// parentheses.
			VersionLabel.Text = m_Translation.GetText(Translation.MessageTxt.Version) + " " + Defined.CurrentVersion + " (" + Defined.CurrentVersionDate + ")";
			CopyrightLabel.Text = Defined.Copyright + " " + Defined.CopyrightName;
			WebLinkLabel.Text = Defined.ScheduliaMainURL;
			SaveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Ok);
		}

		private void WebLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the site through CommonUI.OpenWeb and does not use the link label's text.
			CommonUI.OpenWeb();
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			// Hides rather than closes, after setting an OK result.
			DialogResult = DialogResult.OK;
			Hide();
		}
	}
}
