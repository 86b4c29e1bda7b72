/*
 * Holds one chat user's id, names and image URL as bindable values behind the IUser interface, so
 * that views listing dialog users update when any of them changes.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

public class ChatDialogUserViewModel
    : MvxNotifyPropertyChanged, IUser
{
    private Guid _id;
    public Guid Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    /// <summary>
    /// Fullname is stored on its own and is not rebuilt from Firstname and Lastname, so callers
    /// must set it separately.
    /// </summary>
    private string _fullname;
    public string Fullname
    {
        get => _fullname;
        set => SetProperty(ref _fullname, value);
    }

    private string _firstname;
    public string Firstname
    {
        get => _firstname;
        set => SetProperty(ref _firstname, value);
    }

    private string _lastname;
    public string Lastname
    {
        get => _lastname;
        set => SetProperty(ref _lastname, value);
    }

    private string _imageUrl;
    public string ImageUrl
    {
        get => _imageUrl;
        set => SetProperty(ref _imageUrl, value);
    }
}
