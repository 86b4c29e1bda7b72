/*
 * Mirrors an ObservableCollection of upload images into a RecyclerView by translating each
 * CollectionChanged event into the matching item-range notification, so rows update without a full
 * rebind. Each row uses the same layout, and its holder receives the click and remove handlers at
 * the moment it is created. The adapter stays subscribed to the collection until OnDestroyView is
 * called, so the owner must call it when the view goes away.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.Extensions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Adapters;

public class SelectedMediaCommentRecyclerViewAdapter : RecyclerView.Adapter
{
    private ObservableCollection<UploadImageViewModel> _images;
    public EventHandler<UploadImageViewModel> ClickOnImageView;
    public EventHandler<UploadImageViewModel> RemoveImageView;


    public SelectedMediaCommentRecyclerViewAdapter(ObservableCollection<UploadImageViewModel> images)
    {
        if (_images is not null)
        {
            _images.CollectionChanged -= CollectionChanged;
        }

        _images = images;
        // The collection's event keeps a reference to this adapter until OnDestroyView removes the
        // handler.
        _images.CollectionChanged += CollectionChanged;
    }

    public override int ItemCount => _images.Safe().Count;

    //created for us
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // viewType is the layout resource id returned by GetItemViewType, so it can be inflated
        // directly.
        var itemView = LayoutInflater.From(parent.Context)
            .Inflate(viewType, parent, false);

        // Delegates are copied when the holder is created, so the handlers must be assigned before
        // the first rows are built.
        var holder = new SelectedMediaCommentViewHolder(itemView, ClickOnImageView, RemoveImageView);

        return holder;
    }

    //called for us
    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        var item = _images.ElementAt(position);
        // Binding is skipped when the item or its Image is null.
        if (item is not {Image: { }})
            return;

        var mediaHolder = holder as SelectedMediaCommentViewHolder;
        mediaHolder?.Bind(item);
    }

    // Return the view type of the item at position for the purposes of view recycling.
    public override int GetItemViewType(int position)
    {
        return Resource.Layout.row_image_upload_item;
    }

    public override void OnViewRecycled(Java.Lang.Object holder)
    {
        base.OnViewRecycled(holder);
        // Only holders that implement IOnViewHolderRecycled are told about recycling.
        if (holder is IOnViewHolderRecycled recycled)
        {
            recycled.OnRecycled();
        }
    }

    /// <summary>
    /// Finds the first image that matches the predicate and returns its index, or -1 and false when
    /// nothing matches.
    /// </summary>
    public bool TryGetItemPosition(Func<object, bool> predicate, out int position)
    {
        var findItem = _images
            .Safe()
            .FirstOrDefault(predicate);

        if (findItem is not null)
        {
            position = _images.GetPosition(findItem);
            return true;
        }

        position = -1;
        return false;
    }

    public void OnDestroyView()
    {
        _images.CollectionChanged -= CollectionChanged;
    }

    private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        try
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        // Adding two images at index 3 gives NotifyItemRangeInserted(3, 2).
                        NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    {
                        //This will fix the problem when drag the entries inside the ListView
                        for (var i = 0; i < e.NewItems.Count; i++)
                        {
                            // Each moved item i goes from old+i to new+i; Move(1, 4) on the
                            // collection gives NotifyItemMoved(1, 4).
                            NotifyItemMoved(e.OldStartingIndex + i, e.NewStartingIndex + i);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    {
                        NotifyItemRangeChanged(e.NewStartingIndex, e.NewItems.Count);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    {
                        // RemoveAt(2) reports OldStartingIndex 2 with one old item, giving
                        // NotifyItemRangeRemoved(2, 1).
                        NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    {
                        // Reset, which Clear raises, carries no indices, so the whole list is
                        // redrawn.
                        NotifyDataSetChanged();
                    }
                    break;
            }
        }
        catch (Exception exception)
        {
            // Exceptions are logged and not rethrown, so a failed notification does not escape the
            // collection's event.
            AppLogger.Instance.TrackException(exception);
        }
    }
}
