/*
 * Exposes GraphQL mutations that create, update and delete test cases. The private constructor
 * registers the three fields, and each field's resolver reads its arguments from the resolve
 * context and passes them to the matching public async method. Create and update first apply an
 * optional activity header: they check it is not taken by another test case and copy its group
 * permissions into the request in place of any the client sent. They then check the current user's
 * access to those groups and fill the entity through the manager's builder. Update and delete
 * first check the current user's modify or delete rights on the test case.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.TestCases.Builders;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Domain.TestCases.ValueObjects;
using AlraLio.Dtos.Identity;
using AlraLio.Dtos.TestCases;
using AlraLio.Host.Services.TestCases.Inputs;
using AlraLio.Host.Services.TestCases.Types;

namespace AlraLio.Host.Services.TestCases
{
    internal class TestCasesModuleMutation : ObjectGraphType
    {
        private readonly IManager<TestCase, TestCaseBuilder> _manager;
        private readonly IRepository<ActivityHeader> _headers;
        private readonly IEntityAccessControl<TestCase> _accessControl;
        private readonly IAuthContextAccessor _authAccessor;

        public TestCasesModuleMutation(
            IManager<TestCase, TestCaseBuilder> manager,
            IRepository<ActivityHeader> headers,
            IEntityAccessControl<TestCase> accessControl,
            IAuthContextAccessor authAccessor)
            : this()
        {
            // The chained private constructor has already registered the fields, so these
            // dependencies are assigned afterwards; resolvers only read them when a request runs.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));
        }

        private TestCasesModuleMutation()
        {
            // The non-null "data" argument is bound to a TestCaseDto by the context overload of
            // CreateTestCaseAsync further down.
            Field<TestCaseType, TestCase>("createTestCase")
                .Argument<NonNullGraphType<TestCaseInput>>("data", "Objeto de criação do caso de teste")
                .ResolveAsync(CreateTestCaseAsync);
            
            Field<TestCaseType, TestCase>("updateTestCase")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do caso de teste")
                .Argument<NonNullGraphType<TestCaseInput>>("data", "Objeto de atualização do caso de teste")
                .ResolveAsync(UpdateTestCaseAsync);

            Field<BooleanGraphType, bool>("deleteTestCase")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do caso de teste")
                .ResolveAsync(DeleteTestCaseAsync);
        }

        public async Task<TestCase> CreateTestCaseAsync(TestCaseDto data)
        {
            ActivityHeader header = null;
            // An id of 0 means no header, and the user group permissions sent by the client are
            // used unchanged.
            if (data.ActivityHeaderId != 0)
            {
                header = _headers.Find(data.ActivityHeaderId);
                ValidateHeader(header);

                // Permissions are loaded here because the mapping below reads
                // header.UserGroupPermissions.
                _headers.LoadUserGroupPermissions(header);

                // Header permissions replace the client's. CanModify is granted if any of clone,
                // duplicate or modify is allowed. For example, a group with CanClone true and
                // CanModify false gets CanModify true on the test case.
                data.UserGroupPermissions = header.UserGroupPermissions.Select(x => new TestCaseUserGroupPermissionsDto
                {
                    UserGroupId = x.UserGroupId,
                    CanModify = x.CanClone || x.CanDuplicate || x.CanModify,
                    CanDelete = x.CanDelete,
                    CanManagePermissions = x.CanManagePermissions
                }).ToList();            
            }

            // This runs after any replacement, so with a header it is the header's group ids that
            // are checked against the current user's access.
            _authAccessor.Context.CheckUserGroupAccess(data.UserGroupPermissions.Select(x => x.UserGroupId).ToArray());

            return _manager.Create(builder =>
            {
                builder.SetName(data.Name);
                builder.SetDescription(data.Description);
                builder.SetCriticality((Criticality)data.Criticality);

                builder.SetPreConditions(data.PreConditions);
                builder.SetResult(data.Result);

                // Steps are added in ascending Order, not request order: steps sent with orders 2
                // and 1 are added as order 1, then order 2.
                foreach (var step in data.Steps.OrderBy(x => x.Order))
                {
                    builder.AddStep(step.Description);
                }

                if (header != null)
                {
                    builder.SetActivityHeader(header);
                }

                foreach (var permissions in data.UserGroupPermissions)
                {
                    builder.AddOrUpdateUserGroupPermissions(permissions.UserGroupId,
                        setter =>
                        {
                            setter.CanModify = permissions.CanModify;
                            setter.CanDelete = permissions.CanDelete;
                            setter.CanManagePermissions = permissions.CanManagePermissions;
                        });
                }
            });
        }

        public async Task<TestCase> UpdateTestCaseAsync(long id, TestCaseDto data)
        {
            // Modify rights are checked before any header lookup or change to the data.
            await _accessControl.CheckCurrentUserCanModifyAsync(id);

            ActivityHeader header = null;
            if (data.ActivityHeaderId != 0)
            {
                header = _headers.Find(data.ActivityHeaderId);
                // Passing the id lets a header already linked to this same test case pass
                // validation.
                ValidateHeader(header, id);
                _headers.LoadUserGroupPermissions(header);

                data.UserGroupPermissions = header.UserGroupPermissions.Select(x => new TestCaseUserGroupPermissionsDto
                {
                    UserGroupId = x.UserGroupId,
                    CanModify = x.CanClone || x.CanDuplicate || x.CanModify,
                    CanDelete = x.CanDelete,
                    CanManagePermissions = x.CanManagePermissions
                }).ToList();            
            }

            _authAccessor.Context.CheckUserGroupAccess(data.UserGroupPermissions.Select(x => x.UserGroupId).ToArray());
            return _manager.Edit(id, builder =>
            {
                builder.SetName(data.Name);
                builder.SetDescription(data.Description);
                builder.SetCriticality((Criticality)data.Criticality);

                builder.SetPreConditions(data.PreConditions);

                builder.SetResult(data.Result);

                // Steps are cleared before re-adding, so the request's list replaces the stored
                // one completely.
                builder.ClearSteps();
                foreach (var step in data.Steps.OrderBy(x => x.Order))
                {
                    builder.AddStep(step.Description);
                }

                if (header != null)
                {
                    builder.SetActivityHeader(header);
                }
                else
                {
                    // Without a header id, any existing header link is removed.
                    builder.RemoveActivityHeader();
                }

                // Permissions are replaced as a whole, so groups left out of the request lose
                // their entry.
                builder.ClearUserGroupPermissions();
                foreach (var permissions in data.UserGroupPermissions)
                {
                    builder.AddOrUpdateUserGroupPermissions(permissions.UserGroupId,
                        setter =>
                        {
                            setter.CanModify = permissions.CanModify;
                            setter.CanDelete = permissions.CanDelete;
                            setter.CanManagePermissions = permissions.CanManagePermissions;
                        });
                }
            });
        }

        public async Task<bool> DeleteTestCaseAsync(long id)
        {
            // The delete check runs before removal; true is returned only if Remove completes
            // without throwing.
            await _accessControl.CheckCurrentUserCanDeleteAsync(id);

            _manager.Repository.Remove(id);
            return true;
        }

        private void ValidateHeader(ActivityHeader header, long? id = null)
        {
            _headers.LoadTestCase(header);
            // For create the id is null, so any header with a linked test case fails. For update,
            // only a different id fails. Example: a header linked to test case 7 allows updating 7
            // but rejects updating 9 or creating.
            if (header.TestCase != null && id != header.TestCase.Id)
            {
                // The validation item is keyed "ActivityHeader" and marked invalid.
                throw new BuildValidationException(new Core.Domain.Validation.ValidationResult(
                    new Core.Domain.Validation.ValidationItem("ActivityHeader",
                    false,
                    "Projeto de teste já tem caso de teste")));
            }
        }

        /// <summary>
        /// Resolver adapter for deleteTestCase: reads the non-null "id" argument as a long.
        /// </summary>
        private Task<bool> DeleteTestCaseAsync(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");
            return DeleteTestCaseAsync(id);
        }

        /// <summary>
        /// Resolver adapter for updateTestCase: reads "id" and "data" and forwards both.
        /// </summary>
        private Task<TestCase> UpdateTestCaseAsync(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");
            var data = context.GetArgument<TestCaseDto>("data");
            return UpdateTestCaseAsync(id, data);
        }

        /// <summary>
        /// Resolver adapter for createTestCase: only "data" is read.
        /// </summary>
        private Task<TestCase> CreateTestCaseAsync(IResolveFieldContext<object> context)
        {
            var data = context.GetArgument<TestCaseDto>("data");
            return CreateTestCaseAsync(data);
        }
    }
}
