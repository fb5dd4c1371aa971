/*
 * Replaces the default database setting held in the RM host configuration when a graph project
 * frees an IDefaultDbResource. Dispose acts only when the resource reports HasDefaultDb. In that
 * case the injected IDefaultDbManager replaces the setting, and a stage naming the value is added
 * at the status's current step. IO and access errors are rethrown as the same type, with
 * RMHostExeConfigPath and the first message in the text.
 */
using System;

using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rm;

namespace AlraLio.Domain.Activities.Project.Engine
{
    public class DefaultDbGarbageCollectorEngine : IResourceGarbageCollectorEngine<IDefaultDbResource>
    {
        private const string UPDATED_DEFAULT_DB_FORMAT = "DefaultDb alterado para {0}.";
        private const string UNAUTHORIZED_ACCESS_FORMAT = "Sem permissão para acessar o arquivo {0}. Mais detalhes: {1}";
        private const string IO_EXCEPTION_FORMAT = "Ocorreu um erro ao manipular o arquivo {0}. Mais detalhes: {1}";

        private readonly IDefaultDbManager _manager;

        public DefaultDbGarbageCollectorEngine(IDefaultDbManager manager)
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        #region Methods

        public void Dispose(IActivityContext<GraphProjectActivity> context, object resource)
        {
            var defaultDb = resource as IDefaultDbResource;

            try
            {
                // A resource without a default database is left alone and no stage is written, so
                // Dispose returns without doing anything.
                if (defaultDb.HasDefaultDb)
                {
                    _manager.Replace(defaultDb);
                    context.Status.AddStage(context.Status.CurrentStep, string.Format(UPDATED_DEFAULT_DB_FORMAT, defaultDb.Value));
                }
            }
            catch (System.IO.IOException ex)
            {
                throw new System.IO.IOException(string.Format(IO_EXCEPTION_FORMAT, defaultDb.RMHostExeConfigPath, ex.Message));
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new UnauthorizedAccessException(string.Format(UNAUTHORIZED_ACCESS_FORMAT, defaultDb.RMHostExeConfigPath, ex.Message));
            }
        }

        #endregion
    }
}
