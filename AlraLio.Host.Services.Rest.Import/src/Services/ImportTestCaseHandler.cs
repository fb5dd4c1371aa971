/*
 * Creates the test case that comes with an imported project. The DTO's name, description,
 * preconditions, criticality, result, ordered steps and owner permission group are passed to the
 * test-case manager's builder. The test case is linked to the project's activity header only when
 * that header has no test case yet. A null test case does nothing, and any other failure is
 * rewrapped with the test case name.
 */
namespace AlraLio.Host.Services.Rest.Import.Services
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using AlraLio.Core.Domain.Repositories;
    using AlraLio.Core.Domain.Services;
    using AlraLio.Domain.Activities.Entities;
    using AlraLio.Domain.TestCases.Builders;
    using AlraLio.Domain.TestCases.Entities;
    using AlraLio.Dtos.TestCases;
    using AlraLio.Host.Services.Rest.Import.Contracts;

    public class ImportTestCaseHandler : IImportTestCaseHandler
    {
        private readonly IRepository<ActivityHeader> _headerRepository;
        private readonly IManager<TestCase, TestCaseBuilder> _manager;

        public ImportTestCaseHandler(IRepository<ActivityHeader> headerRepository,
                                    IManager<TestCase, TestCaseBuilder> manager)
        {
            _headerRepository = headerRepository ?? throw new ArgumentNullException(nameof(headerRepository));
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public async Task ImportAsync(TestCaseDto testCaseInput, long activityHeaderId, long userGroupPermissionId)
        {
            try
            {
                if (testCaseInput == null)
                    return;

                // Queried before building because the builder callback is synchronous and cannot
                // await.
                var headerAlreadyHasTestCase = await GetHeaderAlreadyHasTestCase(activityHeaderId);

                _manager.Create(builder =>
                {
                    builder.SetName(testCaseInput.Name)
                        .SetDescription(testCaseInput.Description)
                        .SetPreConditions(testCaseInput.PreConditions)
                        .SetCriticality((Domain.TestCases.ValueObjects.Criticality)testCaseInput.Criticality)
                        .SetResult(testCaseInput.Result)
                        .AddOwnerUserGroupPermissions(userGroupPermissionId);

                    // Steps are added sorted by their Order value, whatever their sequence in the
                    // DTO; for example, orders 3, 1, 2 are added as 1, 2, 3. A null step list
                    // makes OrderBy throw.
                    foreach (var step in testCaseInput.Steps.OrderBy(x => x.Order))
                    {
                        builder.AddStep(step.Description);
                    }

                    //Evita Erro FK caso a ActivityHeader que o teste esteja instanciando ainda não
                    //foi criada, pois nesse caso, cria a relação 1 x 1 pelo TestCase
                    if (!headerAlreadyHasTestCase)
                    {
                        builder.SetActivityHeaderId(activityHeaderId);
                    }
                });
            }
            catch (Exception ex)
            {
                // The caught exception is kept as the inner exception.
                throw new Exception("Falha ao importar o caso de teste com nome: " + testCaseInput.Name, ex);
            }
        }

        /// <summary>
        /// True only when a header with this id exists and already has a test case; a missing
        /// header also yields false, so the link is still set.
        /// </summary>
        private Task<bool> GetHeaderAlreadyHasTestCase(long activityHeaderId)
        {
            return
                _headerRepository.Store
                    .AnyAsync(x => x.Id == activityHeaderId &&
                                   x.TestCase != null);
        }
    }
}
