using System;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.ValueObjects;

namespace AlraLio.Domain.Activities.Services
{
    /// <summary>
    /// Activity metadata whose parameters, resources and serial are computed on first access and
    /// then cached.
    /// </summary>
    internal class LazyActivityMeta : ActivityMeta
    {
        #region Constructors

        /// <summary>
        /// Inicializa uma nova instância de LazyActivityMeta
        /// </summary>
        public LazyActivityMeta(string type,
                                string name,
                                bool isFixedActivity,
                                Func<IEnumerable<ActivityParameter>> getParametersFunc,
                                Func<IEnumerable<ActivityResourceDependency>> getResourceDependenciesFunc,
                                Func<IEnumerable<ActivityResourceProvider>> getResourceProvidersFunc,
                                Func<string> getSerial) : base(type, name, isFixedActivity)
        {
            // Lazy's default thread-safe mode runs each delegate at most once; an exception it
            // throws is cached and rethrown on every later access.
            _parameters = new Lazy<IEnumerable<ActivityParameter>>(getParametersFunc);
            _resourceDependency = new Lazy<IEnumerable<ActivityResourceDependency>>(getResourceDependenciesFunc);
            _resourceProvider = new Lazy<IEnumerable<ActivityResourceProvider>>(getResourceProvidersFunc);
            // The serial is often the costliest value, so it is only produced if someone reads
            // Serial.
            _serial = new Lazy<string>(getSerial);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Obtém os parâmetros de entrada da atividade
        /// </summary>
        public override IEnumerable<ActivityParameter> Parameters
        {
            get
            {
                // Returns the same sequence on every call; a deferred query is re-enumerated each
                // time it is iterated.
                return _parameters.Value;
            }
        }

        /// <summary>
        /// Obtém todos os recursos requeridos pela atividade
        /// </summary>
        public override IEnumerable<ActivityResourceDependency> ResourceDependency
        {
            get
            {
                return _resourceDependency.Value;
            }
        }

        /// <summary>
        /// Obtém todos os recursos exportado pela atividade
        /// </summary>
        public override IEnumerable<ActivityResourceProvider> ResourceProvider
        {
            get
            {
                return _resourceProvider.Value;
            }
        }

        /// <summary>
        /// Obtém a serialização da atividade
        /// </summary>
        public override string Serial
        {
            get
            {
                return _serial.Value;
            }
        }
        #endregion

        #region Atributes

        /// <summary>
        /// Obtém os parâmetros de entrada da atividade
        /// </summary>
        private readonly Lazy<IEnumerable<ActivityParameter>> _parameters;

        /// <summary>
        /// Obtém todos os recursos requeridos pela atividade
        /// </summary>
        private readonly Lazy<IEnumerable<ActivityResourceDependency>> _resourceDependency;
        

        /// <summary>
        /// Obtém todos os recursos exportado pela atividade
        /// </summary>
        private readonly Lazy<IEnumerable<ActivityResourceProvider>> _resourceProvider;

        /// <summary>
        /// Obtém a serialização da atividade
        /// </summary>
        private readonly Lazy<string> _serial;
        #endregion
    }
}
