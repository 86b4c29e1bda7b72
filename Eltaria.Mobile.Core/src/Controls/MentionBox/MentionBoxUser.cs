/*
 * Holds a user who can be suggested and inserted as a mention. Equality and the hash code use only
 * Id, so two objects with the same Id count as one user, whatever their names.
 */
namespace Eltaria.Mobile.Core.Controls.MentionBox
{
	public class MentionBoxUser
	{
		public Guid Id { get; set; }

		public string UserImageProfileUrl { get; set; }

		public string UserFullname { get; set; }

		public string  MentionId { get; set; }

		protected bool Equals(MentionBoxUser other)
		{
			return Id.Equals(other.Id);
		}

		public override bool Equals(object obj)
		{
			if (obj is null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((MentionBoxUser)obj);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
}
