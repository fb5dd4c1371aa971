// Stand-in for Infragistics.Shared's KeyedSubObjectBase (suite not served here): the base of the
// grid's sub-objects that are looked up by a string key, such as a column.
namespace Infragistics.Shared
{
    public abstract class KeyedSubObjectBase
    {
        public string Key { get; set; }
    }
}
