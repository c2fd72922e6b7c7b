namespace Controls
{
    partial class AddLinkForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddLinkForm));
            this.SaveButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.cardsTreeView = new System.Windows.Forms.TreeView();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.cardsTabPage = new System.Windows.Forms.TabPage();
            this.projectsTabPage = new System.Windows.Forms.TabPage();
            this.projectsTreeView = new System.Windows.Forms.TreeView();
            this.mainTabControl.SuspendLayout();
            this.cardsTabPage.SuspendLayout();
            this.projectsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(83, 374);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "Ok";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(164, 374);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "Cancel";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // cardsTreeView
            // 
            this.cardsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cardsTreeView.Location = new System.Drawing.Point(3, 3);
            this.cardsTreeView.Name = "cardsTreeView";
            this.cardsTreeView.Size = new System.Drawing.Size(235, 332);
            this.cardsTreeView.TabIndex = 1;
            this.cardsTreeView.DoubleClick += new System.EventHandler(this.cardsTreeView_DoubleClick);
            this.cardsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.cardsTreeView_AfterSelect);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.cardsTabPage);
            this.mainTabControl.Controls.Add(this.projectsTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(2, 4);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(249, 364);
            this.mainTabControl.TabIndex = 6;
            // 
            // cardsTabPage
            // 
            this.cardsTabPage.Controls.Add(this.cardsTreeView);
            this.cardsTabPage.Location = new System.Drawing.Point(4, 22);
            this.cardsTabPage.Name = "cardsTabPage";
            this.cardsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.cardsTabPage.Size = new System.Drawing.Size(241, 338);
            this.cardsTabPage.TabIndex = 0;
            this.cardsTabPage.Text = "tabPage1";
            this.cardsTabPage.UseVisualStyleBackColor = true;
            // 
            // projectsTabPage
            // 
            this.projectsTabPage.Controls.Add(this.projectsTreeView);
            this.projectsTabPage.Location = new System.Drawing.Point(4, 22);
            this.projectsTabPage.Name = "projectsTabPage";
            this.projectsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.projectsTabPage.Size = new System.Drawing.Size(241, 338);
            this.projectsTabPage.TabIndex = 1;
            this.projectsTabPage.Text = "tabPage2";
            this.projectsTabPage.UseVisualStyleBackColor = true;
            // 
            // projectsTreeView
            // 
            this.projectsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectsTreeView.Location = new System.Drawing.Point(3, 3);
            this.projectsTreeView.Name = "projectsTreeView";
            this.projectsTreeView.Size = new System.Drawing.Size(235, 332);
            this.projectsTreeView.TabIndex = 0;
            this.projectsTreeView.DoubleClick += new System.EventHandler(this.projectsTreeView_DoubleClick);
            this.projectsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.projectsTreeView_AfterSelect);
            // 
            // AddLinkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(251, 409);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SaveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddLinkForm";
            this.ShowInTaskbar = false;
            this.Text = "AddCardLinkForm";
            this.mainTabControl.ResumeLayout(false);
            this.cardsTabPage.ResumeLayout(false);
            this.projectsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.TreeView cardsTreeView;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage cardsTabPage;
        private System.Windows.Forms.TabPage projectsTabPage;
        private System.Windows.Forms.TreeView projectsTreeView;
    }
}
