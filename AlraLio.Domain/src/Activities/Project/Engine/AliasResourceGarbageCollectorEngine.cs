/*
 * Removes an alias resource left by a graph project run. Dispose hands the resource to the
 * injected IAliasFileManager for deletion and then records a stage on the project status at its
 * current step. File and access errors from the deletion are rethrown as the same exception type,
 * with the alias file path and the first error's message placed in a readable text.
 */
using System;

using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rm;

namespace AlraLio.Domain.Activities.Project.Engine
{
    public class AliasResourceGarbageCollectorEngine : IResourceGarbageCollectorEngine<IAliasResource>
    {
        private const string DELETED_ALIAS_FORMAT = "Alias {0} foi apagado com sucesso.";
        private const string UNAUTHORIZED_ACCESS_FORMAT = "Sem permissão para acessar o arquivo {0}. Mais detalhes: {1}";
        private const string IO_EXCEPTION_FORMAT = "Ocorreu um erro ao manipular o arquivo {0}. Mais detalhes: {1}";

        private readonly IAliasFileManager _manager;

        public AliasResourceGarbageCollectorEngine(IAliasFileManager manager)
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        #region IResourceGarbageCollectorEngine<T>

        public void Dispose(IActivityContext<GraphProjectActivity> context, object resource)
        {
            var alias = resource as IAliasResource;

            try
            {
                _manager.Delete(alias);
                // Reached only when Delete returned without throwing, so the stage marks a
                // finished deletion.
                context.Status.AddStage(context.Status.CurrentStep, string.Format(DELETED_ALIAS_FORMAT, alias.Name));
            }
            catch (System.IO.IOException ex)
            {
                throw new System.IO.IOException(string.Format(IO_EXCEPTION_FORMAT, alias.FilePath, ex.Message));
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new UnauthorizedAccessException(string.Format(UNAUTHORIZED_ACCESS_FORMAT, alias.FilePath, ex.Message));
            }
        }

        #endregion
    }
}
