using Android.Content;
using Android.Content.Res;
using Android.Util;
using Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Providers.Interfaces;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Providers
{
    /// <summary>
    /// Resource provider.
    /// </summary>
    internal class ResourceProvider : IResourceProvider
    {
        /// <summary>
        /// This is held from construction until Recycle, which must be called once and only once.
        /// </summary>
        private TypedArray _typeArray;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceProvider"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="attrs">Attributes.</param>
        /// <param name="defStyleAttr">Def style attribute.</param>
        public ResourceProvider(Context context, IAttributeSet attrs, int[] defStyleAttr)
        {
            // Only the attributes listed in the styleable array are read from the XML attributes.
            _typeArray = context.ObtainStyledAttributes(attrs, defStyleAttr);
        }

        /// <summary>
        /// Gets the resource identifier.
        /// </summary>
        /// <returns>The resource identifier.</returns>
        /// <param name="defStyleAttr">Def style attribute.</param>
        public int GetResourceId(int defStyleAttr)
        {
            // This returns 0 when the attribute is missing or not a resource reference.
            return _typeArray.GetResourceId(defStyleAttr, 0);
        }

        /// <summary>
        /// Recycle this instance.
        /// </summary>
        public void Recycle()
        {
            // After this call, GetResourceId must not be used.
            _typeArray.Recycle();
        }
    }
}
