using System.Xml.Linq;
using AlraLio.Engine.Rdb;

namespace AlraLio.Engine.Rm
{
    /// <summary>
    /// Manages the creation of RM aliases
    /// </summary>
    public interface IAliasFileManager
    {
        /// <summary>
        /// Creates a new alias in the alias file
        /// </summary>
        /// <param name="aliasInput">Alias data to be inputed in the file </param>
        /// <returns>The alias name</returns>
        IAliasResource Create(ICreateAliasInput aliasInput);

        /// <summary>
        /// Deletes a given alias from alias.dat
        /// </summary>
        /// <param name="filePath">Path to the file location</param>
        /// <param name="aliasName">Alias name in the file</param>
        void Delete(string filePath, string aliasName);

        /// <summary>
        /// Validates if an alias exists
        /// </summary>
        /// <param name="filePath">Path to the file location</param>
        /// <param name="aliasName">Alias name in the file</param>
        bool Exists(string filePath, string aliasName);

        /// <summary>
        /// Convert an Rm DbConfig XElement in a AlraLio.Engine.Rdb.IRdbConnectInput
        /// </summary>
        /// <param name="filePath">Path to the file location</param>
        /// <param name="aliasName">Alias name in the file</param>
        /// <returns>IRdbConnectInput</returns>
        IRdbConnectInput ParseToRdbInput(string filePath, string aliasName);

        /// <summary>
        /// Convert an Rm DbConfig XElement in a AlraLio.Engine.Rdb.IRdbConnectInput
        /// </summary>
        /// <param name="dbConfigSection">Alias Xml section</param>
        /// <param name="aliasNamespace">XElement namespace</param>
        /// <returns>IRdbConnectInput</returns>
        IRdbConnectInput ParseToRdbInput(XElement dbConfigSection, XNamespace aliasNamespace);

        /// <summary>
        /// Convert an Rm DbConfig XElement in a AlraLio.Engine.Rdb.IRdbConnectInput
        /// </summary>
        /// <param name="dbConfigSection">Alias Xml section</param>
        /// <param name="aliasNamespace">XElement namespace</param>
        /// <param name="connectionTimeout">Connection timeout</param>
        /// <returns>IRdbConnectInput</returns>
        IRdbConnectInput ParseToRdbInput(XElement dbConfigSection, XNamespace aliasNamespace, int connectionTimeout);
    }
}
