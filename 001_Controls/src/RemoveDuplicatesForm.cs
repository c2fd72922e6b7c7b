/*
 * A dialog that, when started, goes through each stored collection in turn (card models, cards,
 * alerts, notes, projects, tasks) and merges the records that GetSimilars reports for each record
 * into that record. References to every similar record are moved to the kept record's id before
 * the similar one is deleted from storage. It is then dropped from the in-memory list as well. A
 * progress bar advances after each collection, and the form hides itself with OK when done or
 * Cancel when closed.
 */
using Data;
using Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
  public class RemoveDuplicatesForm : Controls.BaseForm
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button StartButton;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.ProgressBar RemoveProgressBar;

    public RemoveDuplicatesForm() : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Replaces the designer's placeholder captions with localized texts for the title and both
    /// buttons.
    /// </summary>
    protected override void Translate()
    {
      Text = m_Translation.GetText(Localization.Translation.MenuTxt.RemoveDuplicates);
      CloseButton.Text = m_Translation.GetText(Localization.Translation.ButtonTxt.Close);
      StartButton.Text = m_Translation.GetText(Localization.Translation.ButtonTxt.Start);
    }

    protected override void Initialize()
    {
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
      // Callers that show this form modally read Cancel here to know that no merge was run.
      DialogResult = DialogResult.Cancel;

      Hide();
    }

    private void StartButton_Click(object sender, EventArgs e)
    {
      RemoveProgressBar.Value = 0;
      // Five steps of 16 bring the bar to 80 after projects, and the final assignment then jumps
      // it to 100 once tasks are done.
      int StepValue = 16;
      int i = 0;

      // card models
      List<CardModel> CardModels = m_DataManager.GetAllCardModels();
      for (i = 0; i < CardModels.Count; i++)
      {
        CardModel cardModel = CardModels[i];

        // The record at index i is the one kept, and each similar record found for it is folded
        // into it.
        List<CardModel> SimilarCardModels = cardModel.GetSimilars(ref CardModels);
        foreach (CardModel similarCardModel in SimilarCardModels)
        {
          // Card models use ChangeCardModel instead of ChangeLinks, and it runs before the removal
          // so nothing still refers to the deleted id.
          m_DataManager.ChangeCardModel(similarCardModel.GetId(), cardModel.GetId());
          m_DataManager.RemoveCardModel(similarCardModel.GetId());

          // Removing the merged record from the list means a later pass of the outer loop won't
          // pick it as a record to keep.
          CardModels.Remove(similarCardModel);
        }
      }

      RemoveProgressBar.Value += StepValue;

      // cards
      List<Card> Cards = m_DataManager.GetAllCards();
      for (i = 0; i < Cards.Count; i++)
      {
        Card card = Cards[i];

        List<Card> SimilarCards = card.GetSimilars(ref Cards);
        foreach (Card similarCard in SimilarCards)
        {
          // The type name tells ChangeLinks which kind of record the two ids belong to.
          m_DataManager.ChangeLinks("Card", similarCard.GetId(), card.GetId());
          m_DataManager.RemoveCard(similarCard.GetId());

          Cards.Remove(similarCard);
        }
      }

      RemoveProgressBar.Value += StepValue;

      // alerts
      List<Alert> Alerts = m_DataManager.GetAllAlerts();
      for (i = 0; i < Alerts.Count; i++)
      {
        Alert alert = Alerts[i];

        List<Alert> SimilarAlerts = alert.GetSimilars(ref Alerts);
        foreach (Alert similarAlert in SimilarAlerts)
        {
          m_DataManager.ChangeLinks("Alert", similarAlert.GetId(), alert.GetId());
          m_DataManager.RemoveAlert(similarAlert.GetId());

          Alerts.Remove(similarAlert);
        }
      }

      RemoveProgressBar.Value += StepValue;

      // notes
      List<Note> Notes = m_DataManager.GetAllNotes();
      for (i = 0; i < Notes.Count; i++)
      {
        Note note = Notes[i];

        List<Note> SimilarNotes = note.GetSimilars(ref Notes);
        foreach (Note similarNote in SimilarNotes)
        {
          m_DataManager.ChangeLinks("Note", similarNote.GetId(), note.GetId());
          m_DataManager.RemoveNote(similarNote.GetId());

          Notes.Remove(similarNote);
        }
      }

      RemoveProgressBar.Value += StepValue;

      // projects
      List<Project> Projects = m_DataManager.GetAllProjects();
      for (i = 0; i < Projects.Count; i++)
      {
        Project project = Projects[i];

        List<Project> SimilarProjects = project.GetSimilars(ref Projects);
        foreach (Project similarProject in SimilarProjects)
        {
          m_DataManager.ChangeLinks("Project", similarProject.GetId(), project.GetId());
          m_DataManager.RemoveProject(similarProject.GetId());

          Projects.Remove(similarProject);
        }
      }

      RemoveProgressBar.Value += StepValue;

      // task
      List<Task> Tasks = m_DataManager.GetAllTasks();
      for (i = 0; i < Tasks.Count; i++)
      {
        Task task = Tasks[i];

        List<Task> SimilarTasks = task.GetSimilars(ref Tasks);
        foreach (Task similarTask in SimilarTasks)
        {
          m_DataManager.ChangeLinks("Task", similarTask.GetId(), task.GetId());
          m_DataManager.RemoveTask(similarTask.GetId());

          Tasks.Remove(similarTask);
        }
      }

      // Set directly rather than stepped, so the bar always ends full.
      RemoveProgressBar.Value = 100;

      DialogResult = DialogResult.OK;

      Hide();
    }

    /// <summary>
    /// Releases the designer-created components before the base form cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed-size layout and wires both button clicks to their handlers.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Controls.RemoveDuplicatesForm));
      this.CloseButton = new System.Windows.Forms.Button();
      this.RemoveProgressBar = new System.Windows.Forms.ProgressBar();
      this.StartButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // CloseButton
      // 
      this.CloseButton.Location = new System.Drawing.Point(378, 42);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new System.Drawing.Size(75, 23);
      this.CloseButton.TabIndex = 0;
      this.CloseButton.Text = "Close";
      this.CloseButton.UseVisualStyleBackColor = true;
      this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
      // 
      // RemoveProgressBar
      // 
      this.RemoveProgressBar.Location = new System.Drawing.Point(12, 12);
      this.RemoveProgressBar.Name = "RemoveProgressBar";
      this.RemoveProgressBar.Size = new System.Drawing.Size(441, 23);
      this.RemoveProgressBar.TabIndex = 1;
      // 
      // StartButton
      // 
      this.StartButton.Location = new System.Drawing.Point(297, 42);
      this.StartButton.Name = "StartButton";
      this.StartButton.Size = new System.Drawing.Size(75, 23);
      this.StartButton.TabIndex = 2;
      this.StartButton.Text = "Start";
      this.StartButton.UseVisualStyleBackColor = true;
      this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
      // 
      // RemoveDuplicatesForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(465, 77);
      this.Controls.Add(this.StartButton);
      this.Controls.Add(this.RemoveProgressBar);
      this.Controls.Add(this.CloseButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RemoveDuplicatesForm";
      this.ShowInTaskbar = false;
      this.Text = "RemoveDuplicatesForm";
      this.ResumeLayout(false);

    }
  }
}
