/*
 * Base for the program's dialogs that edit an item and its links to cards and projects. SetKernel
 * hands over the data manager and translation, then runs Translate and Initialize. Links live as
 * ListView items whose Tag holds the Card or Project. LoadLinks appends the stored links, AddLink
 * and RemoveLinks edit the list and set m_LinksHasChanged, and SaveLinks writes the list back only
 * when that flag is set. m_UserAction and DialogResult tell the caller how the dialog ended.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Common;
using Data;
using Kernel;
using Localization;

namespace Controls
{
  public class BaseForm : System.Windows.Forms.Form
  {
    protected DataManager       m_DataManager;
    protected Translation       m_Translation;
    /// <summary>
    /// Read by the caller after the dialog closes, as AddLink(bool, bool, ListView) does with
    /// AddLinkForm.
    /// </summary>
    public CommonUI.UserAction m_UserAction;
    public bool       m_HasChanged;
    /// <summary>
    /// Set by each list edit that actually adds or removes a link; while it is false, SaveLinks
    /// does no storage work at all.
    /// </summary>
    protected bool    m_LinksHasChanged;

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// These defaults make a dialog closed without a button report Closed and Cancel, with nothing
    /// changed.
    /// </summary>
    public BaseForm()
    {
      InitializeComponent();
      this.m_UserAction = CommonUI.UserAction.Closed;
      this.DialogResult = DialogResult.Cancel;
      this.m_HasChanged = false;
      this.m_LinksHasChanged = false;
    }

    #region Initialisation
    /// <summary>
    /// Only the name is shown; both times are ignored.
    /// </summary>
    protected void SetTitle(string iName, DateTime iCreationTime, DateTime iUpdateTime)
    {
      this.Text = iName;
    }

    protected virtual void Translate()
    {
    }

    protected virtual void Initialize()
    {
    }

    public void SetKernel(ref DataManager iDataManager, ref Translation iTranslation)
    {
      this.m_DataManager = iDataManager;
      this.m_Translation = iTranslation;
      this.Translate();
      this.Initialize();
    }
    #endregion

    public virtual void AddLink(ref Card iCard)
    {
    }

    /// <summary>
    /// The duplicate check compares ids of Card tags only, so a project with the same id does not
    /// block the card. Image index 0 marks cards and index 1 marks projects.
    /// </summary>
    public void AddLink(ref Card iCard, ListView iListView)
    {
      bool lExist = false;
      // Check if the link is already done.
      foreach (ListViewItem lItem in iListView.Items)
      {
        object lObject = lItem.Tag;
        if (lObject != null)
        {
          Type lType = lObject.GetType();
          if (lType.Name.Equals("Card"))
          {
            Card lCard = (Card)lObject;
            if (lCard.GetId() == iCard.GetId())
            {
              lExist = true;
              break;
            }
          }
        }
      }
      // If not add the link to the list
      if (!lExist)
      {
        ListViewItem lItem          = iListView.Items.Add(iCard.GetTitle(), 0);
        lItem.Tag                   = iCard;
        this.m_LinksHasChanged      = true;
      }
    }

    public virtual void AddLink(ref Project iProject)
    {
    }

    public void AddLink(ref Project iProject, ListView iListView)
    {
      bool lExist = false;
      // Check if the link is already done.
      foreach (ListViewItem lItem in iListView.Items)
      {
        object lObject = lItem.Tag;
        if (lObject != null)
        {
          Type lType = lObject.GetType();
          if (lType.Name.Equals("Project"))
          {
            Project lProject = (Project)lObject;
            if (lProject.GetId() == iProject.GetId())
            {
              lExist = true;
              break;
            }
          }
        }
      }
      // If not add the link to the list
      if (!lExist)
      {
        ListViewItem lItem        = iListView.Items.Add(iProject.Title, 1);
        lItem.Tag                 = iProject;
        this.m_LinksHasChanged    = true;
      }
    }

    /// <summary>
    /// ShowDialog does not dispose the dialog when it closes, hence the explicit Dispose at the
    /// end.
    /// </summary>
    protected void AddLink(bool iEnableCards, bool iEnableProjects, ListView iListView)
    {
      AddLinkForm lAddLinkForm = new AddLinkForm(iEnableCards, iEnableProjects);
      lAddLinkForm.SetKernel(ref this.m_DataManager, ref this.m_Translation);
      lAddLinkForm.ShowDialog();
      CommonUI.UserAction lUserAction = lAddLinkForm.m_UserAction;
      if (lUserAction == CommonUI.UserAction.Saved || lUserAction == CommonUI.UserAction.Removed)
      {
        // A card takes precedence: a project is read only when m_Card is null, and it is passed to
        // the overridable AddLink(ref Project) rather than to iListView.
        Card lCard = lAddLinkForm.m_Card;
        if (lCard != null)
        {
          this.AddLink(ref lCard, iListView);
        }
        else
        {
          Project lProject = lAddLinkForm.m_Project;
          if (lProject != null)
          {
            this.AddLink(ref lProject);
          }
        }
      }
      lAddLinkForm.Dispose();
    }

    protected void RemoveLinks(ListView iListView)
    {
      ListView.SelectedIndexCollection lIndexes = iListView.SelectedIndices;
      // Walks the selection from the highest index down, so each removal leaves the smaller
      // indices still to visit valid. With items 1 and 3 selected, 3 is removed first, then 1.
      // With nothing selected, the flag is left unchanged.
      for (int i = lIndexes.Count; i > 0; i--)
      {
        int lIndex = lIndexes[i - 1];
        iListView.Items.RemoveAt(lIndex);
        this.m_LinksHasChanged = true;
      }
    }

    /// <summary>
    /// Adds the stored cards and projects of the item to the list, after those that AddLink put
    /// there before the dialog opened; an item not stored yet has none.
    /// </summary>
    protected void LoadLinks(string iKind, long iId, ListView iListView)
    {
      // Cards are added before projects. Existing entries are not cleared, so a second call lists
      // each stored link again.
      if (iId >= 0)
      {
        List<Card> lCards = new List<Card>();
        this.m_DataManager.GetLinks(iKind, iId, ref lCards);
        foreach (Card lCard in lCards)
        {
          iListView.Items.Add(lCard.GetTitle(), 0).Tag = lCard;
        }
        List<Project> lProjects = new List<Project>();
        this.m_DataManager.GetLinks(iKind, iId, ref lProjects);
        foreach (Project lProject in lProjects)
        {
          iListView.Items.Add(lProject.Title, 1).Tag = lProject;
        }
      }
    }

    /// <summary>
    /// Once the list changed, makes its cards and projects the only ones linked to the item, each
    /// link stored from the card or project to the item.
    /// </summary>
    protected void SaveLinks(string iKind, long iId, ListView iListView)
    {
      if (this.m_LinksHasChanged)
      {
        // All stored links of the item are dropped first, so a link taken off the list stays
        // removed. ExistsLink then keeps an entry listed twice from being stored twice. The cast
        // to Base assumes both kinds derive from it.
        this.m_DataManager.RemoveLinks(iKind, iId);
        foreach (ListViewItem lItem in iListView.Items)
        {
          object lObject = lItem.Tag;
          if (lObject != null)
          {
            string lKind = lObject.GetType().Name;
            if (lKind.Equals("Card") || lKind.Equals("Project"))
            {
              long lId = ((Base)lObject).GetId();
              if (!this.m_DataManager.ExistsLink(lKind, lId, iKind, iId))
              {
                this.m_DataManager.AddLink(lKind, lId, iKind, iId, -1);
              }
            }
          }
        }
      }
    }

    protected void ListViewDoubleClick(ListView iListView)
    {
      // Acts only when exactly one item is selected and its Tag is a card or project; this form is
      // hidden before that object is shown.
      if (iListView.SelectedItems.Count == 1)
      {
        object lObject = (iListView.SelectedItems[0].Tag);
        if (lObject != null)
        {
          Type lType = lObject.GetType();
          if (lType.Name.Equals("Card"))
          {
            Card lCard = (Card)lObject;
            this.Hide();
            CommonUI.ShowCard(ref lCard);
          }
          else if (lType.Name.Equals("Project"))
          {
            Project lProject = (Project)lObject;
            this.Hide();
            CommonUI.ShowProject(ref lProject);
          }
        }
      }
    }

    #region Windows Form Designer generated code
    /// <summary> 
    /// Clean any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The component container is disposed only on an explicit dispose; the base class always
      // runs.
      if( disposing )
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #endregion

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize          = new System.Drawing.Size(292, 266);
      this.Name                = "BaseForm";
      this.StartPosition       = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text                = "BaseForm";
      this.ResumeLayout(false);
    }
  }
}
