/*
 * Bundles a file's bytes with its content type and file name. The constructor stores the given
 * array reference without copying it.
 */
namespace Eltaria.DataObject.FileExport
{
    public class FileContentSdo
    {
        public FileContentSdo()
        {
        }

        public FileContentSdo(byte[] streamArray, string contentType,  string fileName)
        {
            Data = streamArray;
            ContentType = contentType;
            FileName = fileName;
        }


        public byte[] Data { get; set; }
        public string ContentType { get; set; }
        public string FileName { get; set; }
    }
}
