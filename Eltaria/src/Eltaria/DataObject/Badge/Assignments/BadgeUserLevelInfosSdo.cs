/*
 * Holds a user's badge level, the highest level (defaulting to 1) and the next level's picture.
 */
namespace Eltaria.DataObject.Badge.Assignments
{
	public class BadgeUserLevelInfosSdo
	{
		public int LevelMax { get; set; } = 1;

		public int Level { get; set; }
		public string NextLevelPicture { get; set; }
    }
}
