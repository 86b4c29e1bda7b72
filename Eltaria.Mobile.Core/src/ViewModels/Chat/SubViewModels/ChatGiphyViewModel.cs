/*
 * Searches GIFs through the chat service and lets the user pick one, then announces the pick to
 * the rest of the app through the messenger. Initialization runs an empty-term search, and the
 * search command runs further ones. Each search clears and refills the shared Gifs collection and
 * toggles the loading and no-matches flags. Picking a GIF stores it as SelectedGif and publishes a
 * GifSelectedMessage that carries it.
 */
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Gif;
using Eltaria.DataObject.WebAPI.ApiRequests.Gif;
using Eltaria.DataObject.WebAPI.ApiResponses.Gif;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Gifs;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

public class ChatGiphyViewModel
    : BaseViewModel<ChatGiphyViewModel.Navigation, GifItemSdo>
{
    #region Initialize

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    #endregion

    #region Commands

    /// <summary>
    /// Each read of this property builds a fresh command object around SearchGifs.
    /// </summary>
    public IMvxCommand<string> SearchForGifCommand =>
        new MvxCommand<string>(SearchGifs);

    public IMvxAsyncCommand<GifItemSdo> SetSelectedGifCommand =>
        new MvxAsyncCommand<GifItemSdo>(DoSetSelectedGif);

    #endregion

    #region Properties

    private SocObservableCollection<GifItemSdo> _gifs;
    public SocObservableCollection<GifItemSdo> Gifs
    {
        get => _gifs;
        set => SetProperty(ref _gifs, value);
    }

    private GifItemSdo _selectedGif;
    public GifItemSdo SelectedGif
    {
        get => _selectedGif;
        set => SetProperty(ref _selectedGif, value);
    }

    private bool _hasLoadedGifs;
    public bool HasLoadedGifs
    {
        get => _hasLoadedGifs;
        set => SetProperty(ref _hasLoadedGifs, value);
    }

    private bool _shouldDisplayNoMatchesLabel;
    public bool ShouldDisplayNoMatchesLabel
    {
        get => _shouldDisplayNoMatchesLabel;
        set => SetProperty(ref _shouldDisplayNoMatchesLabel, value);
    }

    #endregion

    #region Fine

    private int _searchVersion;

    private Navigation _nav { get; set; }
    protected override void PrepareImpl(Navigation parameter)
    {
        _nav = parameter;
    }

    #endregion

    #region Constructor

    public ChatGiphyViewModel()
    {
        Gifs = new SocObservableCollection<GifItemSdo>();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Starts the search without awaiting it, so Initialize completes before any results arrive.
    /// </summary>
    private Task InitializeLogic()
    {
        SearchGifs(string.Empty);

        return Task.CompletedTask;
    }

    private async void SearchGifs(string term)
    {
        // Each call takes a new version number so that only the latest search can change the UI
        // state. If "ca" is sent as version 1 and "cat" as version 2, the reply for "ca" finds 1
        // != 2 when it returns and is dropped.
        int version = ++_searchVersion;
        HasLoadedGifs = false;
        ShouldDisplayNoMatchesLabel = false;
        GifSearchResponsePcl response = await ChatService.Instance.SearchForGifs(CancellationToken,
            new GifSearchRequestPcl
            {
                Term = term
            }
        );
        if (version != _searchVersion)
        {
            return;
        }
        // The loading flag turns on for any reply that is still current, even a failed one. On
        // failure the previous Gifs and the false no-matches flag stay as they were.
        HasLoadedGifs = true;

        if (response.IsSuccess())
        {
            Gifs.Clear();
            Gifs.AddRange(response.Results);
            if (!response.Results.Any())
            {
                ShouldDisplayNoMatchesLabel = true;
            }
            else
            {
                ShouldDisplayNoMatchesLabel = false;
            }
        }
    }

    private Task DoSetSelectedGif(GifItemSdo gifItem)
    {
        SelectedGif = gifItem;

        EltariaMvxMessenger.Instance.Publish(new GifSelectedMessage(this, SelectedGif));

        return Task.CompletedTask;
    }

    #endregion

    #region Classes

    public class Navigation
    {
    }

    #endregion
}
