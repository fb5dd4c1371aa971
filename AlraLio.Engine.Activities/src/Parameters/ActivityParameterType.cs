namespace AlraLio.Engine.Activities.Parameters
{
    /// <summary>
    /// Starts at 1, leaving 0 as no type.
    /// </summary>
    public enum ActivityParameterType
    {
        Numeric = 1,
        String = 2,
        Boolean = 3,
        Dictionary = 4,
        List = 5
    }
}
