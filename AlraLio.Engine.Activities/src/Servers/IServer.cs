namespace AlraLio.Engine.Activities.Servers
{
    /// <summary>
    /// Target server a run is prepared for.
    /// </summary>
    public interface IServer
    {
        string Name { get; }
    }
}
