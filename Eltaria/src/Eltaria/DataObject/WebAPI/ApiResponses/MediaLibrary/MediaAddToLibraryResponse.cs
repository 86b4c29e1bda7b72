/*
 * Plain result of adding media to the library: a count and the added MediaLibraryMediaSdo items.
 * Nothing here keeps AddedMediaCount equal to Medias.Count.
 */
using System.Collections.Generic;
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaAddToLibraryResponse
{
	public int AddedMediaCount { get; set; }
    public List<MediaLibraryMediaSdo> Medias { get; set; }
}
