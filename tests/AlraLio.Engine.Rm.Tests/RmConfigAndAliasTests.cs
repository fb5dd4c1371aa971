/*
 * Exercises the RM config, alias and plugin managers resolved from the engine's DI registrations.
 * The tests cover retrying a config reset only on IOException, and updating or appending
 * appSettings keys in a real config file. They also check that an alias written by Create reads
 * back as a SQL Server or Oracle connection. Finally, they check which WinForms plugin folder is
 * copied, chosen from the build number of an RM.Version.dll generated with Mono.Cecil. Every test
 * works in its own new temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Extensions.DependencyInjection;
using Mono.Cecil;
using Xunit;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rm.RMAlias;
using AlraLio.Engine.Rm.RMExe;

namespace AlraLio.Engine.Rm.Tests
{
    public class RmConfigAndAliasTests
    {
        /// <summary>
        /// Builds a fresh provider per call, so resolved services share no state between tests.
        /// </summary>
        private static T Get<T>() => new ServiceCollection().AddEngineRm().BuildServiceProvider().GetRequiredService<T>();

        /// <summary>
        /// A Guid in "N" format gives a unique folder name without hyphens.
        /// </summary>
        private static string TempDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        [Theory]
        [InlineData(typeof(IOException), 2, true)]
        [InlineData(typeof(XmlException), 1, false)]
        [InlineData(typeof(InvalidOperationException), 1, false)]
        public void TryResetConfigSettings_RetriesOnlyOnIOException(Type error, int expectedCalls, bool expectedSuccess)
        {
            var calls = 0;

            // The action fails only on its first call. Worked example: an IOException is retried,
            // the second call succeeds, and the result is calls 2 and success true. Other
            // exception types stop after one call with success false. The message carries "boom"
            // in every case.
            var (success, message) = Get<IRMHostConfigManager>().TryResetConfigSettings(() =>
            {
                // Creates the exception through its (string message) constructor.
                if (++calls == 1) throw (Exception)Activator.CreateInstance(error, "boom");
            }, "x.config", 3);

            Assert.Equal((expectedCalls, expectedSuccess, true), (calls, success, message.Contains("boom")));
        }

        [Fact]
        public void TryResetConfigSettings_RejectsNoTries()
        {
            // Zero tries is refused up front with an exception.
            Assert.Throws<InvalidOperationException>(() => Get<IRMHostConfigManager>().TryResetConfigSettings(() => { }, "x.config", 0));
        }

        [Theory]
        [InlineData("PORT", "Port=2")]
        [InlineData("Host", "Port=1;Host=2")]
        public void SetAppSettingsKeyValue_UpdatesTheKeyIgnoringCase_OrAddsIt(string key, string expected)
        {
            var path = Path.Combine(TempDir(), "RM.Host.exe.config");
            File.WriteAllText(path, "<configuration><appSettings><add key=\"Port\" value=\"1\" /></appSettings></configuration>");

            // Worked example: "PORT" matches the existing "Port" key ignoring case and updates its
            // value, keeping the stored key "Port=2". "Host" has no match, so it is appended after
            // it, giving "Port=1;Host=2".
            Get<IRMHostConfigManager>().SetAppSettingsKeyValue(key, "2", path);

            var settings = XElement.Load(path).Element("appSettings").Elements().Select(e => $"{e.Attribute("key").Value}={e.Attribute("value").Value}");
            Assert.Equal(expected, string.Join(";", settings));
        }

        [Theory]
        [InlineData(true, RdbProvider.SqlServer, "Data Source=srv;User Id=u;Password=p;Connect Timeout=15;Initial Catalog=CORPORE")]
        [InlineData(false, RdbProvider.Oracle, "Data Source=srv:1521/CORPORE;User Id=u;Password=p;Connect Timeout=15")]
        public void ParseToRdbInput_ReadsACreatedAlias_AsSqlServerOrOracle(bool sqlClient, RdbProvider provider, string connectionString)
        {
            var manager = Get<IAliasFileManager>();
            // The input type alone selects the provider. SQL Server keeps the database as Initial
            // Catalog. Oracle folds it into Data Source as "srv:1521/CORPORE" with no catalog.
            CreateAliasInput input = sqlClient ? new CreateSqlServerAliasInput() : new CreateOracleAliasInput();
            input.Alias = "Base"; input.FilePath = TempDir(); input.DbServer = "srv"; input.DbName = "CORPORE"; input.Username = "u"; input.Password = "p";
            manager.Create(input);

            // The alias was created as "Base" but is looked up as "base", so the lookup ignores
            // case.
            var rdb = manager.ParseToRdbInput(input.FilePath, "base");

            Assert.Equal((provider, connectionString), (rdb.Provider, rdb.ConnectionString));
        }

        [Theory]
        [InlineData(2410, "19.2.7")]
        [InlineData(2411, "24.1.6")]
        public void CopyWinFormsPlugins_PicksThePluginVersionByTheRmBuild(int build, string pluginVersion)
        {
            var rmPath = TempDir();
            var agentDir = TempDir();
            // Writes an empty assembly named RM.Version with version 12.1.build.0, which the
            // manager reads to pick the plugin folder.
            using (var rmVersion = AssemblyDefinition.CreateAssembly(new AssemblyNameDefinition("RM.Version", new Version(12, 1, build, 0)), "RM.Version", ModuleKind.Dll))
                rmVersion.Write(Path.Combine(rmPath, "RM.Version.dll"));
            foreach (var version in new[] { "19.2.7", "24.1.6" })
            {
                var plugins = Directory.CreateDirectory(Path.Combine(agentDir, $"WinformsPlugins\\{version}\\AlraLio"));
                File.WriteAllText(Path.Combine(plugins.FullName, version + ".dll"), "");
            }

            // Agent.exe itself is never created; only its folder, which holds the WinformsPlugins
            // tree, is used.
            Get<IRMExeWinFormsPluginsManager>().CopyWinFormsPluginsToRMDirectoryIfNecessary(rmPath, Path.Combine(agentDir, "Agent.exe"));

            // Worked example: build 2410 selects 19.2.7 and build 2411 selects 24.1.6. Exactly one
            // plugin file is copied into the RM folder's AlraLio subfolder.
            Assert.Equal(pluginVersion + ".dll", Path.GetFileName(Directory.GetFiles(Path.Combine(rmPath, "AlraLio")).Single()));
        }
    }
}
