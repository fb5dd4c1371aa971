namespace AlraLio.Engine.Activities.Parameters
{
    /// <summary>
    /// Definition of a parameter; values travel as ParameterValue.
    /// </summary>
    public interface IActivityParameter
    {
        bool Required { get; }
        string Name { get; }
        string Label { get; }
        ActivityParameterType Type { get; }
        object DefaultValue { get; }
    }
}
