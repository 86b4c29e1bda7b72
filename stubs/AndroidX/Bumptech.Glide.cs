// Stands in for Glide (Bumptech.Glide.*), the image loader. Nothing is fetched or decoded here:
// Glide.With(..) gives a request manager, Load/AsBitmap/Apply/Error/... return their builder with
// the options kept, Into hands back its target (a view loaded with an address keeps it: SetImageURI),
// Clear does nothing, and a submitted request's Get returns null. It caches nothing, so clearing its
// memory and disk caches (Glide.Get(..).ClearMemory, ClearDiskCache) has nothing to empty.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;

namespace Bumptech.Glide
{
    using View = Android.Views.View;

    public sealed class Glide : Java.Lang.Object
    {
        public static RequestManager With(Context context) => new RequestManager(context);
        public static Glide Get(Context context) => new Glide();
        /// <summary>
        /// Does nothing on any thread, while Glide's ClearMemory must be called on the main thread.
        /// </summary>
        public void ClearMemory() { }
        /// <summary>
        /// Does nothing on any thread, while Glide's ClearDiskCache throws unless it is called on a
        /// background thread.
        /// </summary>
        public void ClearDiskCache() { }
        public static RequestManager With(Android.App.Activity activity) => new RequestManager(activity);
        public static RequestManager With(AndroidX.Fragment.App.FragmentActivity activity) => new RequestManager(activity);
        public static RequestManager With(AndroidX.Fragment.App.Fragment fragment) => new RequestManager(fragment.Context);
        public static RequestManager With(View view) => new RequestManager(view.Context);
    }

    public sealed class Priority : Java.Lang.Object
    {
        readonly string _name;
        Priority(string name) { _name = name; }
        public override string ToString() => _name;
        public static readonly Priority Immediate = new Priority("IMMEDIATE");
        public static readonly Priority High = new Priority("HIGH");
        public static readonly Priority Normal = new Priority("NORMAL");
    }

    public class RequestManager : Java.Lang.Object
    {
        internal RequestManager(Context context) { Context = context; }
        internal Context Context { get; }

        RequestBuilder Builder(string resourceType) => new RequestBuilder(this, resourceType);
        public virtual RequestBuilder AsBitmap() => Builder("Bitmap");
        public virtual RequestBuilder AsDrawable() => Builder("Drawable");
        public virtual RequestBuilder Load(string @string) => AsDrawable().Load(@string);
        public virtual RequestBuilder Load(int resourceId) => AsDrawable().Load(resourceId);
        public virtual RequestBuilder Load(Android.Net.Uri uri) => AsDrawable().Load(uri);
        public virtual RequestBuilder Load(Drawable drawable) => AsDrawable().Load(drawable);
        public virtual RequestBuilder Load(Bitmap bitmap) => AsDrawable().Load(bitmap);
        public virtual RequestBuilder Load(Java.Lang.Object model) => AsDrawable().Load(model);
        public virtual void Clear(View view) { }
        public virtual void Clear(ITarget target) { }
    }

    /// <summary>A request being built: it keeps its model, options and listeners.</summary>
    public class RequestBuilder : BaseRequestOptions
    {
        readonly List<IRequestListener> _listeners = new List<IRequestListener>();

        internal RequestBuilder(RequestManager manager, string resourceType) { Manager = manager; ResourceType = resourceType; }

        internal RequestManager Manager { get; }
        internal string ResourceType { get; }
        public object Model { get; private set; }
        public TransitionOptions TransitionOptions { get; private set; }

        RequestBuilder With(object model) { Model = model; return this; }
        public virtual RequestBuilder Load(string @string) => With(@string);
        public virtual RequestBuilder Load(int resourceId) => With(resourceId);
        public virtual RequestBuilder Load(Android.Net.Uri uri) => With(uri);
        public virtual RequestBuilder Load(Drawable drawable) => With(drawable);
        public virtual RequestBuilder Load(Bitmap bitmap) => With(bitmap);
        public virtual RequestBuilder Load(Java.Lang.Object model) => With(model);

