/*
 * Creates, reads and updates templates that carry typed data. A data builder of type TBuilder
 * comes from a registered factory and is configured by the caller. Its ToTemplate writes the data
 * into the TemplateBuilder used by the base manager's Create or EditAsync, and only then is the
 * data object itself built. Reading goes the other way: a builder type found by scanning loaded
 * assemblies is resolved from the container, and its FromTemplate rebuilds the data. Both paths
 * return the template and the data together as a TemplateDataPair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Contracts;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.ValueObjects;

namespace AlraLio.Domain.Templates.Services
{
    public class TemplateManager : Manager<Template, TemplateBuilder>, ITemplateManager
    {
        /// <summary>
        /// Maps each entity type to its template builder type, built once on first use from the
        /// assemblies loaded at that moment, so assemblies loaded later are not seen. A type
        /// qualifies if it is not generic, has Builder&lt;&gt; among its base types and implements
        /// ITemplateBuilder&lt;&gt;.
        /// </summary>
        private static readonly System.Lazy<IDictionary<Type, Type>> _builderMap = new System.Lazy<IDictionary<Type, Type>>(() => 
        {
            var builderTypes = AppDomain.CurrentDomain.GetAssemblies()
                // An assembly whose types do not all load on this runtime gives the ones that do.
                .SelectMany(x => { try { return x.GetTypes(); } catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null).ToArray(); } })
                .Where(x => !x.IsGenericType)
                .Where(x => x.GetAllBaseTypes().Any(y => y.IsGenericType && y.GetGenericTypeDefinition() == typeof(Core.Domain.Builders.Builder<>)))
                .Where(x => x.GetInterfaces().Any(y => y.IsGenericType && y.GetGenericTypeDefinition() == typeof(ITemplateBuilder<>)));

            var dict = new Dictionary<Type, Type>();

            foreach(var type in builderTypes)
            {
                // The Where above guarantees a matching base type, so First finds one here; its
                // first generic argument becomes the key.
                var entityType = type.GetAllBaseTypes()
                    .First(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(Core.Domain.Builders.Builder<>))
                    .GetGenericArguments()[0];
                
                // Add throws on a second builder for the same entity type, and Lazy then rethrows
                // that exception on every later access to Value.
                dict.Add(entityType, type);
            }

            return dict;
        });

        private readonly IServiceProvider _serviceProvider;

        public TemplateManager(IManagerServices<Template, TemplateBuilder> services, IServiceProvider serviceProvider) : base(services)
        {
            _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        }

        public TemplateDataPair<T> CreateTemplate<T, TBuilder>(
            Action<TemplateBuilder> templateAction,
            Action<TBuilder> dataAction)
            where T : new()
            where TBuilder : Core.Domain.Builders.Builder<T>, ITemplateBuilder<T>
        {
            // The data builder is configured before Create so that ToTemplate sees the caller's
            // settings.
            var dataBuilder = GetNewBuilder<T, TBuilder>();
            dataAction(dataBuilder);

            var template = base.Create(templateBuilder =>
            {
                ((ITemplateBuilder<T>)dataBuilder).ToTemplate(templateBuilder);
                // templateAction runs after ToTemplate and can override what the data builder
                // wrote; OfType<T> runs last inside the action, so TypeHash is set from T whatever
                // templateAction did.
                templateAction(templateBuilder);
                templateBuilder.OfType<T>();
            });

            // Template data has no header of its own, so it is built without the activity's
            // validations.
            var data = dataBuilder.Build(skipValidations: true);

            return new TemplateDataPair<T>
            {
                Data = data,
                Template = template
            };
        }

        public TemplateDataPair<T> GetDataPair<T>(Template template) 
            where T : new()
        {
            // Throws InvalidOperationException when the map holds no template builder for T.
            var builder = GetNewBuilder<T>();

            return new TemplateDataPair<T>()
            {
                Template = template,
                Data = builder.FromTemplate(template).Build(skipValidations: true)
            };
        }

        public async Task<TemplateDataPair<T>> UpdateTemplateAsync<T, TBuilder>(
            Expression<Func<Template, bool>> predicate,
            Action<TemplateBuilder> templateAction,
            Action<TBuilder> dataAction)
            where T : new()
            where TBuilder : Core.Domain.Builders.Builder<T>, ITemplateBuilder<T>
        {
            // Same ordering as CreateTemplate; the template is edited before the data is built.
            var dataBuilder = GetNewBuilder<T, TBuilder>();
            dataAction(dataBuilder);

            var template = await base.EditAsync(predicate, templateBuilder => 
            {
                ((ITemplateBuilder<T>)dataBuilder).ToTemplate(templateBuilder);
                templateAction(templateBuilder);
                templateBuilder.OfType<T>();
            });

            var data = dataBuilder.Build(skipValidations: true);

            return new TemplateDataPair<T>
            {
                Data = data,
                Template = template
            };
        }

        /// <summary>
        /// Any failure from the container, including a missing IFactory&lt;T, TBuilder&gt;
        /// registration, is rethrown as InvalidOperationException with the original as inner
        /// exception.
        /// </summary>
        private TBuilder GetNewBuilder<T, TBuilder>()
            where T : new()
            where TBuilder : Core.Domain.Builders.Builder<T>
        {
            try
            {
                return _serviceProvider.GetRequiredService<AlraLio.Core.Domain.Factories.IFactory<T, TBuilder>>().New();
            }
            catch (Exception ex)
            {
                throw new System.InvalidOperationException("Tipo e/ou builder são inválidos", ex);
            }
        }

        private ITemplateBuilder<T> GetNewBuilder<T>()
            where T : new()
        {
            // This check sits before the try so its message is not wrapped in the generic one
            // below.
            if (!_builderMap.Value.ContainsKey(typeof(T)))
            {
                throw new System.InvalidOperationException("Tipo não possui um builder de template");
            }

            try
            {
                // The builder type must itself be registered in the container or
                // GetRequiredService throws; the as cast yields null if the resolved object is not
                // an ITemplateBuilder<T>.
                return _serviceProvider.GetRequiredService(_builderMap.Value[typeof(T)]) as ITemplateBuilder<T>;
            }
            catch (Exception ex)
            {
                throw new System.InvalidOperationException("Não foi possivel criar o builder", ex);
            }
        }
    }
}
