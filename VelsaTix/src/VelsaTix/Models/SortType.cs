/*
 * The three orders a list can be sorted in.
 */
namespace VelsaTix.Models
{
    public enum SortType
    {
        Date,
        Location,
        CurrentLocation
    }
}
