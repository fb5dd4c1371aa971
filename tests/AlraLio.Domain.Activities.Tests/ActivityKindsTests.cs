/*
 * Runs each activity kind through DomainHost.Check with one valid and one invalid setup. A null
 * error expects the activity to be created, logged, edited and deleted, while a message expects
 * Build to fail with a validation error containing it. Kinds that reference other data, such as
 * credentials or activities, create and save it first in the same DomainHost, and each test case
 * gets a fresh host and database.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.CSharpCode.Builder;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.Activities.Cypress.Builders;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Enums;
using AlraLio.Domain.Activities.Grouping.Builders;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Http.Builders;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.IO.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Project.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Rdb.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Soap.Builders;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.WinForms.Builders;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Dtos.Credentials.DatabaseCredentials;
using Xunit;

namespace AlraLio.Domain.Activities.Tests
{
    /// <summary>Each kind: a valid activity is built, saved and logged; an invalid one fails with its validation's message.</summary>
    public class ActivityKindsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test case and calls Dispose after it, so each case
        /// has its own scope and SQLite file.
        /// </summary>
        private readonly DomainHost _domain = new DomainHost();

        public void Dispose() => _domain.Dispose();

        /// <summary>
        /// A saved file compare activity that the graph project and grouping cases point at by Id.
        /// </summary>
        private FileCompareActivity SomeActivity() =>
            _domain.Create<FileCompareActivity, FileCompareActivityBuilder>(b => b.WithLeftFilePath("/a.txt").WithRightFilePath("/b.txt"));

        /// <summary>
        /// A blank URL is rejected, so the invalid row uses a single space rather than null.
        /// </summary>
        [Theory]
        [InlineData("http://app/api", null)]
        [InlineData(" ", "A URL da requisição HTTP não pode ser vazia ou nula")]
        public void HttpRequests(string url, string error) =>
            _domain.Check<HttpRequestsActivity, HttpRequestsActivityBuilder>(b => b.AddRequest(r => r.Url = url), error);

        [Theory]
        [InlineData("<soap:Envelope/>", null)]
        [InlineData("", "O envelope soap não pode ser vazio ou nulo")]
        public void SoapRequests(string envelope, string error) =>
            _domain.Check<SoapRequestsActivity, SoapRequestsActivityBuilder>(
                b => b.AddRequest(r => r.WithEndpoint("http://app/ws").WithPlainSoapMessage(m => m.Envelope = envelope)), error);

        [Theory]
        [InlineData("Script", true, null)]
        [InlineData("Script", false, "é obrigatório selecionar qual a credencial")]
        [InlineData("Compare", true, null)]
        [InlineData("Compare", false, "A query deve ser informada")]
        [InlineData("Restore", true, null)]
        [InlineData("Restore", false, "O caminho de backup deve ser válido")]
        public void Rdb(string kind, bool valid, string error)
        {
            // The credential is created and saved before any RDB activity, so its Id exists to be
            // referenced; it is granted to AllUserGroup, like the activities that Create makes.
            var credential = _domain.Get<IManager<DatabaseCredential, DatabaseCredentialBuilder>>().Create(b =>
            {
                b.WithDisplayName("db");
                b.AddOwnerUserGroupPermissions(AllUserGroup.Id);
                b.WithSqlServerCredential(new SqlServerProviderCredentialDto { Server = "srv", DatabaseName = "db", Username = "sa", Password = "pw" });
            });
            _domain.Save();

            // Each kind breaks one rule in its invalid case. Script loses its credential Id,
            // Compare loses its query, and Restore gets a blank backup path, while the other
            // fields stay valid.
            if (kind == "Script")
                _domain.Check<RdbScriptActivity, RdbScriptActivityBuilder>(
                    b => b.SetScript("update t set x = 1").WithDatabaseCredentialId(valid ? credential.Id : null), error);
            else if (kind == "Compare")
                _domain.Check<RdbCompareActivity, RdbCompareActivityBuilder>(
                    b => b.WithQuery(valid ? "select * from t" : null).WithMockValue("[]").WithDatabaseCredentialId(credential.Id), error);
            else
                _domain.Check<RdbRestoreActivity, RdbRestoreActivityBuilder>(
                    b => b.WithBackupFilePath(valid ? "/backups/db.bak" : " ").WithDatabaseCredentialId(credential.Id), error);
        }

        /// <summary>
        /// An empty right-hand path is the only difference between each kind's valid case and its
        /// invalid case.
        /// </summary>
        [Theory]
        [InlineData("File", "/b.txt", null)]
        [InlineData("File", "", "O caminho do arquivo da direita deve ser informado")]
        [InlineData("Directory", "/b", null)]
        [InlineData("Directory", "", "O caminho do diretório da direita deve ser informado")]
        public void IOCompare(string kind, string right, string error)
        {
            if (kind == "File")
                _domain.Check<FileCompareActivity, FileCompareActivityBuilder>(b => b.WithLeftFilePath("/a.txt").WithRightFilePath(right), error);
            else
                _domain.Check<DirectoryCompareActivity, DirectoryCompareActivityBuilder>(
                    b => b.WithLeftDirectoryPath("/a").WithRightDirectoryPath(right).WithSubDirectories(true), error);
        }

        /// <summary>
        /// The same script is accepted until it calls Debugger.Break, which the validation rejects.
        /// </summary>
        [Theory]
        [InlineData("return 1;", null)]
        [InlineData("System.Diagnostics.Debugger.Break(); return 1;", "Código C# não pode conter a instrução 'Debugger.Break'.")]
        public void CSharpCode(string source, string error) =>
            _domain.Check<CSharpCodeActivity, CSharpCodeActivityBuilder>(b => b.WithNewScript(s => s.WithSource(source)), error);

        /// <summary>
        /// Only the spec file name differs: login.cy.js passes the test file filter check and
        /// login.txt fails it.
        /// </summary>
        [Theory]
        [InlineData("login.cy.js", null)]
        [InlineData("login.txt", "Existem filtros de arquivos de teste inválidos")]
        public void Cypress(string specFile, string error) =>
            _domain.Check<CypressActivity, CypressActivityBuilder>(
                b => b.SetRepositorySource(RepositorySource.Local).SetLocalPath("/tmp/suite").SetBrowser(WebBrowserEnum.Firefox).AddSpecFile(specFile), error);

        /// <summary>
        /// When secondSortKey is 0, both actions use SortKey 0, which breaks the unique position
        /// rule; 1 keeps the positions at 0 and 1.
        /// </summary>
        [Theory]
        [InlineData(1, null)]
        [InlineData(0, "A atividade de Script WinForms não pode ter duas ações na mesma posição")]
        public void WinFormsScript(int secondSortKey, string error) =>
            _domain.Check<WinFormsScriptActivity, WinFormsScriptActivityBuilder>(
                b => b.AddAction(new WinFormsTimeoutAction { SortKey = 0, Timeout = 5 }).AddAction(new WinFormsTimeoutAction { SortKey = secondSortKey, Timeout = 5 }), error);

        /// <summary>
        /// The project has a single node, so ignoring its result ignores every activity's result
        /// and is rejected.
        /// </summary>
        [Theory]
        [InlineData(false, null)]
        [InlineData(true, "Não é possível ignorar o resultado de todas as atividades deste projeto")]
        public void GraphProject(bool ignoreResult, string error)
        {
            var activity = SomeActivity();
            var project = _domain.Check<GraphProjectActivity, GraphProjectActivityBuilder>(b => b
                .WithNewNodes().WithNewNode(n => n.WithUid(Guid.NewGuid()).WithActivityId(activity.Id).WithIgnoreResult(ignoreResult))
                .WithNewEdges().WithNewResources().WithNewGarbageCollectorResources(), error);
            if (error != null)
                return;
            // The created and deleted events told the dashboard; the created ones gave the project what its node's activity provides.
            Assert.Equal(new[] { project.Id }, _domain.Dashboard.Added);
            // Removed holds the Id because Check deletes the project after editing it.
            Assert.Equal(new[] { project.Id }, _domain.Dashboard.Removed);
            // Custom resources are loaded explicitly before the assertion looks for the provider
            // with the file-compare-result alias.
            _domain.Get<IRepository<GraphProjectActivity>>().LoadCustomResources(project);
            Assert.Contains(project.CustomResources.OfType<ActivityResourceProvider>(), x => x.Alias == "file-compare-result");
        }

        [Theory]
        [InlineData("Collection", true, null)]
        [InlineData("Collection", false, "A coleção não pode ter dois items na mesma posição")]
        [InlineData("Filter", true, null)]
        [InlineData("Filter", false, "A atividade deve possuir uma versão.")]
        public void Grouping(string kind, bool valid, string error)
        {
            var activity = SomeActivity();
            // Positions 0 and 1 are valid; adding the same activity twice at position 0 is the
            // invalid case.
            if (kind == "Collection")
                _domain.Check<CollectionActivity, CollectionActivityBuilder>(b => b.Add(0, activity.Id).Add(valid ? 1 : 0, activity.Id), error);
            else
                _domain.Check<FilterActivity, FilterActivityBuilder>(b =>
                {
                    b.SetTypeInParameter(new[] { "IO.FileCompare" }).SetIdInParameter(new[] { activity.Id });
                    // Create has already set version 1.0, so overwriting it with a blank string
                    // makes the filter fail the version check.
                    if (!valid) b.WithVersion(" ");
                }, error);
        }
    }
}
