/*
 * Says whether a left-click action clicks once or twice; values start at 1, so the default 0
 * matches no member.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public enum LeftClicksBehavior : byte
    {
        Single = 1,
        Double = 2,
    }
}
