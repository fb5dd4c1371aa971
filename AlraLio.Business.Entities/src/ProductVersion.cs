/*
 * One version of a product, with developer and tester paths and a flag that turns on code coverage
 * collection.
 */
namespace AlraLio.Business.Entities
{
    public class ProductVersion
    {
        public int Id { get; set; }
        public string Version { get; set; }
        public string PathDeveloper { get; set; }
        public string PathTester { get; set; }
        public bool EnableCodeCoverageCollection { get; set; }
        /// <summary>
        /// Shows just the Version text, which is null when Version is unset.
        /// </summary>
        public override string ToString()
        {
            return Version;
        }
    }
}
