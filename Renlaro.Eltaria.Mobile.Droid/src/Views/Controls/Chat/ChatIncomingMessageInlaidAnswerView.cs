/*
 * Shows the message being answered inside an incoming chat message, as an Android
 * ConstraintLayout. It displays the author name, the text with mentions parsed, a GIF, image or
 * file icon, and a link preview. The constructor defers inflation until binding supplies a data
 * context. After that, Bind subscribes to the link preview's property changes and runs BindText,
 * BindImage and BindLinkPreview. The ViewModel setter applies a data context only while the view
 * is attached to a window; while detached it caches the value, and OnAttachedToWindow restores it.
 * Tapping the view or its preview opens the preview link either as an in-app post or in the web
 * browser.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Mention;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Newtonsoft.Json;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat
{
	/// <summary>
	/// Sets the Java class name Android uses for this type, which is the name a layout file must
	/// use to inflate it.
	/// </summary>
	[Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.chat.ChatIncomingMessageInlaidAnswerView")]
	public class ChatIncomingMessageInlaidAnswerView : ConstraintLayout, IMvxBindingContextOwner
	{
		/// <summary>
		/// Holds the view model received while detached, or the one in use when the view detached,
		/// so OnAttachedToWindow can reapply it.
		/// </summary>
		object _cachedDataContext;
		/// <summary>
		/// Set in OnAttachedToWindow and cleared at the end of OnDetachedFromWindow; the ViewModel
		/// setter uses it to choose between binding now and caching.
		/// </summary>
		bool _isAttachedToWindow;
		/// <summary>
		/// The link preview whose PropertyChanged currently routes to LinkPreviewChanged, kept so
		/// the handler can be moved to a new preview or dropped when the view model becomes null.
		/// </summary>
		System.ComponentModel.INotifyPropertyChanged _subscribedLinkPreview;

		public ChatIncomingMessageInlaidAnswerView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			// The binding context needs the context's layout inflater holder, so any other context
			// type stops construction with an exception.
			if (context is IMvxLayoutInflaterHolder == false)
			{
				throw new Exception($"The owning Context for a {nameof(ChatIncomingMessageInlaidAnswerView)} must implement {nameof(LayoutInflater)}");
			}

			// Created with no data context; the view model arrives later through the ViewModel
			// setter.
			AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context, null);
			// Runs once binding supplies a data context: the first time, Content is null, so the
			// layout is inflated, themed and set up by InitLayout, which ends by calling Bind; if
			// Content already exists, only Bind runs.
			this.DelayBind(() =>
			{
				ViewModel?.ToString();

				if (Content == null)
				{
					Content = AndroidBindingContext.BindingInflate(Resource.Layout.chat_incoming_message_inlaid, this);
					Content.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
					InitLayout();
				}
				else
				{
					Bind();
				}
			});
		}

		/// <summary>
		/// Constructor used by the Xamarin runtime when it wraps an existing Java object; it does
		/// no inflation or binding setup.
		/// </summary>
		protected ChatIncomingMessageInlaidAnswerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		protected IMvxAndroidBindingContext AndroidBindingContext { get; }

		protected View Content { get; set; }

		/// <summary>
		/// MvvmCross sets this property to null after bindings are cleared, which goes through the
		/// setter below.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public object ViewModel
		{
			get => AndroidBindingContext.DataContext;
			set
			{
				// While attached, the value goes straight into the binding context and the view is
				// rebound.
				if (_isAttachedToWindow)
				{
					AndroidBindingContext.DataContext = value;
					if (value == null)
					{
						// A null view model only detaches the link preview handler and skips Bind,
						// which would otherwise dereference the view model.
						PropertyChangedSubscription.Move(ref _subscribedLinkPreview, null, LinkPreviewChanged);
						return;
					}
					Bind();
				}
				else
				{
					// While detached, the value is only remembered, and any live data context is
					// cleared so no binding updates reach the detached view.
					_cachedDataContext = value;
					if (AndroidBindingContext.DataContext != null)
					{
						AndroidBindingContext.DataContext = null;
					}
				}
			}
		}

		public IMvxBindingContext BindingContext
		{
			get => AndroidBindingContext;
			// The binding context is fixed at construction, so assigning a new one throws.
			set => throw new NotImplementedException("BindingContext is readonly in the list item");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clears bindings and drops the cached view model so nothing keeps it alive after
				// disposal.
				this.ClearAllBindings();
				_cachedDataContext = null;
			}

			base.Dispose(disposing);
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			_isAttachedToWindow = true;

			// Restores the cached view model only if none was assigned in the meantime; assigning
			// it here binds, because _isAttachedToWindow is already true.
			if (_cachedDataContext != null && ViewModel == null)
			{
				ViewModel = _cachedDataContext;
			}
		}

		protected override void OnDetachedFromWindow()
		{
			// Caches the view model first, then sets it to null while _isAttachedToWindow is still
			// true, so the setter clears the data context and unsubscribes the preview handler
			// before the flag is cleared.
			_cachedDataContext = ViewModel;
			ViewModel = null;

			base.OnDetachedFromWindow();

			_isAttachedToWindow = false;
		}

		/// <summary>
		/// One-time theming and click wiring, run only right after inflation; per-message state is
		/// left to Bind.
		/// </summary>
		void InitLayout()
		{
			var layoutMessageReply = Content.FindViewById<ConstraintLayout>(Resource.Id.layoutMessageReply);
			layoutMessageReply.SetBackgroundColor(ThemeService.Instance.ChatReplyBackgroundColor.ToAndroidColor());

			var messageReplyByUsername = Content.FindViewById<TextView>(Resource.Id.messageReplyByUsername);
			messageReplyByUsername.FormatViewText(TypefaceStyle.Bold, 12f);
			messageReplyByUsername.SetTextColor(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());

			var ivMessageReplyImage = Content.FindViewById<ImageView>(Resource.Id.ivMessageReplyImage);
			ivMessageReplyImage.SetColorFilter(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());

			var messageReplyText = Content.FindViewById<TextView>(Resource.Id.messageReplyText);
			messageReplyText.FormatViewText(TypefaceStyle.Normal, 15f);
			messageReplyText.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());

			var incomingLinkPreviewView = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.incomingLinkPreviewView);
			incomingLinkPreviewView.SetIncomingAnswerColors();
			// Both a tap on the preview and a tap anywhere on this view go to LinkPreviewClicked;
			// wiring them here means they are added once per inflation.
			incomingLinkPreviewView.PreviewClicked += LinkPreviewClicked;
			Click += LinkPreviewClicked;

			Bind();
		}

		/// <summary>
		/// Async event handler that acts only when the original message has a non-empty preview
		/// whose link has non-whitespace text.
		/// </summary>
		async void LinkPreviewClicked(object sender, EventArgs e)
		{
			if (ViewModel is ChatDialogMessageViewModel viewModel && viewModel.OriginalMessage.LinkPreview != null && 
			    !viewModel.OriginalMessage.LinkPreview.IsEmpty && viewModel.OriginalMessage.LinkPreview.Link.IsNotNullOrWhiteSpace())
			{
				await OpenLink(viewModel.OriginalMessage.LinkPreview.Link);
			}
		}

		async Task OpenLink(string link)
		{
			try
			{
				// A case-insensitive "viewpost" anywhere in the link selects the in-app post path;
				// exceptions from either path are logged and not rethrown.
				if (link.ValueOrEmpty().ToLowerInvariant().Contains("viewpost"))
				{
					await OpenViewPost(link);
				}
				else
				{
					OpenExternalLink(link);
				}
			}
			catch (Exception e)
			{
				AppLogger.Instance.TrackException(e);
			}
		}

		void OpenExternalLink(string link)
		{
			// A link without "://" gets the http scheme prepended so Uri can parse it as absolute;
			// a link that still fails to parse throws, and OpenLink logs the exception.
			if (link.ValueOrEmpty().Contains("://") == false)
			{
				link = "http://" + link;
			}

			var uri = new Uri(link);
			var html = uri.AbsoluteUri;
			XService.Instance.WebBrowser.ShowWebPage(html);
		}

		async Task OpenViewPost(string link)
		{
			// Parses the link into post information; null means the link is not recognised, and
			// nothing opens.
			var viewPostInfo = await global::Eltaria.Mobile.Core.Services.ExternalActivation.ExternalActivationUtils.GetViewPostInfos(link);
			if (viewPostInfo == null)
			{
				return;
			}

			// Loads the post by its id without cancellation; a missing post ends the call
			// silently.
			var post = await global::Eltaria.Mobile.Core.Services.Posts.PostService.Instance.GetByIdAsync(viewPostInfo.PostId, System.Threading.CancellationToken.None);
			if (post == null)
			{
				return;
			}

			// Opens post detail with a post view model and bookmark view model for the loaded
			// post, tied to the app's channel tracker, with a busy callback that does nothing.
			await global::Eltaria.Mobile.Core.Services.Posts.PostDetailService.Instance.
				ShowDetail(
					global::Eltaria.Mobile.Core.ViewModels.PostDetailViewers.PostDetailNavigation.Create(new global::Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels.PostMoblockViewModel(post, EltariaApp.Instance.ChannelNavigationTracker, typeof(global::Eltaria.Mobile.Core.ViewModels.Home.HomeViewModel)), new global::Eltaria.Mobile.Core.ViewModels.Bookmarks.BookmarkViewModel(post),
						channelId: EltariaApp.Instance.ChannelNavigationTracker),
					new System.Action<bool>(isBusy => { }), false, System.Threading.CancellationToken.None);
		}

		void Bind()
		{
			// Requires ViewModel to be a ChatDialogMessageViewModel with OriginalMessage set,
			// since the following lines dereference both.
			var viewModel = ViewModel as ChatDialogMessageViewModel;
			// Moves the PropertyChanged handler onto the current message's preview, which may be a
			// different object than on the previous bind.
			PropertyChangedSubscription.Move(ref _subscribedLinkPreview, viewModel.OriginalMessage.LinkPreview, LinkPreviewChanged);

			// Hides the file row first; BindImage and BindText show it again only for messages
			// with a file, so a reused view does not keep a stale file row.
			Content.FindViewById<LinearLayout>(Resource.Id.layoutFileReply).Visibility = ViewStates.Gone;

			var messageReplyByUsername = Content.FindViewById<TextView>(Resource.Id.messageReplyByUsername);
			var ivMessageReplyImage = Content.FindViewById<ImageView>(Resource.Id.ivMessageReplyImage);
			// A message whose text equals the removed-message label hides the author name and
			// reply icon.
			if (viewModel.OriginalMessage.Text == ChatStrings.TxtChatMessageRemovedLabel)
			{
				ivMessageReplyImage.Visibility = ViewStates.Gone;
				messageReplyByUsername.Visibility = ViewStates.Gone;
			}
			else
			{
				ivMessageReplyImage.Visibility = ViewStates.Visible;
				messageReplyByUsername.Visibility = ViewStates.Visible;
			}

			// Text is bound before the preview, and each step sets its own constraints on the
			// layouts.
			BindText(viewModel);
			BindImage(viewModel);
			BindLinkPreview(viewModel);
		}

		/// <summary>
		/// Only one media branch is taken: a GIF wins over a file, and a file wins over a plain
		/// image.
		/// </summary>
		void BindImage(ChatDialogMessageViewModel viewModel)
		{
			var replyImage = Content.FindViewById<ImageView>(Resource.Id.ivReplyImage);

			// Gif
			if (viewModel.OriginalMessage.GifViewModel != null)
			{
				replyImage.Visibility = ViewStates.Visible;
				// Posted so the ImageView has been measured; the height comes from ImageHelper
				// using the measured width, the GIF's own width and height, and screen density.
				replyImage.Post(() =>
				{
					// Cancels any earlier Glide request on this ImageView so a reused view does
					// not show a previous image.
					GlideHelper.WithCurrentFragmentOrDefaultContext(replyImage.Context).Clear(replyImage);
					string url = viewModel.OriginalMessage.GifViewModel.GifUrl;
					if (url.IsNotNullOrWhiteSpace())
					{
						var height = ImageHelper.GetAspectRatioHeight(replyImage.MeasuredWidth, viewModel.OriginalMessage.GifViewModel.Width, viewModel.OriginalMessage.GifViewModel.Height,
							replyImage.Context.Resources.DisplayMetrics.Density);
						// The view's height and Glide's override size both use the computed
						// height, so the GIF is decoded at the size it is shown.
						replyImage.LayoutParameters.Height = height;
						GlideHelper.WithCurrentFragmentOrDefaultContext(replyImage.Context).Load(url).Override(replyImage.MeasuredWidth, height).Into(replyImage);
					}
				});
			}
			else
			{
				// File
				if (viewModel.OriginalMessage.ContainsFile && viewModel.OriginalMessage.FileInfos != null)
				{
					var layoutFileReply = Content.FindViewById<LinearLayout>(Resource.Id.layoutFileReply);
					layoutFileReply.Visibility = ViewStates.Visible;

					ImageView ivFileReplyImage = Content.FindViewById<ImageView>(Resource.Id.ivFileReplyImage);
					// Clears the previous icon request before loading the new one.
					Glide.With(ivFileReplyImage).Clear(ivFileReplyImage);

					// Exact, case-sensitive match on the extension with its leading dot; any other
					// value, such as ".PDF" or ".docx", takes the default generic file icon.
					switch (viewModel.OriginalMessage.FileInfos.Extension)
					{
						case ".txt":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_txt)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".doc":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_doc)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".file":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_file)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".html":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_html)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".jpg":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_jpg)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".pdf":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_pdf)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".png":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_png)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".ppt":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_ppt)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".xls":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_xls)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						case ".zip":
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_zip)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
						default:
							Glide.With(ivFileReplyImage)
								.Load(Resource.Drawable.chat_message_file_extension_file)
								.Apply(new RequestOptions().CenterCrop())
								.Into(ivFileReplyImage);
							break;
					}
				}
				else if (viewModel.OriginalMessage.Image == null)
				{
					// With no GIF, file or image, the image view is hidden.
					replyImage.Visibility = ViewStates.Gone;
				}
				else
				{
					replyImage.Visibility = ViewStates.Visible;
					// The image payload is either a decoded Bitmap, set directly, or a string,
					// loaded through Glide; any other type leaves the view as it is.
					var bitmap = viewModel.OriginalMessage.Image.Image as Bitmap;
					if (bitmap != null)
					{
						// A recycled bitmap can no longer be drawn, so it is skipped.
						if (!bitmap.IsRecycled)
							replyImage.SetImageBitmap(bitmap);
					}
					else
					{
						var image = viewModel.OriginalMessage.Image.Image as string;
						if (image != null)
						{
							// Clears first, so a blank string leaves the view empty rather than
							// showing an older image.
							GlideHelper.WithCurrentFragmentOrDefaultContext(replyImage.Context).Clear(replyImage);

							if (image.IsNotNullOrWhiteSpace())
							{
								GlideHelper.WithCurrentFragmentOrDefaultContext(replyImage.Context).Load(image).Apply(new RequestOptions().CenterCrop())
									.Into(replyImage);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Chooses among three text layouts: preview only, text with the link removed above the
		/// preview, or the full text above the preview.
		/// </summary>
		void BindText(ChatDialogMessageViewModel message)
		{
			var messageReplyText = Content.FindViewById<TextView>(Resource.Id.messageReplyText);
			var incomingLinkPreviewView = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.incomingLinkPreviewView);
			var layoutMessageReply = Content.FindViewById<ConstraintLayout>(Resource.Id.layoutMessageReply);
			// The parser component writes mention-parsed text into messageReplyText; it is
			// replaced with one for the file name row when needed.
			var textParserComponent = new AndroidMentionParserComponent(messageReplyText, new MentionParser());

			try
			{
				// Resets the size on every bind because the emoji-only case enlarges it to 40sp
				// and a reused view would keep that size.
				messageReplyText.SetTextSize(ComplexUnitType.Sp, 15f);

				// A link-only message with a loaded, non-empty preview pins the preview to the top
				// of the reply layout with no margin and hides the text.
				if (message.OriginalMessage.ContainsOnlyLink && message.OriginalMessage.LinkPreview != null &&
				    message.OriginalMessage.LinkPreview.HasLoadedPreview && !message.OriginalMessage.LinkPreview.IsEmpty)
				{
					var set = new ConstraintSet();
					set.Clone(layoutMessageReply);
					set.Connect(incomingLinkPreviewView.Id, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top, 0);
					set.ApplyTo(layoutMessageReply);

					messageReplyText.Text = string.Empty;
					messageReplyText.Visibility = ViewStates.Gone;
				}
				else
				{
					// When the link is first or last and its preview has loaded, the text is shown
					// without the link and the preview sits below it.
					if (message.OriginalMessage.ContainsLinkFirstPosition || message.OriginalMessage.ContainsLinkLastPosition)
					{
						if (message.OriginalMessage.LinkPreview != null &&
						    message.OriginalMessage.LinkPreview.HasLoadedPreview &&
						    !message.OriginalMessage.LinkPreview.IsEmpty)
						{
							//set constrain
							var set = new ConstraintSet();
							set.Clone(layoutMessageReply);
							// Converts 8dp to pixels; for example, density 2.0 gives 16 and
							// density 2.625 gives 21.
							var marginTop = (int)Math.Round(8f * base.Context.Resources.DisplayMetrics.Density);
							set.Connect(incomingLinkPreviewView.Id, ConstraintSet.Top, messageReplyText.Id, ConstraintSet.Bottom, marginTop);
							set.ApplyTo(layoutMessageReply);

							//text view text
							var text = message.OriginalMessage.Text;
							// Escaping makes characters such as '.' or '?' in the link match
							// literally; only the first occurrence is removed, so "Look at L" with
							// link L becomes "Look at" after trimming.
							var rg = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(message.OriginalMessage.LinkPreview.Link ?? ""));
							text = rg.Replace(text, string.Empty, 1).ValueOrEmpty().Trim();
							textParserComponent.SetValue(text);
							messageReplyText.Visibility = ViewStates.Visible;
							// Returning here skips the file row and emoji sizing of the default
							// path.
							return;
						}
					}

					// Default path: the preview is placed 8dp below the text, and the full text is
					// shown.
					var constraintSet = new ConstraintSet();
					constraintSet.Clone(layoutMessageReply);
					var marginTopConstraint = (int)Math.Round(8f * base.Context.Resources.DisplayMetrics.Density);
					constraintSet.Connect(incomingLinkPreviewView.Id, ConstraintSet.Top, messageReplyText.Id, ConstraintSet.Bottom, marginTopConstraint);
					constraintSet.ApplyTo(layoutMessageReply);

					textParserComponent.SetValue(message.OriginalMessage.Text);
					messageReplyText.Visibility = ViewStates.Visible;

					// The file name goes into its own row through a separate parser component;
					// this expects FileInfos to be set whenever ContainsFile is true.
					if (message.OriginalMessage.ContainsFile)
					{
						var layoutFileReply = Content.FindViewById<LinearLayout>(Resource.Id.layoutFileReply);
						layoutFileReply.Visibility = ViewStates.Visible;

						TextView txtFileReply = Content.FindViewById<TextView>(Resource.Id.txtFileReply);
						txtFileReply.FormatViewText(TypefaceStyle.Normal, 15f);
						txtFileReply.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());

						textParserComponent = new AndroidMentionParserComponent(txtFileReply, new MentionParser());
						textParserComponent.SetValue(message.OriginalMessage.FileInfos.Filename);
					}

					// Text that is a single emoji is enlarged to 40sp.
					if (message.OriginalMessage.Text.ContainsOneEmojiOnly())
					{
						messageReplyText.SetTextSize(ComplexUnitType.Sp, 40);
					}
				}
			}
			catch (Exception ex)
			{
				// Logs the exception with the text, the link flags and the preview serialized to
				// JSON, then falls back to showing the full text; this fallback applies the
				// preview-below-text constraint to the root layout instead of layoutMessageReply.
				AppLogger.Instance.TrackException(ex,
					new System.Collections.Generic.Dictionary<string, string>()
					{
						{ "ChatIncomingMessageAnswerView text", message.OriginalMessage.Text },
						{ "ChatIncomingMessageAnswerView ContainsLinkFirstPosition", message.OriginalMessage.ContainsLinkFirstPosition.ToString() },
						{ "ChatIncomingMessageAnswerView ContainsOnlyLink", message.OriginalMessage.ContainsOnlyLink.ToString() },
						{ "ChatIncomingMessageAnswerView LinkPreview", JsonConvert.SerializeObject(message.OriginalMessage.LinkPreview) },
					});
				var set = new ConstraintSet();
				set.Clone(this);
				var marginTop = (int)Math.Round(8f * base.Context.Resources.DisplayMetrics.Density);
				set.Connect(incomingLinkPreviewView.Id, ConstraintSet.Top, messageReplyText.Id, ConstraintSet.Bottom, marginTop);
				set.ApplyTo(this);

				textParserComponent.SetValue(message.OriginalMessage.Text);
				messageReplyText.Visibility = ViewStates.Visible;
			}
		}

		/// <summary>
		/// Rebinds the preview after resetting the widths of the reply container and reply layout
		/// to MATCH_CONSTRAINT_WRAP as the default, with WRAP_CONTENT as the width, on every bind.
		/// </summary>
		void BindLinkPreview(ChatDialogMessageViewModel message)
		{
			var incomingLinkPreviewView = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.incomingLinkPreviewView);
			var layoutMessageReply = Content.FindViewById<ConstraintLayout>(Resource.Id.layoutMessageReply);
			var flMessReplyContainer = Content.FindViewById<RoundedFrameLayout>(Resource.Id.flMessReplyContainer);
			ConstraintSet systemConstraintSetApply = new ConstraintSet();
			systemConstraintSetApply.Clone(this);
			systemConstraintSetApply.ConstrainDefaultWidth(flMessReplyContainer.Id, 1);
			systemConstraintSetApply.ConstrainDefaultWidth(layoutMessageReply.Id, 1);
			systemConstraintSetApply.ConstrainWidth(flMessReplyContainer.Id, -2);
			systemConstraintSetApply.ConstrainWidth(layoutMessageReply.Id, -2);
			systemConstraintSetApply.ApplyTo(this);

			// A null or empty preview hides the preview view and skips binding it.
			if (message.OriginalMessage.LinkPreview == null || message.OriginalMessage.LinkPreview.IsEmpty)
			{
				incomingLinkPreviewView.Visibility = ViewStates.Gone;
				return;
			}
			else
			{
				incomingLinkPreviewView.Visibility = ViewStates.Visible;
			}

			incomingLinkPreviewView.Bind(message.OriginalMessage, true);
		}

		/// <summary>
		/// Handles PropertyChanged from the subscribed preview; it ignores events when the view
		/// model is not a chat message or the preview is null or empty.
		/// </summary>
		void LinkPreviewChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			var viewModel = ViewModel as ChatDialogMessageViewModel;
			if (viewModel == null)
			{
				return;
			}
			var incomingLinkPreviewView = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.incomingLinkPreviewView);

			if (viewModel.OriginalMessage.LinkPreview == null || viewModel.OriginalMessage.LinkPreview.IsEmpty)
			{
				return;
			}

			if (e.PropertyName == nameof(viewModel.OriginalMessage.LinkPreview.IsLoadingPreview))
			{
				// Loading-state changes only toggle the preview's loading display.
				incomingLinkPreviewView.BindIsLoading(viewModel.OriginalMessage.LinkPreview.IsLoadingPreview);
			}

			// When the preview finishes loading, the preview is rebound first, then the text,
			// because BindText's layout choice depends on HasLoadedPreview.
			if (e.PropertyName == nameof(viewModel.OriginalMessage.LinkPreview.HasLoadedPreview) &&
			    viewModel.OriginalMessage.LinkPreview.HasLoadedPreview)
			{
				BindLinkPreview(viewModel);
				BindText(viewModel);
			}
		}

		/// <summary>
		/// Has no body, so calling it changes nothing.
		/// </summary>
		public void OnRecycled()
		{

		}
	}
}
