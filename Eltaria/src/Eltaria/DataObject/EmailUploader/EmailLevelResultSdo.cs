/*
 * Pairs one uploaded email address with the level read alongside it.
 */
namespace Eltaria.DataObject.EmailUploader
{
    public class EmailLevelResultSdo
    {
        public string Email { get; set; }
        public int Level { get; set; }
    }
}
