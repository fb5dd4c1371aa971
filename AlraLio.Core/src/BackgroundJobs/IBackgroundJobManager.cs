using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Hangfire;

namespace AlraLio.Core.BackgroundJobs 
{
    /// <summary>
    /// Hides the job backend; callers keep the returned ids to delete jobs later.
    /// </summary>
    public interface IBackgroundJobManager
    {
        /// <summary>
        /// Enfileira a execução desta action para ser executada o mais rápido possível na fila onde está definida
        /// a action, com o parentId, cria uma dependencia.
        /// Ou seja, a action será feita depois do termino da execução da action indica em parentId.
        /// </summary>
        string Enqueue<T>(Expression<Func<T, Task>> action, string parentId = null);

        /// <summary>
        /// Agenda a execução desta action para ser executada o mais rápido possível na fila onde está definida
        /// a action, com o parentId, cria uma dependencia.
        /// Ou seja, a action será feita depois do termino da execução da action indica em parentId.
        /// </summary>
        string Enqueue<T>(Expression<Action<T>> action, string parentId = null);

        /// <summary>
        /// Desagenda a execução de uma action baseada no jobId.
        /// O jobId deve ser o retorno da execução de Enqueue.
        /// </summary>
        bool DeleteJobById(string jobId);

        /// <summary>
        /// Runs the action once at the given time.
        /// </summary>
        string Schedule<T>(Expression<Action<T>> action, DateTime when);

        /// <summary>
        /// Adiciona ou atualiza um job reccurente.
        /// </summary>
        void AddOrUpdateRecurringJob<T>(string recurringJobId, Expression<Action<T>> action, string cronExpression, TimeZoneInfo timeZone);

        /// <summary>
        /// Desagenda um job reccuring
        /// </summary>
        void DeleteRecurringJobById(string recurrentJobId);
    }
}