        /// <summary>
        /// Replaces every option set so far with a copy of the given ones, including unset defaults
        /// such as a crop of null. Glide instead merges, so only the options set on the argument
        /// override the builder's. For example, CenterCrop followed by Apply of options holding
        /// only a placeholder loses the crop here.
        /// </summary>
        public virtual RequestBuilder Apply(BaseRequestOptions options) { CopyFrom(options); return this; }
        public virtual RequestBuilder Transition(TransitionOptions transitionOptions) { TransitionOptions = transitionOptions; return this; }
        public virtual RequestBuilder Listener(IRequestListener requestListener) { _listeners.Clear(); return AddListener(requestListener); }
        public virtual RequestBuilder AddListener(IRequestListener requestListener) { if (requestListener != null) _listeners.Add(requestListener); return this; }

        public virtual RequestBuilder CenterCrop() { Set(o => o.Crop = "CenterCrop"); return this; }
        public virtual RequestBuilder CircleCrop() { Set(o => o.Crop = "CircleCrop"); return this; }
        public virtual RequestBuilder CenterInside() { Set(o => o.Crop = "CenterInside"); return this; }
        public virtual RequestBuilder FitCenter() { Set(o => o.Crop = "FitCenter"); return this; }
        public virtual RequestBuilder Override(int width, int height) { Set(o => (o.Width, o.Height) = (width, height)); return this; }
        public virtual RequestBuilder Override(int size) => Override(size, size);
        public virtual RequestBuilder Error(int resourceId) { Set(o => o.ErrorId = resourceId); return this; }
        public virtual RequestBuilder Placeholder(int resourceId) { Set(o => o.PlaceholderId = resourceId); return this; }
        public virtual RequestBuilder Placeholder(Drawable drawable) { Set(o => o.PlaceholderDrawable = drawable); return this; }
        public virtual RequestBuilder SetPriority(Priority priority) { Set(o => o.Priority = priority); return this; }
        public virtual RequestBuilder SkipMemoryCache(bool skip) { Set(o => o.SkipMemoryCache = skip); return this; }
        public virtual RequestBuilder Transform(ITransformation transformation) { Set(o => o.Transformation = transformation); return this; }

        /// <summary>Nothing is loaded here: the view's target is handed back; the view keeps the address it shows.</summary>
        public virtual ViewTarget Into(ImageView view)
        {
            // Only a Uri model reaches the view. A string address, resource id, drawable or bitmap
            // leaves the image unchanged, and no request listener is ever told of success or
            // failure.
            if (Model is Android.Net.Uri uri)
                view?.SetImageURI(uri);
            return new ImageViewTarget(view);
        }
        /// <summary>
        /// Starts nothing: the target's Request stays as it was and none of its callbacks run,
        /// whereas Glide sets the request on the target and reports the load to it.
        /// </summary>
        public virtual ITarget Into(ITarget target) => target;
        public virtual IFutureTarget Submit() => new RequestFutureTarget();
        public virtual IFutureTarget Submit(int width, int height) => new RequestFutureTarget();
    }

    /// <summary>A request that never finishes loading here: Get gives null.</summary>
    sealed class RequestFutureTarget : Java.Lang.Object, IFutureTarget
    {
        public Java.Lang.Object Get() => null;
        public IRequest Request { get; set; }
    }

    public abstract class TransitionOptions : Java.Lang.Object
    {
        public int Duration { get; private protected set; }
    }
}

namespace Bumptech.Glide.Request
{
    using Android.Graphics.Drawables;

    /// <summary>The options of a request, kept as they are set.</summary>
    public abstract class BaseRequestOptions : Java.Lang.Object
    {
        internal sealed class Values
        {
            public string Crop;
            public int Width = -1, Height = -1, ErrorId, PlaceholderId;
            public Drawable PlaceholderDrawable;
            public Priority Priority = Priority.Normal;
            public bool SkipMemoryCache;
            public ITransformation Transformation;
            public Values Copy() => (Values)MemberwiseClone();
        }

        internal Values Options = new Values();
        private protected void Set(Action<Values> change) => change(Options);
        private protected void CopyFrom(BaseRequestOptions other) { if (other != null) Options = other.Options.Copy(); }

    }

