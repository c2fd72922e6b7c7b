/*
 * Dialog that shows a print preview of either an item or a picture file in a web browser control
 * and prints it on request. The constructor used sets m_Base or m_PictureFile. After SetKernel,
 * Initialize passes the data manager and translation to Printer, asks it for HTML and loads that
 * HTML into the browser.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Kernel;
using Localization;

namespace Controls
{
	public class PreviewForm : BaseForm
	{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button PrintButton;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.WebBrowser PreviewWebBrowser;
    private System.Windows.Forms.Panel panel1;
    private Base  m_Base;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewForm));
      this.PrintButton = new System.Windows.Forms.Button();
      this.CloseButton = new System.Windows.Forms.Button();
      this.PreviewWebBrowser = new System.Windows.Forms.WebBrowser();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // PrintButton
      // 
      this.PrintButton.Location = new System.Drawing.Point(504, 398);
      this.PrintButton.Name = "PrintButton";
      this.PrintButton.Size = new System.Drawing.Size(75, 23);
      this.PrintButton.TabIndex = 1;
      this.PrintButton.Text = "button1";
      this.PrintButton.UseVisualStyleBackColor = true;
      this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
      // 
      // CloseButton
      // 
      this.CloseButton.Location = new System.Drawing.Point(585, 398);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new System.Drawing.Size(75, 23);
      this.CloseButton.TabIndex = 2;
      this.CloseButton.Text = "button2";
      this.CloseButton.UseVisualStyleBackColor = true;
      this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
      // 
      // PreviewWebBrowser
      // 
      this.PreviewWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PreviewWebBrowser.Location = new System.Drawing.Point(0, 0);
      this.PreviewWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
      this.PreviewWebBrowser.Name = "PreviewWebBrowser";
      this.PreviewWebBrowser.Size = new System.Drawing.Size(646, 378);
      this.PreviewWebBrowser.TabIndex = 3;
      this.PreviewWebBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.PreviewWebBrowser_Navigated);
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.PreviewWebBrowser);
      this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.panel1.Location = new System.Drawing.Point(12, 12);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(648, 380);
      this.panel1.TabIndex = 4;
      // 
      // PreviewForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(672, 433);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.PrintButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PreviewForm";
      this.ShowInTaskbar = false;
      this.Text = "PreviewForm";
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
	#endregion
    #region Variables
    /// <summary>
    /// Replaced in Initialize before the browser shows anything.
    /// </summary>
    private string  m_Html  = " ";
    private string  m_PictureFile = "";
    #endregion

    public PreviewForm(Base iBase)
    {
      InitializeComponent();
      m_Base = iBase;
    }

    public PreviewForm(string iPictureFile)
    {
      InitializeComponent();
      m_PictureFile = iPictureFile;
    }

    #region Initialisation
    protected override void Translate()
    {
      this.Text = m_Translation.GetText(Translation.FormTxt.Print);
      this.CloseButton.Text = m_Translation.GetText(Translation.ButtonTxt.Close);
      this.PrintButton.Text = m_Translation.GetText(Translation.ButtonTxt.Print);
    }

    protected override void Initialize()
    {
      // Printer gets the kernel before GetHtml is called. A null m_Base falls back to
      // m_PictureFile, which stays empty under the Base constructor.
      Printer.SetKernel(ref m_DataManager, ref m_Translation);
      if (m_Base != null)
      {
        this.m_Html = Printer.GetHtml(m_Base, true);
      }
      else
      {
        this.m_Html = Printer.GetHtml(m_PictureFile, true);
      }
      this.PreviewWebBrowser.DocumentText = m_Html;
    }
    #endregion
    #region Events
    /// <summary>
    /// Only hides the form; disposing it is left to the caller.
    /// </summary>
    private void CloseButton_Click(object sender, EventArgs e)
    {
      this.Hide();
    }

    /// <summary>
    /// Prints whatever document the browser loaded from m_Html.
    /// </summary>
    private void PrintButton_Click(object sender, EventArgs e)
    {
      this.PreviewWebBrowser.Print();
    }

    private void PreviewWebBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
    {
    
    }
    #endregion

  }
}
