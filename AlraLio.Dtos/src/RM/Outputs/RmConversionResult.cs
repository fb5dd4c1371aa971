/*
 * Converted JSON text with a message and a flag for whether a limit was reached.
 */
namespace AlraLio.Dtos.RM.Outputs
{
    public class RmConversionResult
    {
        public string Json { get; set; }
        public string Message { get; set; }
        public bool WasLimitReached { get; set; }
    }
}
