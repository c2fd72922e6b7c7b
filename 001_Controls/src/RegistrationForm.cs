/*
 * Dialog for entering a mail address and serial key, checking the pair as the user types and
 * storing both as parameters. SetKernel runs Translate first: it sets the texts, lays out the
 * fields and calls TestSerial. Initialize then loads the stored values into the text boxes. Every
 * text change re-runs TestSerial, which colours the key box and the status label. Ok stores the
 * trimmed values and reports OK, Cancel reports Cancel, and both only hide the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Localization;

namespace Controls
{
	public class RegistrationForm : Controls.BaseForm
	{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button SaveButton;
    private System.Windows.Forms.LinkLabel SerialLinkLabel;
    private System.Windows.Forms.Label SerialNoteLabel;
    private System.Windows.Forms.Label MailLabel;
    private System.Windows.Forms.Label KeyLabel;
    private System.Windows.Forms.TextBox MailTextBox;
    private System.Windows.Forms.TextBox SerialTextBox;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.Label KeyStatusLabel;

    protected override void Dispose(bool disposing)
    {
      if ( disposing )
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
      this.SaveButton = new System.Windows.Forms.Button();
      this.SerialLinkLabel = new System.Windows.Forms.LinkLabel();
      this.SerialNoteLabel = new System.Windows.Forms.Label();
      this.MailLabel = new System.Windows.Forms.Label();
      this.KeyLabel = new System.Windows.Forms.Label();
      this.MailTextBox = new System.Windows.Forms.TextBox();
      this.SerialTextBox = new System.Windows.Forms.TextBox();
      this.CloseButton = new System.Windows.Forms.Button();
      this.KeyStatusLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // SaveButton
      // 
      this.SaveButton.Location = new System.Drawing.Point(298, 121);
      this.SaveButton.Name = "SaveButton";
      this.SaveButton.Size = new System.Drawing.Size(75, 23);
      this.SaveButton.TabIndex = 0;
      this.SaveButton.Text = "Ok";
      this.SaveButton.UseVisualStyleBackColor = true;
      this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
      // 
      // SerialLinkLabel
      // 
      this.SerialLinkLabel.AutoSize = true;
      this.SerialLinkLabel.Location = new System.Drawing.Point(12, 95);
      this.SerialLinkLabel.Name = "SerialLinkLabel";
      this.SerialLinkLabel.Size = new System.Drawing.Size(55, 13);
      this.SerialLinkLabel.TabIndex = 1;
      this.SerialLinkLabel.TabStop = true;
      this.SerialLinkLabel.Text = "linkLabel1";
      this.SerialLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SerialLinkLabel_LinkClicked);
      // 
      // SerialNoteLabel
      // 
      this.SerialNoteLabel.AutoSize = true;
      this.SerialNoteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
      this.SerialNoteLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.SerialNoteLabel.Location = new System.Drawing.Point(12, 15);
      this.SerialNoteLabel.Name = "SerialNoteLabel";
      this.SerialNoteLabel.Size = new System.Drawing.Size(415, 13);
      this.SerialNoteLabel.TabIndex = 2;
      this.SerialNoteLabel.Text = "L\'enregistrement n\'est pas obligatoire si vous utilisez moins de 30 fiches";
      // 
      // MailLabel
      // 
      this.MailLabel.AutoSize = true;
      this.MailLabel.Location = new System.Drawing.Point(12, 43);
      this.MailLabel.Name = "MailLabel";
      this.MailLabel.Size = new System.Drawing.Size(35, 13);
      this.MailLabel.TabIndex = 3;
      this.MailLabel.Text = "label1";
      // 
      // KeyLabel
      // 
      this.KeyLabel.AutoSize = true;
      this.KeyLabel.Location = new System.Drawing.Point(12, 69);
      this.KeyLabel.Name = "KeyLabel";
      this.KeyLabel.Size = new System.Drawing.Size(35, 13);
      this.KeyLabel.TabIndex = 4;
      this.KeyLabel.Text = "label2";
      // 
      // MailTextBox
      // 
      this.MailTextBox.Location = new System.Drawing.Point(75, 40);
      this.MailTextBox.Name = "MailTextBox";
      this.MailTextBox.Size = new System.Drawing.Size(379, 20);
      this.MailTextBox.TabIndex = 5;
      this.MailTextBox.TextChanged += new System.EventHandler(this.MailTextBox_TextChanged);
      // 
      // SerialTextBox
      // 
      this.SerialTextBox.Location = new System.Drawing.Point(75, 66);
      this.SerialTextBox.Name = "SerialTextBox";
      this.SerialTextBox.Size = new System.Drawing.Size(379, 20);
      this.SerialTextBox.TabIndex = 6;
      this.SerialTextBox.TextChanged += new System.EventHandler(this.SerialTextBox_TextChanged);
      // 
      // CloseButton
      // 
      this.CloseButton.Location = new System.Drawing.Point(379, 121);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new System.Drawing.Size(75, 23);
      this.CloseButton.TabIndex = 7;
      this.CloseButton.Text = "Cancel";
      this.CloseButton.UseVisualStyleBackColor = true;
      this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
      // 
      // KeyStatusLabel
      // 
      this.KeyStatusLabel.AutoSize = true;
      this.KeyStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.KeyStatusLabel.Location = new System.Drawing.Point(384, 95);
      this.KeyStatusLabel.Name = "KeyStatusLabel";
      this.KeyStatusLabel.Size = new System.Drawing.Size(70, 13);
      this.KeyStatusLabel.TabIndex = 8;
      this.KeyStatusLabel.Text = "Invalid Key";
      // 
      // RegistrationForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(466, 158);
      this.Controls.Add(this.KeyStatusLabel);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.SerialTextBox);
      this.Controls.Add(this.MailTextBox);
      this.Controls.Add(this.KeyLabel);
      this.Controls.Add(this.MailLabel);
      this.Controls.Add(this.SerialNoteLabel);
      this.Controls.Add(this.SerialLinkLabel);
      this.Controls.Add(this.SaveButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RegistrationForm";
      this.ShowInTaskbar = false;
      this.Text = "RegistrationWarningForm";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    public RegistrationForm()
    {
      InitializeComponent();
    }

    #region Initilisation
    protected override void Translate()
    {
			this.Text                    = m_Translation.GetText(Translation.MenuTxt.Registration);
      // The note switches to the required text in red when GetCardsCount returns more than 50.
      if (m_DataManager.GetCardsCount() > 50)
      {
        this.SerialNoteLabel.Text  = m_Translation.GetText(Translation.MessageTxt.SerialRequired);
        this.SerialNoteLabel.ForeColor = System.Drawing.Color.Firebrick;
      }
      else
      {
        this.SerialNoteLabel.Text  = m_Translation.GetText(Translation.MessageTxt.SerialNotRequired);
      }
			this.MailLabel.Text          = m_Translation.GetText(Translation.MiscTxt.Mail);
			this.KeyLabel.Text           = m_Translation.GetText(Translation.MiscTxt.Serial);
			this.SerialLinkLabel.Text    = m_Translation.GetText(Translation.MessageTxt.SerialHelp);
			this.MailLabel.Text          = m_Translation.GetText(Translation.MiscTxt.Mail);
      // Text boxes start six pixels right of the wider label. Width is computed from the old Right
      // before Left moves, so the right edge stays put. For example, a box at 75 with width 379
      // ends at 454; with lMax 60 it becomes left 66, width 388, still ending at 454.
      int lMax = 0;
      if (MailLabel.Right >= KeyLabel.Right)
      {
        lMax = MailLabel.Right;
      }
      else
      {
        lMax = KeyLabel.Right;
      }
      this.MailTextBox.Width = this.MailTextBox.Right - (lMax + 6);
      this.MailTextBox.Left = lMax + 6;
      this.SerialTextBox.Left = this.MailTextBox.Left;
      this.SerialTextBox.Width = this.MailTextBox.Width;
      this.SerialLinkLabel.Text   = m_Translation.GetText(Translation.MessageTxt.SerialHelp);
			this.CloseButton.Text        = m_Translation.GetText(Translation.ButtonTxt.Cancel);
			this.SaveButton.Text         = m_Translation.GetText(Translation.ButtonTxt.Ok);
      // Runs after the layout so the status label aligns with the box's final right edge.
      this.TestSerial();
    }

    protected override void Initialize()
    {
      string lMail = "";
      // The same string variable then receives the serial. Setting each box raises TextChanged,
      // and so TestSerial, whenever its text actually changes.
      m_DataManager.GetParamValue("Mail", ref lMail);
      this.MailTextBox.Text = lMail;
      m_DataManager.GetParamValue("Serial", ref lMail);
      this.SerialTextBox.Text = lMail;
    }
    #endregion

    #region Private_Methods
    /// <summary>
    /// True only when the mail box is non-empty and the trimmed key equals Tools.GetSerialKey of
    /// the mail text as typed, untrimmed.
    /// </summary>
    private bool IsRegistered()
    {
      string lSerial1 = Tools.GetSerialKey(this.MailTextBox.Text);
       string lSerial2 = this.SerialTextBox.Text.Trim();
      return ((lSerial1 == lSerial2) && (this.MailTextBox.Text.Length > 0));
    }

    private void TestSerial()
    {
      string lSerial1 = Tools.GetSerialKey(this.MailTextBox.Text);
      string lSerial2 = this.SerialTextBox.Text.Trim();
      if (this.IsRegistered())
      {
        this.SerialTextBox.BackColor = Color.LightGreen;
        this.KeyStatusLabel.ForeColor = Color.Black;
        this.KeyStatusLabel.Text = this.m_Translation.GetText(Translation.MiscTxt.ValidKey);
      }
      else
      {
        this.SerialTextBox.BackColor = Color.LightSalmon;
        this.KeyStatusLabel.ForeColor = Color.Firebrick; 
        this.KeyStatusLabel.Text = this.m_Translation.GetText(Translation.MiscTxt.InvalidKey);
      }

      // Right-aligns the auto-sized status label with the mail box, after its new text has set its
      // width.
      this.KeyStatusLabel.Left = this.MailTextBox.Right - this.KeyStatusLabel.Width;
    }

    private void Save()
    {
      this.m_DataManager.SetParamValue("Mail", this.MailTextBox.Text.Trim());
      this.m_DataManager.SetParamValue("Serial", this.SerialTextBox.Text.Trim());
    }
    #endregion

    #region Events
    private void MailTextBox_TextChanged(object sender, EventArgs e)
    {
      this.TestSerial();
    }

    private void SerialTextBox_TextChanged(object sender, EventArgs e)
    {
      this.TestSerial();
    }

    private void SerialLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      CommonUI.OpenWeb();
    }

    private void SaveButton_Click(object sender, EventArgs e)
    {
      // Stores the values before reporting OK. Hiding rather than closing keeps the form alive so
      // the caller can read DialogResult and dispose it.
      this.Save();
      this.DialogResult = DialogResult.OK;
      this.Hide();
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Hide();
    }
    #endregion
  }
}
