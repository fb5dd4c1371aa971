/*
 * Product and product version records. ProductVersionDto supplies the Version, PathDeveloper and
 * PathTester values that CommonExtensions.ReplaceVariables puts into text, and a flag that turns
 * code coverage collection on or off.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class ProductDto
    {
        #region Public Properties

        public int Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string TfsPath { get; set; }

        #endregion Public Properties
    }

    public class ProductVersionDto
    {
        #region Public Properties

        public int Id { get; set; }
        public string Version { get; set; }
        public string PathDeveloper { get; set; }
        public string PathTester { get; set; }
        public bool EnableCodeCoverageCollection { get; set; }

        #endregion Public Properties
    }
}
