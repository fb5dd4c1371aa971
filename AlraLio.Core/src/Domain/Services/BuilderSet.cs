/*
 * Lets callers invoke builder methods on a builder whose type is only known at run time.
 * BuilderSetFactory asks IBuilderDiscovery for the builder type of an object type. It checks that
 * this type implements ICloneBuilder<> or IDuplicatorBuilder<>, and returns the matching set;
 * otherwise it throws InvalidOperationException. Each set looks up its MethodInfo once, by name,
 * in its constructor and reuses it on every call.
 */
using System;
using System.Linq;
using System.Reflection;
using AlraLio.Core.Domain.Builders;

namespace AlraLio.Core.Domain.Services
{
    public class BuilderSet
    {
        public Type BuilderType { get; private set; }

        public MethodInfo WithInstanceMethod { get; private set; }

        public BuilderSet(Type t) {
            this.BuilderType = t;
            // GetMethod by name returns null when no public method has that name, and throws
            // AmbiguousMatchException when several overloads share it.
            this.WithInstanceMethod = t.GetMethod("WithInstance");
        }

        /// <summary>
        /// builder must be an instance of BuilderType, and instance is passed as the method's
        /// single argument.
        /// </summary>
        public void WithInstance(object builder, object instance) {
            WithInstanceMethod.Invoke(builder, new object[] { instance });
        }
    }

    public class BuilderSetFactory : IBuilderSetFactory
    {
        private readonly IBuilderDiscovery _builderDiscovery;

        public BuilderSetFactory(IBuilderDiscovery builderDiscovery) {
            _builderDiscovery = builderDiscovery ?? throw new ArgumentNullException(nameof(builderDiscovery));
        }

        /// <summary>
        /// A missing builder and a builder without ICloneBuilder&lt;&gt; both end in the same
        /// exception, whose message names the object type.
        /// </summary>
        public CloneableBuilderSet GetCloneableBuilderSet(Type objectType) {
            var builderType = _builderDiscovery.GetBuilderType(objectType);

            if (builderType != null) {
                var hasCloneableBuilder = builderType.GetInterfaces().Any(y => y.IsGenericType && y.GetGenericTypeDefinition() == typeof(ICloneBuilder<>));

                if (hasCloneableBuilder) {
                    return new CloneableBuilderSet(builderType);
                }
            }

            throw new InvalidOperationException($"{objectType.Name} não possui um builder de clone");
        }

        public DuplicableBuilderSet GetDuplicableBuilderSet(Type objectType) {
            var builderType = _builderDiscovery.GetBuilderType(objectType);

            if (builderType != null) {
                var hasDuplicatorBuilder = builderType.GetInterfaces().Any(y => y.IsGenericType && y.GetGenericTypeDefinition() == typeof(IDuplicatorBuilder<>));

                if (hasDuplicatorBuilder) {
                    return new DuplicableBuilderSet(builderType);
                }
            }

            throw new InvalidOperationException($"{objectType.Name} não possui um builder de duplicação");
        }
    }

    public class CloneableBuilderSet : BuilderSet
    {
        public const string CLONE_METHOD_NAME = "Clone";

        public CloneableBuilderSet(Type builderType) : base(builderType) {
            this.CloneMethod = builderType.GetMethod(CLONE_METHOD_NAME);
        }

        public MethodInfo CloneMethod { get; private set; }

        /// <summary>
        /// T only types the parameter; the call goes through the MethodInfo found by name, so the
        /// method must take exactly one argument.
        /// </summary>
        public void Clone<T>(object builder, T instance) {
            CloneMethod.Invoke(builder, new object[] { instance });
        }
    }

    public class DuplicableBuilderSet : BuilderSet
    {
        public const string DUPLICATE_METHOD_NAME = "Duplicate";

        public DuplicableBuilderSet(Type builderType) : base(builderType) {
            this.DuplicateMethod = builderType.GetMethod(DUPLICATE_METHOD_NAME);
        }

        public MethodInfo DuplicateMethod { get; private set; }

        /// <summary>
        /// Works like Clone: instance is packed into a one-element argument array for the reflected
        /// Duplicate method.
        /// </summary>
        public void Duplicate<T>(object builder, T instance) {
            DuplicateMethod.Invoke(builder, new object[] { instance });
        }
    }
}
