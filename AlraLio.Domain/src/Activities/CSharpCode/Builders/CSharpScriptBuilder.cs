/*
 * Three builders cover the C# script value objects: a single assembly reference, the script, and
 * its reference list. Each one routes Clone and Duplicate through a private CopyFrom. Copying a
 * script nests factories: the script builder asks the references factory for a new reference list,
 * which asks the assembly factory for each entry. The clone or duplicate flag passes unchanged
 * down every level. The references builder also registers the assembly name and path validation.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Factories;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;

namespace AlraLio.Domain.Activities.CSharpCode.Builders
{
    /// <summary>
    /// Clone and Duplicate are identical here, because an assembly reference carries only two
    /// strings, FullName and Path, and both are copied as they stand.
    /// </summary>
    public class AssemblyReferenceBuilder : Builder<AssemblyReference>, ICloneBuilder<AssemblyReference>, IDuplicatorBuilder<AssemblyReference>
    {
        public AssemblyReferenceBuilder(IBuilderServices services) : base(services)
        {
        }

        public IBuilder<AssemblyReference> Clone(AssemblyReference toClone)
        {
            return CopyFrom(toClone);
        }

        public IBuilder<AssemblyReference> Duplicate(AssemblyReference toDuplicate)
        {
            return CopyFrom(toDuplicate);
        }

        private IBuilder<AssemblyReference> CopyFrom(AssemblyReference toCopy)
        {
            return WithFullNameAndPath(toCopy.FullName, toCopy.Path);
        }

        public AssemblyReferenceBuilder WithFullNameAndPath(string fullName, string path)
        {
            return WithFullName(fullName).WithPath(path);
        }

        public AssemblyReferenceBuilder WithFullName(string fullName)
        {
            Instance.FullName = fullName;
            return this;
        }

        public AssemblyReferenceBuilder WithPath(string path)
        {
            Instance.Path = path;
            return this;
        }
    }

    public class CSharpScriptBuilder : Builder<CSharpScript>, ICloneBuilder<CSharpScript>, IDuplicatorBuilder<CSharpScript>
    {
        private readonly IFactory<CSharpScriptReferences, CSharpScriptReferencesBuilder> _referenceFactory;

        public CSharpScriptBuilder(IBuilderServices services, IFactory<CSharpScriptReferences, CSharpScriptReferencesBuilder> referenceFactory) : base(services)
        {
            _referenceFactory = referenceFactory ?? throw new ArgumentNullException(nameof(referenceFactory));
        }

        public IBuilder<CSharpScript> Clone(CSharpScript toClone)
        {
            return CopyFrom(toClone, false);
        }

        public IBuilder<CSharpScript> Duplicate(CSharpScript toDuplicate)
        {
            return CopyFrom(toDuplicate, true);
        }

        private IBuilder<CSharpScript> CopyFrom(CSharpScript toCopy, bool duplicate = true)
        {
            // Source is assigned directly, while References is rebuilt by the references factory.
            // If toCopy.References is null, the references builder's CopyFrom throws
            // ArgumentNullException, so copying a script with null references fails.
            return WithSource(toCopy.Source)
                .WithReferences(_referenceFactory.New(b =>
                {
                    if (duplicate)
                    {
                        b.Duplicate(toCopy.References);
                    }
                    else
                    {
                        b.Clone(toCopy.References);
                    }
                }));
        }

        public CSharpScriptBuilder WithSource(string source)
        {
            Instance.Source = source;
            return this;
        }

        public CSharpScriptBuilder WithReferences(CSharpScriptReferences cSharpCodeReferences)
        {
            Instance.References = cSharpCodeReferences;
            return this;
        }

        /// <summary>
        /// Unlike WithReferences, this lets the factory build a new references object from the
        /// action instead of taking an existing one.
        /// </summary>
        public CSharpScriptBuilder WithNewReferences(Action<CSharpScriptReferencesBuilder> builder)
        {
            return WithReferences(_referenceFactory.New(builder));
        }
    }

    public class CSharpScriptReferencesBuilder : Builder<CSharpScriptReferences>, ICloneBuilder<CSharpScriptReferences>, IDuplicatorBuilder<CSharpScriptReferences>
    {
        private readonly IFactory<AssemblyReference, AssemblyReferenceBuilder> _assemblyFactory;

        public CSharpScriptReferencesBuilder(IBuilderServices services, IFactory<AssemblyReference, AssemblyReferenceBuilder> factory) : base(services)
        {
            // Every references object built here is checked by the rule limiting names to 128
            // characters and requiring valid Windows or Unix paths.
            Validations.AddType(typeof(Validations.CSharpAssembliesReferencePathValidation));
            _assemblyFactory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        public IBuilder<CSharpScriptReferences> Clone(CSharpScriptReferences toClone)
        {
            return CopyFrom(toClone, false);
        }

        public IBuilder<CSharpScriptReferences> Duplicate(CSharpScriptReferences toDuplicate)
        {
            return CopyFrom(toDuplicate, true);
        }

        private IBuilder<CSharpScriptReferences> CopyFrom(CSharpScriptReferences toCopy, bool duplicate = true)
        {
            // This is the check that fires when a CSharpScript with a null References is cloned or
            // duplicated.
            if (toCopy == null)
            {
                throw new ArgumentNullException(nameof(toCopy));
            }

            // A new list is filled so the copy's Assemblies never points at the source's
            // collection object.
            var assemblyReferences = new List<AssemblyReference>();

            toCopy.Assemblies.IfNotNullOrEmptyForEach(assembly =>
            {
                // Each source assembly becomes a new AssemblyReference built by the assembly
                // factory, using the same clone or duplicate choice as the outer call.
                assemblyReferences.Add(_assemblyFactory.New(builder =>
                {
                    if (duplicate)
                    {
                        builder.Duplicate(assembly);
                    }
                    else
                    {
                        builder.Clone(assembly);
                    }
                }));
            });

            return WithAssemblyReferences(assemblyReferences);
        }

        public CSharpScriptReferencesBuilder WithAssemblyReferences(ICollection<AssemblyReference> assemblyReferences)
        {
            Instance.Assemblies = assemblyReferences;
            return this;
        }

        public CSharpScriptReferencesBuilder WithNewAssemblyReferences(IEnumerable<Action<AssemblyReferenceBuilder>> builders)
        {
            // ForAll may run the builder actions at the same time on several threads. A
            // ConcurrentBag is therefore used, since a plain List would not tolerate concurrent
            // Add calls. The actions themselves should not share mutable state.
            var assemblyReferences = new ConcurrentBag<AssemblyReference>();

            builders.AsParallel().ForAll(builder =>
            {
                assemblyReferences.Add(_assemblyFactory.New(builder));
            });

            // The bag's order need not match the order of builders, so the resulting array can
            // list references in any order. An array is fixed size, so any code that later adds to
            // Assemblies must first copy it into a growable list, as CSharpScriptReferences.Clone
            // does.
            return WithAssemblyReferences(assemblyReferences.ToArray());
        }
    }
}
