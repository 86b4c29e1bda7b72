/*
 * Admin review screen for a quick-poll post: it loads the post's question and answers into
 * editable properties, then lets the admin validate or refuse the content. PrepareImpl stores the
 * navigation parameter and Initialize reads the post from it, so the two must run in that order.
 * When the post has no poll data, two blank answers are shown, and validation builds the poll data
 * from them. Validation copies the edited question and answer texts back onto the post before
 * handing off to the base confirmation command, while refusal goes straight to the base refuse
 * command; both ignore taps while loading.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.FlashPoll;
using Eltaria.DataObject.Post.Quizz;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Edit;
using Eltaria.Mobile.Core.ViewModels.Edit.Results;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels
{
  public class QuickPollAdminDetailViewModel : EditDetailBase<QuickPollAdminDetailViewModel.PostNavigation, EditPostResult>
  {
    /// <summary>
    /// Parameter object built by the admin quick-poll viewer; the private setters leave Create as
    /// the way to fill it from outside.
    /// </summary>
    public class PostNavigation
    {
      public static QuickPollAdminDetailViewModel.PostNavigation Create(EltariaPostSdo post, bool commentsRequested)
      {
        return new QuickPollAdminDetailViewModel.PostNavigation()
        {
          Post = post,
          CommentsRequested = commentsRequested
        };
      }

      public bool CommentsRequested { get; private set; }

      public EltariaPostSdo Post { get; private set; }
    }

    public override void ViewAppeared()
    {
      base.ViewAppeared();
      this.DoViewAppeared();
    }

    public override Task Initialize()
    {
      // Runs synchronously and returns an already completed task.
      return this.InitializeLogic();
    }

    /// <summary>
    /// Kept empty, so this screen builds no social action buttons for the post.
    /// </summary>
    protected override void CreateSocialActionButtonsViewModel(Guid postId)
    {
    }

    private ObservableCollection<QuickPollAnswerViewModel> _answers;
    private string _question;
    private QuickPollAdminDetailViewModel.PostNavigation _navigation;
    private FlashPollPostViewModel _quickPollVm;

    public IMvxAsyncCommand ValidateStepCommand => new MvxAsyncCommand(this.DoValidateStep);

    public IMvxAsyncCommand RefuseStepCommand => new MvxAsyncCommand(this.DoRefuseStep);

    public string RefuseContentButtonText => Eltaria.Mobile.EmbeddedResources.Admin.TxtAdminContentRefuseButton;

    public string PublishContentButtonText => Eltaria.Mobile.EmbeddedResources.Admin.TxtAdminContentPublishButton;

    public ObservableCollection<QuickPollAnswerViewModel> Answers
    {
      get => this._answers;
      set => this.SetProperty<ObservableCollection<QuickPollAnswerViewModel>>(ref this._answers, value, nameof (Answers));
    }

    public string Question
    {
      get => this._question;
      set => this.SetProperty<string>(ref this._question, value, nameof (Question));
    }

    protected override void PrepareImpl(QuickPollAdminDetailViewModel.PostNavigation parameter)
    {
      this._navigation = parameter;
      // Starts with an empty list so bindings have a collection before InitializeLogic replaces
      // it.
      this.Answers = new ObservableCollection<QuickPollAnswerViewModel>();
    }

    private void DoViewAppeared() => this.IsBottomNavigationVisible(false, nameof (DoViewAppeared));

    private Task InitializeLogic()
    {
      try
      {
        this.Post = this._navigation.Post;
        ObservableCollection<QuickPollAnswerViewModel> pollAnswerViewModelList = new ObservableCollection<QuickPollAnswerViewModel>();
        // Example: a post with three poll answers yields rows at positions 0, 1 and 2 with their
        // texts, while a post without FlashPollInfos leaves Question unset and shows two empty
        // rows at positions 0 and 1.
        this._quickPollVm = this.Post.FlashPollInfos != null ? new FlashPollPostViewModel(this.Post) : null;
        if (this._quickPollVm != null)
        {
          this.Question = this._quickPollVm.Question;
          for (int position = 0; position < this._quickPollVm.Answers.Count<FlashPollAnswerViewModel>(); ++position)
          {
            string text = this._quickPollVm.Answers.ElementAt<FlashPollAnswerViewModel>(position).Text;
            pollAnswerViewModelList.Add(new QuickPollAnswerViewModel(position, text));
          }
        }
        else
        {
          pollAnswerViewModelList.Add(new QuickPollAnswerViewModel(0, string.Empty));
          pollAnswerViewModelList.Add(new QuickPollAnswerViewModel(1, string.Empty));
        }
        this.Answers = pollAnswerViewModelList;
      }
      catch (Exception ex)
      {
        // Errors here, including a null navigation if PrepareImpl did not run, go to the base
        // handler, and the returned task still completes normally.
        this.ManageViewModelException(ex, null);
      }
      return Task.CompletedTask;
    }

    private Task DoValidateStep()
    {
      // Ignores the command while the base view model is loading.
      if (this.IsLoading)
        return Task.CompletedTask;
      try
      {
        // Edits are copied onto the post by index: Answers[i] goes to AnswerList element i. A post
        // without FlashPollInfos gets one, with an answer for each of the blank answers shown.
        this.Post.FlashPollInfos ??= new FlashPollSdo() { Question = new PostQuizzQuestionSdo() { AnswerList = this.Answers.Select(a => new PostQuizzAnswerSdo() { Position = a.Index }).ToList() } };
        this.Post.FlashPollInfos.Question.Text = this.Question;
        // If Answers holds more rows than the post's AnswerList, ElementAt throws and the catch
        // below shows an error toast instead of confirming; any extra AnswerList entries keep
        // their old text.
        for (int index = 0; index < this.Answers.Count<QuickPollAnswerViewModel>(); ++index)
          this.Post.FlashPollInfos.Question.AnswerList.ElementAt<PostQuizzAnswerSdo>(index).Text = this.Answers[index].Name;
        // Only exceptions thrown before ExecuteAsync returns reach the catch; a fault inside the
        // returned task goes to whoever awaits this method.
        return this.ShowConfirmValidationCommand.ExecuteAsync(null);
      }
      catch (Exception ex)
      {
        this.ManageViewModelException(ex, null);
        // iOS gets a short toast and every other device a long one.
        if (EltariaApp.Instance.CurrentDevice.IsIos)
          ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(ex), MvxMsgToast.ToastLength.Short);
        else
          ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(ex), MvxMsgToast.ToastLength.Long);
        return Task.CompletedTask;
      }
    }

    private Task DoRefuseStep()
    {
      if (this.IsLoading)
        return Task.CompletedTask;
      try
      {
        // Nothing is written to the post before refusing; the base refuse command handles the
        // rest.
        return this.ShowRefuseCommand.ExecuteAsync(null);
      }
      catch (Exception ex)
      {
        this.ManageViewModelException(ex, null);
        if (EltariaApp.Instance.CurrentDevice.IsIos)
          ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(ex), MvxMsgToast.ToastLength.Short);
        else
          ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(ex), MvxMsgToast.ToastLength.Long);
        return Task.CompletedTask;
      }
    }
  }
}