    public class RequestOptions : BaseRequestOptions
    {
        public static RequestOptions CircleCropTransform() => new RequestOptions().CircleCrop();

        public virtual RequestOptions CenterCrop() { Set(o => o.Crop = "CenterCrop"); return this; }
        public virtual RequestOptions CircleCrop() { Set(o => o.Crop = "CircleCrop"); return this; }
        public virtual RequestOptions CenterInside() { Set(o => o.Crop = "CenterInside"); return this; }
        public virtual RequestOptions FitCenter() { Set(o => o.Crop = "FitCenter"); return this; }
        public virtual RequestOptions Override(int width, int height) { Set(o => (o.Width, o.Height) = (width, height)); return this; }
        public virtual RequestOptions Override(int size) => Override(size, size);
        public virtual RequestOptions Error(int resourceId) { Set(o => o.ErrorId = resourceId); return this; }
        public virtual RequestOptions Placeholder(int resourceId) { Set(o => o.PlaceholderId = resourceId); return this; }
        public virtual RequestOptions Placeholder(Drawable drawable) { Set(o => o.PlaceholderDrawable = drawable); return this; }
        public virtual RequestOptions SetPriority(Priority priority) { Set(o => o.Priority = priority); return this; }
        public virtual RequestOptions SkipMemoryCache(bool skip) { Set(o => o.SkipMemoryCache = skip); return this; }
        public virtual RequestOptions Transform(ITransformation transformation) { Set(o => o.Transformation = transformation); return this; }
    }

    public interface IRequest : IJavaObject
    {
        void Clear();
    }

    public interface IFutureTarget : ITarget
    {
        Java.Lang.Object Get();
    }

    public interface IRequestListener : IJavaObject
    {
        bool OnLoadFailed(GlideException e, Java.Lang.Object model, ITarget target, bool isFirstResource);
        bool OnResourceReady(Java.Lang.Object resource, Java.Lang.Object model, ITarget target, DataSource dataSource, bool isFirstResource);
    }
}

namespace Bumptech.Glide.Request.Target
{
    using View = Android.Views.View;
    using Bumptech.Glide.Request.Transition;

    public interface ITarget : IJavaObject
    {
        IRequest Request { get; set; }
    }

    /// <summary>A target of a view; the view keeps its picture.</summary>
    public abstract class ViewTarget : Java.Lang.Object, ITarget
    {
        protected ViewTarget(View view) { View = view; }
        public View View { get; }
        public IRequest Request { get; set; }
    }

    public class ImageViewTarget : ViewTarget
    {
        public ImageViewTarget(ImageView view) : base(view) { }
    }

    public abstract class CustomTarget : Java.Lang.Object, ITarget
    {
        protected CustomTarget() { }
        protected CustomTarget(int width, int height) { }
        protected CustomTarget(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public IRequest Request { get; set; }
        public virtual void OnLoadFailed(Drawable errorDrawable) { }
        public abstract void OnLoadCleared(Drawable placeholder);
        public abstract void OnResourceReady(Java.Lang.Object resource, ITransition transition);
    }

    public abstract class CustomViewTarget : Java.Lang.Object, ITarget
    {
        protected CustomViewTarget(Java.Lang.Object view) { View = view as View; }
        protected CustomViewTarget(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public View View { get; }
        public IRequest Request { get; set; }
        public abstract void OnLoadFailed(Drawable errorDrawable);
        public abstract void OnResourceReady(Java.Lang.Object resource, ITransition transition);
        protected abstract void OnResourceCleared(Drawable placeholder);
    }
}

namespace Bumptech.Glide.Request.Transition
{
    public interface ITransition : IJavaObject { }

    public class DrawableCrossFadeFactory : Java.Lang.Object
    {
        DrawableCrossFadeFactory(int duration) { Duration = duration; }
        public int Duration { get; }

