#pragma warning disable 1591

namespace Renlaro.Eltaria.Mobile.Droid.Extension.Google {
	
	
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
		
		public Resource() {
		}
	}
}
#pragma warning restore 1591
