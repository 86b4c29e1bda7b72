/*
 * A base type holding one integer Total, which the advocacy and network subclasses reuse or hide.
 */
namespace Eltaria.DataObject.StatsV2.Result
{
	public class AverageStatsSdo
	{
		public int Total { get; set; }
	}
}
