/*
 * Holds the result of creating an alias: the name actually written and the resolved file path,
 * with setters limited to this assembly.
 */
using AlraLio.Engine.Resources.Contracts;

namespace AlraLio.Engine.Rm
{
    public class AliasResource : IAliasResource
    {
        public AliasResource(string name, string filePath) : this()
        {
            Name = name;
            FilePath = filePath;
        }

        internal AliasResource()
        {
        }

        public string Name { get; internal set; }
        public string FilePath { get; internal set; }
    }
}
