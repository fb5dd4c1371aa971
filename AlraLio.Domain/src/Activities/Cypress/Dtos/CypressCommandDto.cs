/*
 * Carries the pieces of one external command: executable path, arguments, working directory and a
 * display form.
 */
namespace AlraLio.Domain.Activities.Cypress.Dtos
{
    public class CypressCommandDto
    {
        public string FilePath { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
        public string DisplayCommand { get; set; }
    }
}
