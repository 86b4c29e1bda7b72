/*
 * Bindable wrapper for one kudos, filled once from a KudosLightSdo; KudosUserSelectionViewModel
 * reads KudosId from it to scope its user search.
 */
using System;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Kudos;

public class KudosViewModel : BaseViewModel
{
    private Guid _kudosId;
    private string _kudosName;
    private string _placeholder;
    private string _imageUrl;
    private int _maxBonuslyPointsForThisKudos;

    /// <summary>
    /// Copies the id, name, placeholder and BonuslyPoints as they are. The image URL is built from
    /// the media short code at the FullSizeLocked size. A null kudos would throw on the first read.
    /// </summary>
    public KudosViewModel(KudosLightSdo kudos)
    {
        KudosId = kudos.Id;
        KudosName = kudos.Name;
        ImageUrl = ImageCdnService.GetMediaUrlFromShortId(kudos.MediaShortCode, MediaSize.FullSizeLocked);
        Placeholder = kudos.Placeholder;
        MaxBonuslyPointsForThisKudos = kudos.BonuslyPoints;
    }
    public Guid KudosId
    {
        get => _kudosId;
        set => SetProperty(ref _kudosId, value);
    }
    public string KudosName
    {
        get => _kudosName;
        set => SetProperty(ref _kudosName, value);
    }

    public string Placeholder
    {
        get => _placeholder;
        set => SetProperty(ref _placeholder, value);
    }

    public string ImageUrl
    {
        get => _imageUrl;
        set => SetProperty(ref _imageUrl, value);
    }
    public int MaxBonuslyPointsForThisKudos
    {
        get => _maxBonuslyPointsForThisKudos;
        set => SetProperty(ref _maxBonuslyPointsForThisKudos, value);
    }
}
