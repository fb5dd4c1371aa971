/*
 * Holds a process's output text, error text and exit code.
 */
namespace AlraLio.Common.Contracts.Dtos.WebAutomation
{
    public class ProcessExecutionOutputDto
    {
        public string OutputMessage { get; set; }
        public string ErrorMessage { get; set; }
        public int ExitCode { get; set; }
        /// <summary>
        /// True for any non-zero code, for example ExitCode 1 or -1; a new instance has ExitCode 0
        /// and reports no error.
        /// </summary>
        public bool HasAnyError => ExitCode != SUCCESSFULLY_PROCESS_EXIT_CODE;

        public const int SUCCESSFULLY_PROCESS_EXIT_CODE = 0;
    }
}
