/*
 * Drops a restored Rdb database when a graph project frees it, disposes the resource, and records
 * a stage with the database name.
 */
using System;

using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Project.Engine
{
    public class RdbRestoredDatabaseResourceGarbageCollectorEngine : IResourceGarbageCollectorEngine<IRdbRestoredDatabaseResource>
    {
        #region Constants

        public const string DATABASE_DROPED = "A base {0} foi apagada com sucesso";
        public const string FAULT = "A base {0} não pode ser apagada. \n Erro: {1}";

        #endregion

        public void Dispose(IActivityContext<GraphProjectActivity> context, object resource)
        {
            var restoredDb = resource as IRdbRestoredDatabaseResource;
            try
            {
                restoredDb.Drop();
                restoredDb.Dispose();
                context.Status.AddStage(context.Status.CurrentStep, string.Format(DATABASE_DROPED, restoredDb.Name));
            }
            catch (RdbException ex)
            {
                // Rethrown as a new RdbException carrying only its Number. The catch below does
                // not handle it, because a throw inside one catch clause leaves the whole try
                // statement.
                throw new RdbException(ex.Number);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(FAULT, restoredDb.Name, ex.Message));
            }
        }
    }
}