        public class Builder : Java.Lang.Object
        {
            int _duration = 300;
            public Builder() { }
            public Builder(int durationMillis) { _duration = durationMillis; }
            /// <summary>
            /// The flag is dropped, and the factory keeps only the duration; Glide's factory uses
            /// it to decide whether the old image fades out.
            /// </summary>
            public Builder SetCrossFadeEnabled(bool isCrossFadeEnabled) => this;
            public DrawableCrossFadeFactory Build() => new DrawableCrossFadeFactory(_duration);
        }
    }
}

namespace Bumptech.Glide.Load
{
    public sealed class DataSource : Java.Lang.Object
    {
        readonly string _name;
        DataSource(string name) { _name = name; }
        public override string ToString() => _name;
        public static readonly DataSource Local = new DataSource("LOCAL");
        public static readonly DataSource Remote = new DataSource("REMOTE");
    }

    public interface IKey : IJavaObject
    {
        void UpdateDiskCacheKey(Java.Security.MessageDigest messageDigest);
    }

    public interface ITransformation : IKey { }
}

namespace Bumptech.Glide.Load.Engine
{
    public class GlideException : Java.Lang.Exception
    {
        public GlideException(string message) : base(message) { }
    }
}

namespace Bumptech.Glide.Load.Engine.BitmapRecycle
{
    public interface IBitmapPool : IJavaObject
    {
        Bitmap Get(int width, int height, Bitmap.Config config);
        void Put(Bitmap bitmap);
    }
}

namespace Bumptech.Glide.Load.Resource.Bitmap
{
    using Bitmap = Android.Graphics.Bitmap;
    using Bumptech.Glide.Load.Engine.BitmapRecycle;

    public abstract class BitmapTransformation : Java.Lang.Object, ITransformation
    {
        protected BitmapTransformation() { }
        protected BitmapTransformation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected abstract Bitmap Transform(IBitmapPool pool, Bitmap toTransform, int outWidth, int outHeight);
        public abstract void UpdateDiskCacheKey(Java.Security.MessageDigest messageDigest);
    }

    /// <summary>Fits the bitmap inside the size; with no pixels to scale here, the bitmap is handed back.</summary>
    public class FitCenter : BitmapTransformation
    {
        public FitCenter() { }
        protected FitCenter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected override Bitmap Transform(IBitmapPool pool, Bitmap toTransform, int outWidth, int outHeight) => toTransform;
        public override void UpdateDiskCacheKey(Java.Security.MessageDigest messageDigest) => messageDigest.Update(System.Text.Encoding.UTF8.GetBytes("com.bumptech.glide.load.resource.bitmap.FitCenter"));
    }

    public sealed class BitmapTransitionOptions : global::Bumptech.Glide.TransitionOptions
    {
        public static BitmapTransitionOptions WithCrossFade(int duration) => new BitmapTransitionOptions { Duration = duration };
        public static BitmapTransitionOptions WithCrossFade() => WithCrossFade(300);
    }
}

namespace Bumptech.Glide.Load.Resource.Drawable
{
    using Bumptech.Glide.Request.Transition;

    public sealed class DrawableTransitionOptions : global::Bumptech.Glide.TransitionOptions
    {
        public static DrawableTransitionOptions WithCrossFade(int duration) => new DrawableTransitionOptions { Duration = duration };
        public static DrawableTransitionOptions WithCrossFade(DrawableCrossFadeFactory factory) => new DrawableTransitionOptions { Duration = factory.Duration };
        public static DrawableTransitionOptions WithCrossFade() => WithCrossFade(300);
    }
}

namespace Bumptech.Glide.Load.Resource.Gif
{
    using Bitmap = Android.Graphics.Bitmap;

    public class GifDrawable : Android.Graphics.Drawables.Drawable
    {
        public GifDrawable(Bitmap firstFrame) { FirstFrame = firstFrame; }
        public Bitmap FirstFrame { get; }
        /// <summary>
        /// Draws nothing, so only FirstFrame holds an image; Glide's GifDrawable draws and animates
        /// the decoded frames.
        /// </summary>
        public override void Draw(Canvas canvas) { }
        public override void SetAlpha(int alpha) { }
        public override void SetColorFilter(ColorFilter colorFilter) { }
        public override int Opacity => (int)Format.Transparent;
    }
}
