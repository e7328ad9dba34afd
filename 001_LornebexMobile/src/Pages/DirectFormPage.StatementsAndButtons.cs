/*
 * Steps through a direct form one control at a time and sets the Previous, Next, Save and Close
 * buttons. Saving a control copies its value into the shared QuestionDatas answer list. It then
 * reruns every control's visibility statement through ViewModel.Processor, which hides or disables
 * controls and clears or restores their answers. Next come the current question's validation
 * statements, then hidden controls are skipped and the buttons are set by whether any later
 * control is visible. OriginControlTypes and OriginControlsEditing are read at the same index as
 * Controls, and hold the type and enabled state to restore.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Lornebex.Mobile.ViewModels;
using Lornebex.Mobile.Models;
using Lornebex.Models;
using Lornebex.Mobile.Interfaces;
using System.Collections.Generic;

namespace Lornebex.Mobile.Pages
{
  public partial class DirectFormPage : BasePage
  {
    /// <summary>
    /// Writes the answer of the control at oldPosition into QuestionDatas, then reruns the
    /// visibility statements of all controls. The write happens only on an editable form, but the
    /// rule pass runs either way.
    /// </summary>
    private void CheckStatement(int oldPosition)
    {
      if (ViewModel.CurrentDirectForm.Editable)
      {
        QuestionDataExtendedModel oldQuestionData = null;

        // Answers are matched by the uid kept in the control's Question.Data, which links a
        // control to its stored answer.
        if (ViewModel.QuestionDatas != null)
          oldQuestionData = ViewModel.QuestionDatas.FirstOrDefault(item => item.f_uid == ViewModel.Controls[oldPosition].Question.Data?.f_uid);

        if (oldQuestionData != null)
        {
          // An empty ValueText is stored as null. Values holds the keys of the selected list
          // items, or null when the control has no list.
          oldQuestionData.f_value = ViewModel.Controls[oldPosition].ValueText == "" ? null : ViewModel.Controls[oldPosition].ValueText;
          oldQuestionData.Values = ViewModel.Controls[oldPosition].ListItems?.Where(l => l.IsSelected).Select(l => l.Key.ToString()).ToList();
          oldQuestionData.f_question_uid = ViewModel.Controls[oldPosition].QuestionID ?? Guid.Empty;
          oldQuestionData.f_section_uid = ViewModel.Controls[oldPosition].SectionID ?? Guid.Empty;
        }
        else
        {
          // The same new uid goes into Question.Data and into the stored answer, so the next call
          // finds this answer through the lookup above instead of adding another.
          Guid questionDataId = Guid.NewGuid();
          ViewModel.Controls[oldPosition].Question.Data = new QuestionDataExtendedModel() { f_uid = questionDataId };
          oldQuestionData = new QuestionDataExtendedModel()
          {
            f_value = ViewModel.Controls[oldPosition].ValueText == "" ? null : ViewModel.Controls[oldPosition].ValueText,
            Values = ViewModel.Controls[oldPosition].ListItems?.Where(l => l.IsSelected).Select(l => l.Key.ToString()).ToList(),
            f_question_uid = ViewModel.Controls[oldPosition].QuestionID ?? Guid.Empty,
            f_section_uid = ViewModel.Controls[oldPosition].SectionID ?? Guid.Empty,
            f_form_uid = ViewModel.FormId ?? Guid.Empty,
            f_uid = questionDataId,
            f_visit_uid = ViewModel.VisitId ?? questionDataId,
            f_form_occurrence = ViewModel.FormOccurrence,
            f_visit_occurrence = ViewModel.VisitOccurrence
          };
          // Added to the list the statement processor reads, so the rules see the new answer.
          if (ViewModel.QuestionDatas == null)
            ViewModel.QuestionDatas = new List<QuestionDataExtendedModel>();
          ViewModel.QuestionDatas.Add(oldQuestionData);
        }
      }

      int i = 0;
      while (i < ViewModel.Controls.Count)
      {
        if (!string.IsNullOrEmpty(ViewModel.Controls[i].Question?.VisibilityStatement?.f_expression))
        {
          var expression = ViewModel.Processor.Parse(ViewModel.Controls[i].Question.VisibilityStatement.f_expression);

          // A statement that fails to parse is skipped, and its control keeps its current type and
          // enabled state.
          if (!expression.ErrorType.HasValue)
          {
            // QuestionDatas may still be null here on a form that is not editable; there is then
            // no stored answer to find.
            QuestionDataExtendedModel questionData = ViewModel.QuestionDatas?.FirstOrDefault(item => item.f_uid == ViewModel.Controls[i].Question.Data?.f_uid);
            ViewModel.Processor.Execute(ref expression);

            // A true result applies the action: 0 hides the control and wipes its stored answer,
            // and 1 only disables it.
            if (expression.Result)
            {
              switch (ViewModel.Controls[i].Question.VisibilityStatement.f_action)
              {
                case 0:
                  ViewModel.Controls[i].Type = ControlType.Hidden;
                  if (questionData != null)
                  {
                    questionData.f_value = null;
                    questionData.Values = null;
                  }
                  break;
                case 1:
                  ViewModel.Controls[i].IsEnabled = false;
                  break;
              }
            }
            else
            {
              // A false result undoes the action using the Origin lists. A control shown again
              // gets its answer copied back from the value it still displays.
              switch (ViewModel.Controls[i].Question.VisibilityStatement.f_action)
              {
                case 0:
                  ViewModel.Controls[i].Type = ViewModel.OriginControlTypes[i];
                  if (questionData != null)
                  {
                    questionData.f_value = ViewModel.Controls[i].ValueText == "" ? null : ViewModel.Controls[i].ValueText;
                    questionData.Values = ViewModel.Controls[i].ListItems?.Where(l => l.IsSelected).Select(l => l.Key.ToString()).ToList();
                  }
                  break;
                case 1:
                  ViewModel.Controls[i].IsEnabled = ViewModel.OriginControlsEditing[i];
                  break;
              }
            }
          }
        }

        i++;
      }
    }

    /// <summary>
    /// Runs the current control's validation statements in order and stores each executed
    /// expression on its statement. ValidationText ends as null when all of them pass, and is left
    /// unchanged when the question has none.
    /// </summary>
    private void StatementValidation()
    {
      if (ViewModel.Controls[CurrentPosition].Question?.ValidationStatements != null && ViewModel.Controls[CurrentPosition].Question.ValidationStatements.Any())
      {
        foreach (var validationStatement in ViewModel.Controls[CurrentPosition].Question.ValidationStatements)
        {
          var expression = ViewModel.Processor.Parse(validationStatement.f_expression);

          ViewModel.Processor.Execute(ref expression);
          validationStatement.Expression = expression;
          // The first statement that fails keeps its message, and the rest are not run.
          ViewModel.ValidationText = expression.Result ? null : validationStatement.f_validation_message;
          if (!expression.Result)
            break;
        }

        if (ViewModel.ValidationText != null)
        {
          ViewModel.ShowInfo(ViewModel.ValidationText, true);
        }
      }
    }

    /// <summary>
    /// Moves CurrentPosition forward past hidden controls and needs it to start as a valid index.
    /// If it runs off the end, it goes back to oldPosition and the buttons switch to end of form:
    /// Save for an editable form not yet Filled, otherwise Close.
    /// </summary>
    private void SkipHiddenItems(int oldPosition)
    {
      while (TypeIsHidden(ViewModel.Controls[CurrentPosition].Type))
      {
        CurrentPosition++;

        if (CurrentPosition > ViewModel.Controls.Count - 1)
        {
          CurrentPosition = oldPosition;
          ButtonPrevious.IsEnabled = true;
          ButtonNext.IsVisible = false;

          if (ViewModel.CurrentDirectForm.Data?.f_status != FormDataStatus.Filled && ViewModel.CurrentDirectForm.Editable)
          {
            ButtonSave.IsVisible = true;
            ButtonClose.IsVisible = false;
          }
          else
          {
            ButtonSave.IsVisible = false;
            ButtonClose.IsVisible = true;
          }

          break;
        }
      }
    }

    /// <summary>
    /// Looks ahead from the next control and sets the end-of-form buttons only when every later
    /// control is hidden. Example: with 5 controls at position 2 and controls 3 and 4 hidden, index
    /// goes to 3, then 4, which is the last index. A visible control ends the loop with the buttons
    /// unchanged, and on the last position the method returns at once.
    /// </summary>
    private void CheckAreAllNextHidden()
    {
      int index = CurrentPosition + 1;
      if (index > ViewModel.Controls.Count - 1)
        return;

      while (TypeIsHidden(ViewModel.Controls[index].Type))
      {
        if (index >= ViewModel.Controls.Count - 1)
        {
          ButtonPrevious.IsEnabled = true;
          ButtonNext.IsVisible = false;

          if (ViewModel.CurrentDirectForm.Data?.f_status != FormDataStatus.Filled && ViewModel.CurrentDirectForm.Editable)
          {
            ButtonSave.IsVisible = true;
            ButtonClose.IsVisible = false;
          }
          else
          {
            ButtonSave.IsVisible = false;
            ButtonClose.IsVisible = true;
          }
          return;
        }

        index++;
      }
    }

    private async void ButtonSave_OnClicked(object sender, EventArgs e)
    {
      if (!ViewModel.Controls.Any())
        return;

      // A failed SaveControlValue ends the click before any answer is written or any rule runs.
      if (!SaveControlValue(false))
      {
        // Children[1] is the question's input view; it is flagged invalid so it can show its
        // error state.
        if (_mainLayout.Children.Count > 1)
        {
          if (_mainLayout.Children[1] is IValid valid)
          {
            valid.IsValid = false;
            valid.ValidChanged();
          }
        }

        return;
      }

      var oldPosition = CurrentPosition;

      // The answer is written and the rules rerun before validation so the statements see the new
      // value. SkipHiddenItems comes before CheckNextNotHidden because the latter can override the
      // end-of-form buttons it sets.
      CheckStatement(oldPosition);

      StatementValidation();

      SkipHiddenItems(oldPosition);

      ButtonPrevious.IsEnabled = true;
      
      CheckNextNotHidden();

      // A visible Save means no later control is visible, so the form is saved. Otherwise the view
      // for the control at oldPosition is built again with its updated state.
      if (ButtonSave.IsVisible)
      {
        await ViewModel.Save();
      }
      else
      {
        ContentFrame.Content = GetControlView(ViewModel.Controls[oldPosition]);
      }      
    }

    private async void ButtonClose_OnClicked(object sender, EventArgs e)
    {
      // Expects MainPage to be a MasterDetailPage whose Detail is a NavigationPage, and pops this
      // page off that stack.
      await ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage).PopAsync();
    }

    /// <summary>
    /// Switches to Next when any later control is visible. When none is, the buttons keep what the
    /// earlier steps set.
    /// </summary>
    private void CheckNextNotHidden()
    {
      for (int i = CurrentPosition + 1; i < ViewModel.Controls.Count; i++)
      {
        if (!TypeIsHidden(ViewModel.Controls[i].Type))
        {
          ButtonSave.IsVisible = false;
          ButtonClose.IsVisible = false;
          ButtonNext.IsVisible = true;
        }
      }
    }

    /// <summary>
    /// A left swipe moves forward through Next and a right swipe moves back through Previous.
    /// </summary>
    void SwipeGestureRecognizer_OnSwipedLeft(System.Object sender, Xamarin.Forms.SwipedEventArgs e)
    {
      Next();
    }
    void SwipeGestureRecognizer_OnSwipedRight(System.Object sender, Xamarin.Forms.SwipedEventArgs e)
    {
      Previous();
    }
  }
}
