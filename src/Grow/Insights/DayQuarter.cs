/*
 * Splits a day into four six-hour blocks, ordered from midnight.
 */
namespace Grow.Insights
{
    public enum DayQuarter
    {
        _12am_6am,
        _6am_12pm,
        _12pm_6pm,
        _6pm_12am
    }
}
