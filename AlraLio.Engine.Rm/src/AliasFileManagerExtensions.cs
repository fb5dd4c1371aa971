/*
 * Lets callers delete an alias directly from the AliasResource that Create returned, using its
 * resolved path and final, possibly suffixed, name.
 */
namespace AlraLio.Engine.Rm
{
    public static class AliasFileManagerExtensions
    {
        public static void Delete(this IAliasFileManager manager, IAliasResource aliasResource)
        {
            manager.Delete(aliasResource.FilePath, aliasResource.Name);
        }
    }
}
