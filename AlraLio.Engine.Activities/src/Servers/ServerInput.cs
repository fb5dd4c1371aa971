using System;
using Newtonsoft.Json;

namespace AlraLio.Engine.Activities.Servers
{
    public class ServerInput : IServer
    {
        private string _name;

        public ServerInput()
        {
        }

        public ServerInput(string name) : this()
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                // Blank or whitespace-only names throw, though the property setter itself accepts
                // any value.
                throw new ArgumentNullException(nameof(name));
            }

            Name = name;
        }

        public string Name
        {
            get => _name;
            // Names are kept lower-cased, so they compare without regard to case; null stays null.
            set => _name = value?.ToLowerInvariant();
        }
    }
}
