/*
 * Settable holder for image gallery options: source view model type, multiple selection, taking a
 * picture, video and maximum video size.
 */
using System;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ImageGallery
{
    public class CurrentImageGalleryClientParameters
    {
        public Type ViewModelSourceType { get; set; }
        public bool AllowMultiple { get; set; }
        public bool AllowTakingPicture { get; set; }
        
	    public bool AllowVideo { get; set; }
	    
	    public long MaxVideoSize { get; set; }
    }
}
