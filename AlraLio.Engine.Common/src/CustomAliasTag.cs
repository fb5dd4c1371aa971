/*
 * A key/value pair passed in a list to IAliasManagerEngine.CreateAliasName as extra alias tags.
 */
namespace AlraLio.Engine.Common
{
    public class CustomAliasTag
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
