/*
 * Registers the GraphQL query fields for one activity type: a single activity by id, a paged list
 * of activity versions, a paged list of activity headers and, in the subclass, templates. Every
 * list field starts from GetHeadersBase. It keeps only the headers the current user holds
 * permissions on, optionally narrowed by user group. The filter arguments read from the resolve
 * context are then applied before paging. The services object supplies access control, the loader,
 * the current user and the template services. The constructor stores it before registering any
 * field, because every resolver closure reads it.
 */
using System;
using System.Linq;
using GraphQL;
using GraphQL.Types;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.Services;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Headers.Types;
using AlraLio.Host.Services.Helpers;
using AlraLio.Host.Services.Templates;
using AlraLio.Host.Services.Templates.Types;
using AlraLio.Providers.GraphQL.Types;
using AlraLio.Domain.Templates.Helpers;

namespace AlraLio.Host.Services.Activities.Generics
{
    using Helpers;

    /// <summary>
    /// TActivity is the activity entity that these fields return, and TType is the GraphQL type
    /// that renders it.
    /// </summary>
    public class ActivityQuery<TActivity, TType> : ObjectGraphType
        where TActivity : Activity
        where TType : ActivityType<TActivity>
    {
        protected readonly IActivityQueryServices<TActivity> _services;

        protected const string ID_ARG = "id";
        protected const string ID_IN_ARG = "idIn";
        protected const string ID_NOT_IN_ARG = "idNotIn";
        protected const string USER_GROUP_ID_IN_ARG = "userGroupIdIn";
        protected const string DISPLAY_NAME_ARG = "displayName";
        protected const string DISPLAY_NAME_IN_ARG = "displayNameIn";
        protected const string TAG_ID_IN_ARG = "tagIdIn";
        protected const string TYPE_IN_ARG = "typeIn";
        protected const string VERSION_ARG = "version";
        protected const string VERSION_IN_ARG = "versionIn";
        

        public ActivityQuery(IActivityQueryServices<TActivity> services)
        {
            // The null check runs before the fields are registered, so no resolver can capture a
            // null services object.
            _services = services ?? throw new ArgumentNullException(nameof(services));

            #region Busca por Id
            Field<TType, TActivity>()
                .Name("get")
                .Argument<NonNullGraphType<IdGraphType>>(ID_ARG, "Identificador da atividade")
                .ResolveAsync((context) =>
                {
                    // The argument is declared non-null, so a long is always present here.
                    var id = context.GetArgument<long>(ID_ARG);

                    // Wait blocks until the access check finishes. Any exception from the check
                    // propagates through Wait, wrapped in an AggregateException, so the load below
                    // is not reached.
                    _services.AcessControl.CheckCurrentUserHasAccessByActivityAsync(id).Wait();

                    return _services.Loader.LoadByIdAsync(id);
                });
            #endregion

            #region BuscaActividades
            // Despite sharing the header filters, this field pages activity versions, not headers.
            Field<PaginationResultType<TType>>()
                .Name("list")
                .AddPaginationArguments()
                .AddOrderByArgument()
                .AddUserGroupIdInArgument()
                .AddDisplayNameArgument()
                .AddIdInArgument()
                .AddIdNotInArgument()
                .AddTagIdInArgument()
                .AddVersionInArgument()
                .AddVersionArgument()
                .AddDisplayNameInArgument()
                .Resolve((context) =>
                {
                    var displayName = context.GetDisplayNameArgument();
                    var tagIdIn = context.GetTagIdInArgument();

                    var idIn = context.GetIdInArgument();
                    var idNotIn = context.GetIdNotInArgument();
                    var versionIn = context.GetVersionInArgument();
                    var version = context.GetVersionArgument();
                    var displayNameIn = context.GetDisplayNameInArgument();

                    // Type, display name and tag filters run on headers; SelectMany then flattens
                    // to versions, so the id and version filters that follow run on the versions
                    // themselves.
                    var headers =
                        GetHeadersBase(context)
                        .OfActivityType<TActivity>()
                        .WithDisplayName(displayName)
                        .WithDisplayNameIn(displayNameIn)
                        .WithTagsById(tagIdIn)
                        .SelectMany(x => x.Versions)
                        .WithIdIn(idIn)
                        .WithIdNotIn(idNotIn)
                        .WithVersionIn(versionIn)
                        .AtVersion(version);
                    return context.GetPaginationResult(headers);
                });
            #endregion

            #region BuscaHeaders
            Field<PaginationResultType<ActivityHeaderType>>()
                .Name("headers")
                .AddPaginationArguments()
                .AddOrderByArgument()
                .AddUserGroupIdInArgument()
                .AddDisplayNameArgument()
                .AddDisplayNameInArgument()
                .AddIdInArgument()
                .AddIdNotInArgument()
                .AddTagIdInArgument()
                .AddVersionInArgument()
                .AddVersionArgument()
                .Resolve((context) =>
                {
                    var displayName = context.GetDisplayNameArgument();
                    var displayNameIn = context.GetDisplayNameInArgument();
                    var tagIdIn = context.GetTagIdInArgument();

                    var idIn = context.GetIdInArgument();
                    var idNotIn = context.GetIdNotInArgument();
                    var versionIn = context.GetVersionInArgument();
                    var version = context.GetVersionArgument();

                    // Here the id filters run on the headers. Headers without any version are
                    // dropped, and the version filters use the WithActivity variants, which test a
                    // header's versions while still returning headers.
                    var headers =
                        GetHeadersBase(context)
                        .OfActivityType<TActivity>()
                        .WithIdIn(idIn)
                        .WithIdNotIn(idNotIn)
                        .Where(x => x.Versions.Any())
                        .WithDisplayName(displayName)
                        .WithDisplayNameIn(displayNameIn)
                        .WithTagsById(tagIdIn)
                        .WithActivityVersionIn(versionIn)
                        .WithActivityAtVersion(version)
                        ;
                    return context.GetPaginationResult(headers);
                });
            #endregion
        }

        /// <summary>
        /// Virtual so derived queries can change the starting set of headers. Distinct keeps a
        /// header reachable through several permissions from appearing more than once in a page.
        /// </summary>
        protected virtual IQueryable<ActivityHeader> GetHeadersBase(IResolveFieldContext<object> context)
        {
            // The argument is optional, so this array may be null when the client omits it.
            var userGroupIdIn = context.GetArgument<long[]>(USER_GROUP_ID_IN_ARG);
            return _services.AcessControl
                .GetAllPermissionsQuery(_services.UserContext.CurrentUser)
                .WithUserGroupIdIn(userGroupIdIn)
                .Select(x => x.ActivityHeader)
                .Distinct();
        }
    }

