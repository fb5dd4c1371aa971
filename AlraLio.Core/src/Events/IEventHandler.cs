/*
 * Handler invoked with an event's arguments.
 */
namespace AlraLio.Core.Events
{
    public interface IEventHandler<T>
    {
        void Execute(T args);
    }
}
