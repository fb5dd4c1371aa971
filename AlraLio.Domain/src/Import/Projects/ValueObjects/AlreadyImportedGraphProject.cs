/*
 * Small value object that pairs a project id with its name; its setters are internal, so code
 * outside the assembly creates it through New.
 */
namespace AlraLio.Domain.Import.Projects.ValueObjects
{
    public class AlreadyImportedGraphProject
    {
        public long Id { get; internal set; }
        public string Name { get; internal set; }

        public static AlreadyImportedGraphProject New(long id, string name)
        {
            return new AlreadyImportedGraphProject { Id = id, Name = name };
        }
    }
}
