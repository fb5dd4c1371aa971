using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;

namespace AlraLio.Core.Common.Extensions
{
    /// <summary>
    /// Lookup helpers over a MEF catalog that match exports by contract name.
    /// </summary>
    public static class MefExtensions
    {
        /// <summary>
        /// Shared container that is set and used elsewhere.
        /// </summary>
        public static CompositionContainer Container;

        /// <summary>
        /// Returns null when no part exports type.FullName, when no export resolves, or when
        /// resolving throws.
        /// </summary>
        public static object GetExportedValueByType(this CompositionContainer container, Type type)
        {
            foreach (var part in container.Catalog.Parts)
            {
                foreach (var definition in part.ExportDefinitions)
                {
                    // Matching is on the full type name, which assumes the parts export under the
                    // default contract name.
                    if (definition.ContractName == type.FullName)
                    {
                        var contractName = AttributedModelServices.GetContractName(type);

                        // ExactlyOne cardinality means several matching exports make GetExports
                        // throw, which is caught below and becomes null.
                        var pInportDefinition = new ContractBasedImportDefinition(contractName, contractName, null,
                            ImportCardinality.ExactlyOne,
                            false, false, CreationPolicy.Any);

                        try
                        {
                            // Resolves through the container rather than creating the part, so
                            // creation policy and sharing are respected.
                            var export = container.GetExports(pInportDefinition).FirstOrDefault();

                            if (export == null)
                                return null;

                            return export.Value;
                        }
                        catch (Exception)
                        {
                            return null;
                            // ignored
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Obtém uma váriaveis basedas em tipo explicito passado sem o uso de predicador
        /// </summary>
        /// <param name="container">Container MEF</param>
        /// <param name="type">Tipo da váriavel</param>
        /// <returns></returns>
        public static IEnumerable<object> GetExportedValuesByType(this CompositionContainer container, Type type)
        {
            // Returns the exported values for the first matching definition, and is empty when
            // nothing matches.
            foreach (var part in container.Catalog.Parts)
            {
                foreach (var definition in part.ExportDefinitions)
                {
                    if (definition.ContractName == type.FullName)
                    {
                        var contractName = AttributedModelServices.GetContractName(type);

                        // ZeroOrMore cardinality lets several matching exports be returned together.
                        var pInportDefinition = new ContractBasedImportDefinition(contractName, contractName, null,
                            ImportCardinality.ZeroOrMore,
                            false, false, CreationPolicy.Any);

                        var exports = container.GetExports(pInportDefinition);

                        return exports.Select(e => e.Value).ToList();
                    }
                }
            }

            return new List<object>();
        }

        /// <summary>
        /// Obtém uma variavel de implementação de interface com base em um predicado. Predicados são uteis para quando
        /// existem várias implementações distintas de uma interface.
        /// </summary>
        /// <typeparam name="T">Tipo da variável solicitada</typeparam>
        /// <param name="container">Container MEF</param>
        /// <param name="predicate">Predicado para encontrar o tipo de instancia solicitada.</param>
        /// <returns></returns>
        public static T GetExportedValue<T>(this CompositionContainer container,
                                            Func<IDictionary<string, object>, bool> predicate)
        {
            // Returns the first definition whose metadata satisfies the predicate, or default when
            // none does.
            foreach (var part in container.Catalog.Parts)
            {
                foreach (var definition in part.ExportDefinitions)
                {
                    if (definition.ContractName == typeof(T).FullName)
                    {
                        if (predicate(definition.Metadata))
                            return (T)container.GetExports(new ImportDefinition(ed => ed.ContractName == definition.ContractName && predicate(ed.Metadata), definition.ContractName, ImportCardinality.ZeroOrMore, false, false)).First().Value;
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// Obtém variável por tipo sem predicado. Como é válido apenas 1 implementação de cada tipo entre todas as bibliotecas
        /// da solução resultará em variável corretamente.
        /// </summary>
        /// <typeparam name="T">Tipo da variável solicitada</typeparam>
        /// <param name="container">Container MEF</param>
        /// <param name="type">Tipo da implementação da interface</param>
        /// <returns></returns>
        public static T GetExportedValueByType<T>(this CompositionContainer container, string type)
        {
            // Matches on the contract name given as a string and returns the first match; this
            // also creates the part outside the container.
            foreach (var part in container.Catalog.Parts)
            {
                foreach (var definition in part.ExportDefinitions)
                {
                    if (definition.ContractName == type)
                        return (T)part.CreatePart().GetExportedValue(definition);
                }
            }

            return default(T);
        }
    }
}
