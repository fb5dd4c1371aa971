/*
 * Maps an incoming C# code activity DTO onto its domain builder. The handler forwards its injected
 * services, auth accessor, resource cache and resource manager to the generic base, and overrides
 * only the step that fills the builder. That step writes the script source first, then the
 * assembly references converted from the DTO.
 */
using System.Linq;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.CSharpCode.Builder;
using AlraLio.Domain.Activities.CSharpCode.Builders;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.CSharpCode;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;
using AlraLio.Core.Domain.Services;

namespace AlraLio.Host.Services.Core.Activities.CSharpCode
{
    public sealed class CSharpCodeActivityHandler: ActivityHandler<CSharpCodeActivity, CSharpCodeActivityBuilder, CSharpCodeActivityDto>
    {
        public CSharpCodeActivityHandler(IActivityServices<CSharpCodeActivity, CSharpCodeActivityBuilder> services,
            IAuthContextAccessor authAccessor,
            IActivityResourcesCache resourcesCache,
            IManager<ActivityResource, ActivityResourceBuilder> resourcesManager)
            : base(services, authAccessor, resourcesCache, resourcesManager)
        { }

        /// <summary>
        /// Writes everything it reads from the DTO into the given builder and returns nothing.
        /// </summary>
        protected override void BuildActivity(CSharpCodeActivityDto inputDto, CSharpCodeActivityBuilder builder)
        {
            builder.WithNewScript(script =>
            {
                script.WithSource(inputDto.Script.Source);

                script.WithNewReferences(refs =>
                {
                    // Two assembly entries in the DTO become a list of two AssemblyReference
                    // values, in the same order, each built from Path and FullName. If References
                    // or Assemblies is null, the chain yields null rather than an empty list, and
                    // that null is passed on to WithAssemblyReferences.
                    var assemblyRefs = inputDto.Script?.References?.Assemblies
                        ?.Select(x => new Domain.Activities.CSharpCode.ValueObjects.AssemblyReference(x.Path, x.FullName)).ToList();

                    refs.WithAssemblyReferences(assemblyRefs);
                });
            });
        }
    }
}
