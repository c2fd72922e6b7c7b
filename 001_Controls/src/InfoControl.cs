using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Kernel;
using Localization;

namespace Controls
{
    /// <summary>
    /// The dashboard's info panel: the alerts that need attention, grouped by when they fall due,
    /// and the late tasks.
    /// </summary>
    public class InfoControl : BaseControl
    {
        private System.Windows.Forms.TreeView infoTreeView;
        private TreeNode m_MainTreeNode;

        private void InitializeComponent()
        {
            this.infoTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // infoTreeView
            // 
            this.infoTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoTreeView.Name = "infoTreeView";
            this.infoTreeView.TabIndex = 0;
            this.infoTreeView.DoubleClick += new System.EventHandler(this.infoTreeView_DoubleClick);
            // 
            // InfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.infoTreeView);
            this.Name = "InfoControl";
            this.Size = new System.Drawing.Size(246, 450);
            this.ResumeLayout(false);
        }

        public InfoControl()
        {
            InitializeComponent();
        }

        public override void Translate()
        {
            m_MainTreeNode = infoTreeView.Nodes.Add(m_Translation.GetText(Translation.MiscTxt.Info));
        }

        protected override void Initialize()
        {
            // 0 and 1 are the alert group and item, 2 and 3 the task group and item.
            ImageList imagesList = new ImageList();
            imagesList.Images.Add(Image.FromFile("./Resources/alerts.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/alert.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/tasks.png"));
            imagesList.Images.Add(Image.FromFile("./Resources/task.png"));
            infoTreeView.ImageList = imagesList;
        }

        /// <summary>
        /// Rebuilds the groups: alerts before today, today's, those of the next
        /// Defined.SoonNbDays days, the rest of this month and the months after, then the late
        /// tasks.
        /// </summary>
        public override void RefreshAll()
        {
            m_MainTreeNode.Nodes.Clear();

            DateTime today = DateTime.Today;
            DateTime tomorrow = today.AddDays(1);
            DateTime soon = tomorrow.AddDays(Defined.SoonNbDays);
            DateTime nextMonth = new DateTime(today.Year, today.Month, 1).AddMonths(1);
            if (nextMonth < soon)
            {
                nextMonth = soon;
            }

            // GetAllAlerts takes the alerts after its first date up to its last one, so each group
            // runs from just before its first day to just before the next group's.
            AddAlerts(Translation.MiscTxt.AlertsPast, DateTime.MinValue, today.AddTicks(-1), false);
            AddAlerts(Translation.MiscTxt.AlertsToday, today.AddTicks(-1), tomorrow.AddTicks(-1), true);
            AddAlerts(Translation.MiscTxt.AlertsWeek, tomorrow.AddTicks(-1), soon.AddTicks(-1), false);
            AddAlerts(Translation.MiscTxt.AlertsMonth, soon.AddTicks(-1), nextMonth.AddTicks(-1), false);
            AddAlerts(Translation.MiscTxt.AlertsNext, nextMonth.AddTicks(-1), DateTime.MaxValue, false);

            TreeNode tasksNode = AddGroup(Translation.MiscTxt.TasksLate, 2);
            foreach (Task task in m_DataManager.GetAllTasksInLate())
            {
                AddItem(tasksNode, CommonUI.GetTitle(task.StartTime, task.Title, false), task, 3);
            }

            m_MainTreeNode.Expand();
        }

        private void AddAlerts(Translation.MiscTxt iGroup, DateTime iFrom, DateTime iTo, bool iHour)
        {
            TreeNode groupNode = AddGroup(iGroup, 0);
            foreach (Alert alert in m_DataManager.GetAllAlerts(iFrom, iTo))
            {
                AddItem(groupNode, CommonUI.GetTitle(alert.AlertTime, alert.Title, iHour), alert, 1);
            }
        }

        private TreeNode AddGroup(Translation.MiscTxt iGroup, int iImageIndex)
        {
            TreeNode groupNode = m_MainTreeNode.Nodes.Add(m_Translation.GetText(iGroup));
            groupNode.ImageIndex = iImageIndex;
            groupNode.SelectedImageIndex = groupNode.ImageIndex;
            return groupNode;
        }

        /// <summary>
        /// A group is expanded once it holds an item.
        /// </summary>
        private void AddItem(TreeNode iGroupNode, string iText, object iTag, int iImageIndex)
        {
            TreeNode newTreeNode = iGroupNode.Nodes.Add(iText);
            newTreeNode.Tag = iTag;
            newTreeNode.ImageIndex = iImageIndex;
            newTreeNode.SelectedImageIndex = newTreeNode.ImageIndex;
            iGroupNode.Expand();
        }

        private void infoTreeView_DoubleClick(object sender, EventArgs e)
        {
            TreeNodeDoubleClick(infoTreeView.SelectedNode);
        }
    }
}
