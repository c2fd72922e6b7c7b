/*
 * Shared base for user controls that work on the program's alerts, cards, notes, projects and
 * tasks. A host calls SetKernel to hand over the data manager and translation. SetKernel stores
 * them and then runs Translate and Initialize, which are empty here for subclasses to fill. The
 * tree helpers read the object held in a node's Tag and pick its kind by simple type name. They
 * then either remove or unlink it through the data manager, or open it through CommonUI, calling
 * RefreshAll after an edit reports a save or removal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Kernel;
using Data;
using Localization;

namespace Controls
{
  public class BaseControl : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Both are set only by SetKernel and stay null until then, so Translate, Initialize and the
    /// tree helpers must not run before it.
    /// </summary>
    protected DataManager       m_DataManager;
    protected Translation       m_Translation;

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion

    public BaseControl()
    {
      InitializeComponent();
    }

    protected virtual void Initialize()
    {
    }

    public virtual void Translate()
    {
    }

   /// <summary>
   /// The fields are assigned before Translate and Initialize run, so overrides of both can use
   /// them; the ref parameters are only read.
   /// </summary>
   public  void SetKernel(ref DataManager iDataManager, ref Translation iTranslation)
    {
      this.m_DataManager  = iDataManager;
      this.m_Translation  = iTranslation;
      this.Translate();
      this.Initialize();
    }
      
   /// <summary>
   /// Empty hook that OnDoubleClick calls after an edit dialog reports Saved or Removed; subclasses
   /// reload their views here.
   /// </summary>
   public virtual void RefreshAll()
   {
   }
   /// <summary>
   /// Nothing happens when no node is selected or its Tag is null. Alerts, notes and tasks are
   /// removed outright by id, while a card or project is only unlinked from the item given by
   /// iSelectedKey and iSelectedId.
   /// </summary>
   protected void RemoveListViewSelection(TreeView iTreeView, string iSelectedKey, long iSelectedId)
   {
     TreeNode lSelectedNode = iTreeView.SelectedNode;
     if (lSelectedNode != null)
     {
       object lObject = lSelectedNode.Tag;
       if (lObject != null)
       {
         Type     lType    = lObject.GetType();
         // Matching is on the simple type name, so a Tag of any other type name falls through
         // every branch and is ignored.
         if (lType.Name.Equals("Alert"))
         {
           Alert lAlert = (Alert)lObject;
           m_DataManager.RemoveAlert(lAlert.GetId());
         }
         else if (lType.Name.Equals("Card"))
         {
           Card   lCard    = (Card)lObject;
           m_DataManager.RemoveLink("Card", lCard.GetId(), iSelectedKey, iSelectedId);
         }
         else if (lType.Name.Equals("Note"))
         {
           Note lNote = (Note)lObject;
           m_DataManager.RemoveNote(lNote.GetId());
         }
         else if (lType.Name.Equals("Project"))
         {
           Project   lProject    = (Project)lObject;
           m_DataManager.RemoveLink("Project", lProject.GetId(), iSelectedKey, iSelectedId);
         }
         else if (lType.Name.Equals("Task"))
         {
           Task   lTask    = (Task)lObject;
           m_DataManager.RemoveTask(lTask.GetId());
         }
       }
     }
   }

   /// <summary>
   /// Null and unmatched objects are ignored. Cards and projects are only shown, with no refresh
   /// afterwards. Alerts, notes and tasks open an edit dialog and refresh only on Saved or Removed,
   /// so closing the dialog leaves the view as it was.
   /// </summary>
   protected void OnDoubleClick(object iObject)
   {
     if (iObject != null)
     {
       Type     lType    = iObject.GetType();
       if (lType.Name.Equals("Alert"))
       {
         Alert lAlert = (Alert)iObject;
         CommonUI.UserAction lUserAction = CommonUI.EditAlert(ref lAlert);
         if (lUserAction == CommonUI.UserAction.Saved || lUserAction == CommonUI.UserAction.Removed)
         {
           RefreshAll();
         }
       }
       else if (lType.Name.Equals("Card"))
       {
         Card   lCard    = (Card)iObject;
         CommonUI.ShowCard(ref lCard);
       }
       else if (lType.Name.Equals("Note"))
       {
         Note lNote = (Note)iObject;
         CommonUI.UserAction lUserAction = CommonUI.EditNote(ref lNote);
         if (lUserAction == CommonUI.UserAction.Saved || lUserAction == CommonUI.UserAction.Removed)
         {
           RefreshAll();
         }
       }
       else if (lType.Name.Equals("Project"))
       {
         Project lProject = (Project)iObject;
         CommonUI.ShowProject(ref lProject);
       }
       else if (lType.Name.Equals("Task"))
       {
         Task lTask = (Task)iObject;
         CommonUI.UserAction lUserAction = CommonUI.EditTask(ref lTask);
         if (lUserAction == CommonUI.UserAction.Saved || lUserAction == CommonUI.UserAction.Removed)
         {
           RefreshAll();
         }
       }
     }
   }

   protected void TreeNodeDoubleClick(TreeNode iNode)
   {
     if (iNode != null)
     {
       object   lObject  = iNode.Tag;
       this.OnDoubleClick(lObject);
     }
   }
  }
}
