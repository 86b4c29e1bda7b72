/*
 * Holds one row of a wall-of-fame detail list: either a ranked user built from a WallOfFameUserSdo
 * or a separator row. Every property raises change notification through SetProperty, and the
 * constructors set the values once at creation.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.WallOfFame;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Common.Utilities;

namespace Eltaria.Mobile.Core.ViewModels.Badges;

public class WallOfFameDetailUserViewModel : BaseViewModel
{
    private Guid _id;
    private string _fullName;
    private int _position;
    private long _rowNumber;
    private bool _shouldDisplayRank;
    private string _rank;
    private string _totalNbWinText;
    private string _imageUrl;
    private bool _isSeparator;

    public Guid Id
    {
        set => SetProperty(ref _id, value);
        get => _id;
    }

    public string FullName
    {
        set => SetProperty(ref _fullName, value);
        get => _fullName;
    }

    public int Position
    {
        set => SetProperty(ref _position, value);
        get => _position;
    }

    public long RowNumber
    {
        set => SetProperty(ref _rowNumber, value);
        get => _rowNumber;
    }

    public bool ShouldDisplayRank
    {
        set => SetProperty(ref _shouldDisplayRank, value);
        get => _shouldDisplayRank;
    }

    public string Rank
    {
        set => SetProperty(ref _rank, value);
        get => _rank;
    }

    public string TotalNbWinText
    {
        set => SetProperty(ref _totalNbWinText, value);
        get => _totalNbWinText;
    }
    public string ImageUrl
    {
        set => SetProperty(ref _imageUrl, value);
        get => _imageUrl;
    }

    public bool IsSeparator
    {
        set => SetProperty(ref _isSeparator, value);
        get => _isSeparator;
    }
    
    #region CONSTRUCTORS

    /// <summary>
    /// Leaves every property at its default: an empty Guid, null strings, zero numbers and false
    /// flags.
    /// </summary>
    public WallOfFameDetailUserViewModel() { }

    public WallOfFameDetailUserViewModel(WallOfFameUserSdo user, bool displayRank)
    {
        Id = user.UsrId;
        FullName = user.FullName;
        Position = user.Position;
        // Rank is the position with a leading '#', so Position 3 gives "#3"; ShouldDisplayRank is
        // set separately from the constructor argument.
        Rank = "#" + user.Position;
        RowNumber = user.RowNumber;
        ShouldDisplayRank = displayRank;
        // The win text is HTML-decoded before being stored.
        TotalNbWinText = TextUtils.DecodeHtml(user.TotalNbWinText);
        // The image URL is derived from the user id at small size rather than taken from the user
        // record.
        ImageUrl = ImageCdnService.Instance.GetUserProfileImage(user.UsrId, MediaSize.Small);
    }
    
    /// <summary>
    /// Only IsSeparator is set here, and the user fields keep their defaults.
    /// </summary>
    public WallOfFameDetailUserViewModel(bool isSeparator)
    {
        IsSeparator = isSeparator;
    }
    
    #endregion
}
