/*
 * Sort direction choices for the project's own query helpers.
 */
namespace Common.MyLinq
{
	public enum SortType
	{
		Ascending,
        Descending
    }
}
