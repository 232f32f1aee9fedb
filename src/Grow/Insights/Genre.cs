/*
 * Eighteen game genres in alphabetical order, numbered implicitly from zero, so inserting or
 * reordering members changes their integer values.
 */
namespace Grow.Insights
{
    public enum Genre
    {
        Action,
        Adventure,
        Arcade,
        Board,
        Card,
        Casino,
        Casual,
        Educational,
        Family,
        Music,
        Puzzle,
        Racing,
        Role_Playing,
        Simulation,
        Sports,
        Strategy,
        Trivia,
        Word
    }
}
