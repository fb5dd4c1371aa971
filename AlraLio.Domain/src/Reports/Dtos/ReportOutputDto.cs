/*
 * Holds the result of one report run: either the path of the generated file or an error message.
 */
namespace AlraLio.Domain.Reports.Dtos
{
    public class ReportOutputDto
    {
        public string FilePath { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Success depends only on ErrorMessage being null, empty or whitespace, so FilePath is
        /// never checked.
        /// </summary>
        public bool WasSucceed => string.IsNullOrWhiteSpace(ErrorMessage);
    }
}
