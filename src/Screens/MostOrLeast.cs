/*
 * A two-way choice between the most and the least.
 */
namespace NewBaron.Screens
{
    public enum MostOrLeast
    {
        Most, Least
    }
}
