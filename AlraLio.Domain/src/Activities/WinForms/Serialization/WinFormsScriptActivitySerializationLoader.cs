/*
 * Loads an activity's lazily loaded header and actions before serialization by querying the store
 * for the same Id with both navigations included. Load runs the query without returning results,
 * so the data reaches the instance only through the context's tracking.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.Repositories;

namespace AlraLio.Domain.Activities.WinForms.Serialization
{
    /// <summary>
    /// Classe responsável pelo carregamento das propriedades em lazy load da atividade para a serialização
    /// </summary>
    public class WinFormsScriptActivitySerializationLoader
    {
        private readonly IRepository<WinFormsScriptActivity> _winFormsScriptActivities;
        
        /// <inheritdoc />
        public WinFormsScriptActivitySerializationLoader(IRepository<WinFormsScriptActivity> winFormsScriptActivities)
        {
            // A null repository fails at construction rather than at the first load.
            _winFormsScriptActivities = winFormsScriptActivities ?? throw new ArgumentNullException(nameof(winFormsScriptActivities));
        }

        ///<inheritdoc />
        public void LoadProperties(WinFormsScriptActivity instance, SerializationLoadContext context)
        {
            // The context argument is not read, and the query runs on every call, even when header
            // and actions are already loaded.
            _winFormsScriptActivities.Store
                .Where(x => x.Id == instance.Id)
                .Include(x => x.ActivityHeader)
                .Include(x => x.Actions)
                .Load();
        }
    }
}