    /// <summary>
    /// Adds template fields on top of the activity fields. The new() constraint requires TActivity
    /// to have a parameterless constructor.
    /// </summary>
    public class ActivityQueryWithTemplates<TActivity, TType> : ActivityQuery<TActivity, TType>
        where TActivity : Activity, new()
        where TType : ActivityType<TActivity>
    {
        public ActivityQueryWithTemplates(IActivityQueryServices<TActivity> services) : base(services)
        {
            Field<TemplateType<TActivity,TType>>()
                .Name("template")
                .Argument<IdGraphType>(ID_ARG, "Identificador do template")
                .ResolveAsync(async (context) =>
                {
                    var id = context.GetArgument<long>(ID_ARG);
                    // The template is read only after the access check completes.
                    await _services.TemplateAccessControl.CheckCurrentUserHasAccessAsync(id);
                    var template = await _services.Templates.Repository.FindAsync(id);
                    return _services.Templates.GetDataPair<TActivity>(template);
                });

            Field<PaginationResultType<TemplateType<TActivity,TType>>>()
                .Name("templateList")
                .AddPaginationArguments()
                .AddOrderByArgument()
                .Resolve(context =>
                {
                    // Templates store a hash of the activity type they belong to. Comparing it
                    // with the hash of TActivity keeps templates of other activity types out of
                    // this list.
                    var typeHash = TemplateTypeHash.Get<TActivity>();

                    var templates = _services.TemplateAccessControl
                                    .GetAllPermissionsQuery(_services.UserContext.CurrentUser)
                                    .Select(x => x.Template)
                                    .Where(x => x.TypeHash == typeHash)
                                    .Distinct();

                    // Paging and ordering are applied to the template query itself, so only the
                    // current page is turned into data pairs below.
                    var pair = context.GetPaginationResult(templates);

                    // The casts assume the pagination helper returns a PaginationResult<object>.
                    // Each template on the page is converted into its data pair for TActivity.
                    var result = ((PaginationResult<object>)pair).Items.Value
                        .Select(x => _services.Templates.GetDataPair<TActivity>(x as Template))
                        .Cast<object>();

                    // The result is rebuilt with the converted items and the original total, page,
                    // page size and order, so the page metadata still describes the underlying
                    // template query.
                    return new PaginationResult(items: result, 
                        ((PaginationResult<object>)pair).Total.Value, 
                        ((PaginationResult<object>)pair).Page, 
                        ((PaginationResult<object>)pair).PageSize, 
                        ((PaginationResult<object>)pair).OrderBy);
                });
        }

    }
}
