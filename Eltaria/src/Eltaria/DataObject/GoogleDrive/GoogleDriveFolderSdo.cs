namespace Eltaria.DataObject.GoogleDrive
{
    /// <summary>
    /// A Google Drive folder connected to the company.
    /// </summary>
    public class GoogleDriveFolderSdo
    {
    }
}
