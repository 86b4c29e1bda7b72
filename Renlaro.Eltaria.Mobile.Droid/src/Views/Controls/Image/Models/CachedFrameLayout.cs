/*
 * Pairs a FrameLayout with an IsDirty flag, both plain settable properties.
 */
using Android.Widget;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image.Models
{
	public class CachedFrameLayout
	{
		public FrameLayout FrameLayout { get; set; }
		public Boolean IsDirty { get; set; }
	}
}
