/*
 * Adapts a sequence of reaction view models to a RecyclerView, inflating one reaction_item row per
 * entry. Every holder receives this adapter as its click listener, so a click on any row raises
 * ItemClicked with empty event args, carrying no information about which reaction was clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Adapters;

public class ReactionsRecyclerViewAdapter : RecyclerView.Adapter, View.IOnClickListener
{
    private IEnumerable<ReactionViewModel> _reactions;
    private ViewStyle _viewStyle;
    
    /// <summary>
    /// Count() walks the whole sequence each time it is asked, unless the sequence is a collection.
    /// </summary>
    public override int ItemCount => _reactions.Safe().Count();

    public event EventHandler ItemClicked;

    public ReactionsRecyclerViewAdapter(IEnumerable<ReactionViewModel> reactions, ViewStyle viewStyle)
    {
        _reactions = reactions;
        _viewStyle = viewStyle;
    }

    //created for us
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var itemView = LayoutInflater.From(parent.Context)
            .Inflate(Resource.Layout.reaction_item, parent, false);

        // Passing this adapter as the listener routes holder clicks to OnClick.
        return new ReactionViewHolder(itemView, _viewStyle, this);
    }

    //called for us
    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        if (holder is not ReactionViewHolder reactionViewHolder) return;

        // ElementAt looks up the item by position on each bind; the variable holds a reaction
        // despite its name.
        var postComment = _reactions.ElementAt(position);

        reactionViewHolder.Bind(postComment);
    }

    public void OnClick(View v)
    {
        ItemClicked?.Invoke(this, new());
    }
}
