/*
 * Contract for alias files: creating, deleting and checking aliases, and turning an alias's
 * database section into connection input.
 */
using System.Xml.Linq;
using AlraLio.Engine.Rdb;

namespace AlraLio.Engine.Rm
{
    public interface IAliasFileManager
    {
        IAliasResource Create(ICreateAliasInput input);
        void Delete(string filePath, string aliasName);
        bool Exists(string filePath, string aliasName);
        /// <summary>
        /// The first two overloads work on an already-loaded section and namespace, with or without
        /// a connection timeout; the third loads the alias by file path and name.
        /// </summary>
        IRdbConnectInput ParseToRdbInput(XElement dbConfigSection, XNamespace aliasNamespace, int connectionTimeout);
        IRdbConnectInput ParseToRdbInput(XElement dbConfigSection, XNamespace aliasNamespace);
        IRdbConnectInput ParseToRdbInput(string filePath, string aliasName);
    }
}
