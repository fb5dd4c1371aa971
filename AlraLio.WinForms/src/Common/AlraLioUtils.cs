/*
 * Declares an empty public utility class with no members.
 */
namespace AlraLio.WinForms.Common
{
    public class AlraLioUtils
    {
    }
}
