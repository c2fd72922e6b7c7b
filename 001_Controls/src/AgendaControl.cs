/*
 * Puts a week navigation bar above a planning view. The date picker holds the displayed date: the
 * previous, next and current week buttons and SetDate only change its Value. Its ValueChanged
 * handler then passes the new date to the planning control, which reloads. Initialize gives the
 * planning control the shared data manager and translation before handing it the first date.
 * Printing and refreshing are passed on to the planning control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Kernel;

namespace Controls
{
    public class AgendaControl : BaseControl
    {
        #region Données Membres

        private System.ComponentModel.IContainer components;
        private AgendaPlanningControl m_AgendaPlanningControl;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DateTimePicker _DateTimePicker;
        private System.Windows.Forms.Button NextWeekButton;
        private System.Windows.Forms.Button PrevWeekButton;
        private System.Windows.Forms.Button CurrentWeekButton;
        private System.Windows.Forms.Button printButton;
        private List<int> AlertSpan;
        #endregion

        #region Code généré par le Concepteur de composants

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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.printButton = new System.Windows.Forms.Button();
            this.CurrentWeekButton = new System.Windows.Forms.Button();
            this.NextWeekButton = new System.Windows.Forms.Button();
            this.PrevWeekButton = new System.Windows.Forms.Button();
            this._DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_AgendaPlanningControl = new Controls.AgendaPlanningControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.printButton);
            this.splitContainer1.Panel1.Controls.Add(this.CurrentWeekButton);
            this.splitContainer1.Panel1.Controls.Add(this.NextWeekButton);
            this.splitContainer1.Panel1.Controls.Add(this.PrevWeekButton);
            this.splitContainer1.Panel1.Controls.Add(this._DateTimePicker);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.m_AgendaPlanningControl);
            this.splitContainer1.Size = new System.Drawing.Size(562, 395);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 5;
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(538, 0);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(24, 24);
            this.printButton.TabIndex = 6;
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // CurrentWeekButton
            // 
            this.CurrentWeekButton.Location = new System.Drawing.Point(292, 0);
            this.CurrentWeekButton.Name = "CurrentWeekButton";
            this.CurrentWeekButton.Size = new System.Drawing.Size(178, 23);
            this.CurrentWeekButton.TabIndex = 9;
            this.CurrentWeekButton.Text = "Current Week";
            this.CurrentWeekButton.UseVisualStyleBackColor = true;
            this.CurrentWeekButton.Click += new System.EventHandler(this.CurrentWeekButton_Click);
            // 
            // NextWeekButton
            // 
            this.NextWeekButton.Image = global::Controls.Properties.Resources.arrow_right;
            this.NextWeekButton.Location = new System.Drawing.Point(260, 0);
            this.NextWeekButton.Name = "NextWeekButton";
            this.NextWeekButton.Size = new System.Drawing.Size(26, 23);
            this.NextWeekButton.TabIndex = 7;
            this.NextWeekButton.UseVisualStyleBackColor = true;
            this.NextWeekButton.Click += new System.EventHandler(this.NextWeekButton_Click);
            // 
            // PrevWeekButton
            // 
            this.PrevWeekButton.Image = global::Controls.Properties.Resources.arrow_left;
            this.PrevWeekButton.Location = new System.Drawing.Point(0, 0);
            this.PrevWeekButton.Name = "PrevWeekButton";
            this.PrevWeekButton.Size = new System.Drawing.Size(26, 23);
            this.PrevWeekButton.TabIndex = 8;
            this.PrevWeekButton.UseVisualStyleBackColor = true;
            this.PrevWeekButton.Click += new System.EventHandler(this.PrevWeekButton_Click);
            // 
            // _DateTimePicker
            // 
            this._DateTimePicker.Location = new System.Drawing.Point(32, 1);
            this._DateTimePicker.Name = "_DateTimePicker";
            this._DateTimePicker.Size = new System.Drawing.Size(222, 20);
            this._DateTimePicker.TabIndex = 5;
            this._DateTimePicker.ValueChanged += new System.EventHandler(this._DateTimePicker_ValueChanged);
            // 
            // m_AgendaPlanningControl
            // 
            this.m_AgendaPlanningControl.BackColor = System.Drawing.SystemColors.Control;
            this.m_AgendaPlanningControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_AgendaPlanningControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_AgendaPlanningControl.Location = new System.Drawing.Point(0, 0);
            this.m_AgendaPlanningControl.Name = "m_AgendaPlanningControl";
            this.m_AgendaPlanningControl.Size = new System.Drawing.Size(562, 366);
            this.m_AgendaPlanningControl.TabIndex = 0;
            // 
            // AgendaControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Name = "AgendaControl";
            this.Size = new System.Drawing.Size(562, 395);
            this.Resize += new System.EventHandler(this.AgendaControl_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructeurs

        public AgendaControl()
        {
            InitializeComponent();
            AlertSpan = new List<Int32>();
        }
        protected override void Initialize()
        {
            // Gives the planning control the same data manager and translation objects this
            // control uses.
            m_AgendaPlanningControl.SetKernel(ref m_DataManager, ref m_Translation);
            // Covers the first load. Every later date reaches the planning control through
            // _DateTimePicker_ValueChanged.
            m_AgendaPlanningControl.SetDate(_DateTimePicker.Value);
            // The path is relative to the working directory, not the executable.
            printButton.Image = Image.FromFile("./Resources/print.png");
        }

        #endregion

        #region Méthodes Publiques

        public void Exit()
        {
        }
        public void InitPanel()
        {
        }

        #endregion

        #region Méthodes Base

        public override void Translate()
        {
            CurrentWeekButton.Text = m_Translation.GetText(Localization.Translation.MiscTxt.CurrentWeek);
            InitPanel();
        }
        /// <summary>
        /// The picker raises ValueChanged when the value differs, and that handler reloads the
        /// planning.
        /// </summary>
        public void SetDate(DateTime iDateTime)
        {
            _DateTimePicker.Value = iDateTime;
        }
        public override void RefreshAll()
        {
            m_AgendaPlanningControl.RefreshPlanning();
        }
        #endregion

        #region Callbacks

        private void _DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            m_AgendaPlanningControl.SetDate(_DateTimePicker.Value);
        }
        /// <summary>
        /// Moves back exactly one week. The planning control then snaps to that week's Monday, so a
        /// Wednesday becomes the previous Wednesday and the Monday-to-Sunday week around it is
        /// shown.
        /// </summary>
        private void PrevWeekButton_Click(object sender, EventArgs e)
        {
            _DateTimePicker.Value = _DateTimePicker.Value.AddDays(-7);
        }

        private void NextWeekButton_Click(object sender, EventArgs e)
        {
            _DateTimePicker.Value = _DateTimePicker.Value.AddDays(7);            
        }

        private void CurrentWeekButton_Click(object sender, EventArgs e)
        {
            // The time of day in DateTime.Now does no harm, because LoadPlanning rebuilds its
            // range from the date parts only.
            _DateTimePicker.Value = DateTime.Now;                       
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            m_AgendaPlanningControl.Print();
        }

        /// <summary>
        /// Keeps the print button flush with the right edge of the lower panel when the control is
        /// resized.
        /// </summary>
        private void AgendaControl_Resize(object sender, EventArgs e)
        {
            printButton.Left = splitContainer1.Panel2.Right - printButton.Width;
        }

        #endregion
    }
}
