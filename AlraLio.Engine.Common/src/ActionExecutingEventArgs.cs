/*
 * Holds the name of an action about to run, set once through the constructor and read through
 * Action; unlike the other event data here, it does not derive from EventArgs.
 */
namespace AlraLio.Engine.Common
{
    public class ActionExecutingEventArgs
    {
        private readonly string _action;

        public ActionExecutingEventArgs(string action)
        {
            _action = action;
        }

        public string Action
        {
            get
            {
                return _action;
            }
        }
    }
}
