/*
 * Lets the user edit a post's title block. The constructors inflate the layout through an
 * MvvmCross binding context, and Initialize themes the TextInputLayout. InitValues makes the block
 * model the binding DataContext and puts the block title in the input hint.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Google.Android.Material.TextField;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Edit
{
    public class EditTitleBlock : FrameLayout
    {
        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        [MvxSetToNullAfterBinding]
        public EltariaPostDetailTitleBlockSdo Block
        {
            // Null when the data context is not a title block, including when InitValues got
            // another block type.
            get => AndroidBindingContext.DataContext as EltariaPostDetailTitleBlockSdo;
            set => AndroidBindingContext.DataContext = value;
        }
        
        public EditTitleBlock(Context context) : base(context)
        {
            AndroidBindingContext =
                new MvxAndroidBindingContext(context, context as MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder, null);

            // Must run before Initialize, which looks up the inflated input layout.
            AndroidBindingContext.BindingInflate(Resource.Layout.block_title_edit, this);

            Initialize();
        }

        public EditTitleBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            AndroidBindingContext =
                new MvxAndroidBindingContext(context, context as MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder, null);

            AndroidBindingContext.BindingInflate(Resource.Layout.block_title_edit, this);

            Initialize();
        }

        void Initialize()
        {
            // A generated id keeps sibling block views from sharing an id.
            Id = GenerateViewId();
            var editText = FindViewById<TextInputLayout>(Resource.Id.edit_input);
           
            ThemeHelper.FormatTextInputAndLayoutEdit(editText);
        }

        /// <summary>
        /// A null block leaves the view unchanged.
        /// </summary>
        public void InitValues(PostDetailBlockViewModel block)
        {
            if (block != null)
            {
                Block = block.Block as EltariaPostDetailTitleBlockSdo;
                
                var input = FindViewById<TextInputLayout>(Resource.Id.edit_input);
                
                // The title is the hint on the TextInputLayout; it does not fill the input's text.
                input.Hint = block.BlockTitle;
            }
        }
    }
}
