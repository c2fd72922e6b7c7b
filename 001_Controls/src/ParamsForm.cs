/*
 * Initialize copies the stored params into the controls, and SaveButton_Click writes them all back
 * only if the hour range passes its check. Cancel writes nothing. m_ColorParams drives the rows
 * built in InitializeComponent, the labels set in Translate, and both colour loops. A new task
 * kind therefore needs its param added there, at the kind's value. Colours are stored as the
 * decimal text of the colour's ARGB integer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Data;
using Kernel;
using Localization;

namespace Controls
{
	/// <summary>
	/// Edits the params that the program reads: the version check at start, the agenda's hour
	/// range and the colour of each task kind. The base's identifier is shown, not edited.
	/// </summary>
	public class ParamsForm : BaseForm
	{
		/// <summary>
		/// The colour param of each task kind, indexed by the kind's value.
		/// </summary>
		private static readonly string[] m_ColorParams = {
			DataManager.ParamTaskColorUndefined,
			DataManager.ParamTaskColorRdv,
			DataManager.ParamTaskColorMeeting,
			DataManager.ParamTaskColorPhone,
			DataManager.ParamTaskColorMail
		};

		private System.Windows.Forms.CheckBox CheckNewVersionCheckBox;
		private System.Windows.Forms.Label HoursLabel;
		private System.Windows.Forms.NumericUpDown MinHourNumericUpDown;
		private System.Windows.Forms.NumericUpDown MaxHourNumericUpDown;
		/// <summary>
		/// Static fields are set before any instance, so m_ColorParams.Length is known here. These
		/// arrays exist before the constructor's InitializeComponent fills them.
		/// </summary>
		private System.Windows.Forms.Label[] KindLabels = new System.Windows.Forms.Label[m_ColorParams.Length];
		private System.Windows.Forms.Button[] ColorButtons = new System.Windows.Forms.Button[m_ColorParams.Length];
		private System.Windows.Forms.Label GUIDLabel;
		private System.Windows.Forms.TextBox GUIDTextBox;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button CloseButton;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.CheckNewVersionCheckBox = new System.Windows.Forms.CheckBox();
			this.HoursLabel = new System.Windows.Forms.Label();
			this.MinHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.MaxHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.GUIDLabel = new System.Windows.Forms.Label();
			this.GUIDTextBox = new System.Windows.Forms.TextBox();
			this.SaveButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// CheckNewVersionCheckBox
			// 
			this.CheckNewVersionCheckBox.AutoSize = true;
			this.CheckNewVersionCheckBox.Location = new System.Drawing.Point(12, 12);
			this.CheckNewVersionCheckBox.Name = "CheckNewVersionCheckBox";
			this.CheckNewVersionCheckBox.TabIndex = 0;
			this.CheckNewVersionCheckBox.Text = "CheckNewVersion";
			// 
			// HoursLabel
			// 
			this.HoursLabel.AutoSize = true;
			this.HoursLabel.Location = new System.Drawing.Point(12, 44);
			this.HoursLabel.Name = "HoursLabel";
			this.HoursLabel.Text = "AgendaHours";
			// 
			// MinHourNumericUpDown
			// 
			this.MinHourNumericUpDown.Location = new System.Drawing.Point(250, 40);
			this.MinHourNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
			this.MinHourNumericUpDown.Name = "MinHourNumericUpDown";
			this.MinHourNumericUpDown.Size = new System.Drawing.Size(50, 20);
			this.MinHourNumericUpDown.TabIndex = 1;
			// 
			// MaxHourNumericUpDown
			// 
			this.MaxHourNumericUpDown.Location = new System.Drawing.Point(310, 40);
			this.MaxHourNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
			this.MaxHourNumericUpDown.Name = "MaxHourNumericUpDown";
			this.MaxHourNumericUpDown.Size = new System.Drawing.Size(50, 20);
			this.MaxHourNumericUpDown.TabIndex = 2;
			// 
			// KindLabels and ColorButtons, one row a task kind
			// 
			for (int i = 0; i < m_ColorParams.Length; i++)
			{
				this.KindLabels[i] = new System.Windows.Forms.Label();
				this.KindLabels[i].AutoSize = true;
				this.KindLabels[i].Location = new System.Drawing.Point(12, 76 + 28 * i);
				this.KindLabels[i].Name = "KindLabel" + i;
				this.ColorButtons[i] = new System.Windows.Forms.Button();
				this.ColorButtons[i].Location = new System.Drawing.Point(250, 71 + 28 * i);
				this.ColorButtons[i].Name = "ColorButton" + i;
				this.ColorButtons[i].Size = new System.Drawing.Size(110, 23);
				this.ColorButtons[i].TabIndex = 3 + i;
				this.ColorButtons[i].Click += new System.EventHandler(this.ColorButton_Click);
				this.Controls.Add(this.KindLabels[i]);
				this.Controls.Add(this.ColorButtons[i]);
			}
			// 
			// GUIDLabel
			// 
			this.GUIDLabel.AutoSize = true;
			this.GUIDLabel.Location = new System.Drawing.Point(12, 220);
			this.GUIDLabel.Name = "GUIDLabel";
			this.GUIDLabel.Text = "GUID";
			// 
			// GUIDTextBox
			// 
			this.GUIDTextBox.Location = new System.Drawing.Point(12, 238);
			this.GUIDTextBox.Name = "GUIDTextBox";
			this.GUIDTextBox.ReadOnly = true;
			this.GUIDTextBox.Size = new System.Drawing.Size(348, 20);
			this.GUIDTextBox.TabIndex = 8;
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(204, 272);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 9;
			this.SaveButton.Text = "Ok";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(285, 272);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 10;
			this.CloseButton.Text = "Cancel";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ParamsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(372, 307);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.GUIDTextBox);
			this.Controls.Add(this.GUIDLabel);
			this.Controls.Add(this.MaxHourNumericUpDown);
			this.Controls.Add(this.MinHourNumericUpDown);
			this.Controls.Add(this.HoursLabel);
			this.Controls.Add(this.CheckNewVersionCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParamsForm";
			this.ShowInTaskbar = false;
			this.Text = "ParamsForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public ParamsForm()
		{
			InitializeComponent();
		}

		protected override void Translate()
		{
			this.Text = m_Translation.GetText(Translation.FormTxt.Params);
			CheckNewVersionCheckBox.Text = m_Translation.GetText(Translation.MessageTxt.CheckNewVersion);
			HoursLabel.Text = m_Translation.GetText(Translation.MiscTxt.AgendaHours);
			for (int i = 0; i < m_ColorParams.Length; i++)
			{
				// Casting i to Task.TaskKind makes each row's label name the kind whose colour
				// param sits at the same index.
				KindLabels[i].Text = m_Translation.GetText((Task.TaskKind)i);
				ColorButtons[i].Text = m_Translation.GetText(Translation.ButtonTxt.Color);
			}
			GUIDLabel.Text = m_Translation.GetText(Translation.MiscTxt.GUID);
			SaveButton.Text = m_Translation.GetText(Translation.ButtonTxt.Ok);
			CloseButton.Text = m_Translation.GetText(Translation.ButtonTxt.Cancel);
		}

		protected override void Initialize()
		{
			string lValue = "";
			m_DataManager.GetParamValue(DataManager.ParamCheckNewVersion, ref lValue);
			// Only "False" turns the check off, as MainForm reads it.
			CheckNewVersionCheckBox.Checked = (lValue != "False");

			// MinHour and MaxHour both allow 0 to 24, so a stored hour outside that range makes
			// the Value setter throw ArgumentOutOfRangeException. The same variable is reused for
			// the second read.
			long lHour = 0;
			m_DataManager.GetParamValue(DataManager.ParamTaskMinHour, ref lHour);
			MinHourNumericUpDown.Value = lHour;
			m_DataManager.GetParamValue(DataManager.ParamTaskMaxHour, ref lHour);
			MaxHourNumericUpDown.Value = lHour;

			long lColor = 0;
			for (int i = 0; i < m_ColorParams.Length; i++)
			{
				m_DataManager.GetParamValue(m_ColorParams[i], ref lColor);
				// The cast gives back the signed value that ToArgb wrote. For example, opaque
				// white is stored as -1 and FromArgb(-1) is white again.
				ColorButtons[i].BackColor = Color.FromArgb((int)lColor);
			}

			// lValue still holds the version-check text when this call is made.
			m_DataManager.GetParamValue(DataManager.ParamGUID, ref lValue);
			GUIDTextBox.Text = lValue;
		}

		private void ColorButton_Click(object sender, EventArgs e)
		{
			Button lButton = (Button)sender;
			ColorDialog lDialog = new ColorDialog();
			// The dialog opens on the button's current colour. Cancel leaves it unchanged, and
			// nothing is stored until Ok.
			lDialog.Color = lButton.BackColor;
			if (lDialog.ShowDialog() == DialogResult.OK)
			{
				lButton.BackColor = lDialog.Color;
			}
		}

		/// <summary>
		/// The agenda needs at least four hours, from the first hour to the last one; a shorter or
		/// inverted range is refused and nothing is written.
		/// </summary>
		private void SaveButton_Click(object sender, EventArgs e)
		{
			long lMinHour = (long)MinHourNumericUpDown.Value;
			long lMaxHour = (long)MaxHourNumericUpDown.Value;
			// Hours 8 and 12 give 4 and are accepted. Hours 8 and 11 give 3 and are refused. An
			// inverted pair such as 12 and 8 gives -4 and is refused too.
			if (lMaxHour - lMinHour < 4)
			{
				string lTitle = m_Translation.GetText(Translation.FormTxt.Error);
				string lMessage = m_Translation.GetText(Translation.MessageTxt.PanningHoursError);
				MessageBox.Show(lMessage, lTitle, MessageBoxButtons.OK);
				return;
			}

			// bool.ToString writes "True" or "False", which is the text Initialize compares
			// against.
			m_DataManager.SetParamValue(DataManager.ParamCheckNewVersion, CheckNewVersionCheckBox.Checked.ToString());
			m_DataManager.SetParamValue(DataManager.ParamTaskMinHour, lMinHour);
			m_DataManager.SetParamValue(DataManager.ParamTaskMaxHour, lMaxHour);
			for (int i = 0; i < m_ColorParams.Length; i++)
			{
				// The colour is written as the decimal text of ToArgb, the form Initialize reads
				// back as a number.
				m_DataManager.SetParamValue(m_ColorParams[i], ColorButtons[i].BackColor.ToArgb().ToString());
			}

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
