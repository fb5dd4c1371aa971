/*
 * Declares the GraphQL input types for a project export and registers one of them with dependency
 * injection. ExportGraphInput maps onto ExportProjectInput: an export status plus four flags for
 * including test cases and masking credentials, mocks and requests. ProjectSelectionInputGraphType
 * is untyped and names the project to export by activity header id and an optional version id.
 * AddExportModule registers ExportGraphInput only.
 */
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Export.ValueObjects;
using AlraLio.Engine.Exports.Project.Dtos;

namespace AlraLio.Host.Services.Activities.Projects.Export
{
    public class ExportGraphInput : InputObjectGraphType<ExportProjectInput>
    {
        public ExportGraphInput()
        {
            Name = "ExportInput";
            Description = "Informações para geração do histórico de exportação";

            // This field is declared by name, not from an ExportProjectInput member, and its
            // allowed values are the members of ExportingStatus.
            Field<EnumerationGraphType<ExportingStatus>>("status", "Status da exportação");
            // The expression overload takes the graph type from the bool property and, unless told
            // otherwise, marks the field non-null, so these four flags must be sent.
            Field<bool>(x => x.WithTestCase).Description("Indica se os casos de teste estão inclusos");
            Field<bool>(x => x.MaskUserAndPassword).Description("Indica se deve mascarar usuário e senha");
            Field<bool>(x => x.MaskMock).Description("Indica se deve mascarar mocks");
            Field<bool>(x => x.MaskRequest).Description("Indica se deve mascarar requests");
        }
    }

    public class ProjectSelectionInputGraphType : InputObjectGraphType
    {
        public ProjectSelectionInputGraphType()
        {
            Name = "ProjectSelectionInput";
            Description = "Informações para identificação do Projeto de Teste a ser exportado";

            // Only activityHeaderId is required; versionId may be left out or sent as null.
            Field<NonNullGraphType<StringGraphType>>("activityHeaderId");
            Field<StringGraphType>("versionId");
        }
    }

    public static class ServiceCollectionExtensions
    {
        public static Microsoft.Extensions.DependencyInjection.IServiceCollection AddExportModule(this Microsoft.Extensions.DependencyInjection.IServiceCollection services)
        {
            // As a singleton, the constructor and its field declarations run once per container.
            services.AddSingleton<ExportGraphInput>();
            return services;
        }
    }
}
