/*
 * Not-found error for an alias missing from a given file, keeping both the path and the alias
 * name.
 */
namespace AlraLio.Engine.Rm.Exceptions
{
    public class AliasSectionNotFoundException : NotFoundException
    {
        public string FilePath { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Puts both values into a Portuguese message while also exposing them unchanged as
        /// properties.
        /// </summary>
        public AliasSectionNotFoundException(string filePath, string name)
            : base($"Alias de nome {name} não encontrado no arquivo {filePath}")
        {
            FilePath = filePath;
            Name = name;
        }
    }
}
