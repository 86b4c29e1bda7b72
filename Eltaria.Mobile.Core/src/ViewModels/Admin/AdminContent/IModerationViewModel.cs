/*
 * Contracts for moderating user-generated posts: the admin view model refuses with a string or
 * validates, exposes the post's channel and category ids, and holds edited publication infos,
 * while the parent exposes the post.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    public interface IUgcAdminViewModel
    {
        IMvxAsyncCommand<string> RefuseCommand { get; }

        IMvxAsyncCommand<Dictionary<string, IEnumerable<Guid>>> ValidateCommand { get; }

        #region UI properties

        IEnumerable<Guid> PostChannelIds { get; }

        IEnumerable<Guid> PostCategoryIds { get; }

        PostPublicationInfosSdo UpdatedPublicationInfos { get; set; }

        #endregion UI properties
    }

    public interface IUgcAdminPostParentViewModel
    {
        EltariaPostSdo Post { get; }
    }
}
