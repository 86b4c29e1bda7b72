/*
 * Holds an ImageView together with an IsDirty flag, both plain settable properties.
 */
using Android.Widget;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image.Models
{
	public class CachedImageView
	{
		public ImageView ImageView { get; set; }

		public Boolean IsDirty { get; set; }
	}
}
