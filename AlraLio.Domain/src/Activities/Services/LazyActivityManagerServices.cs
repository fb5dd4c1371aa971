/*
 * Extends the lazy manager services with the template manager and delays its creation until
 * Templates is first read.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Domain.Templates.Services;

namespace AlraLio.Domain.Activities.Services
{
    internal class LazyActivityManagerServices<TActivity, TBuilder> :
        LazyManagerServices<TActivity, TBuilder>,
        IActivityManagerServices<TActivity, TBuilder>
        where TActivity : Activity, new()
        where TBuilder : ActivityBuilder<TActivity>
    {
        private readonly Lazy<ITemplateManager> _templates;

        /// <summary>
        /// Initializes a new instance of LazyActivityManagerServices
        /// </summary>
        /// <param name="services">Instância de service provider</param>
        public LazyActivityManagerServices(IServiceProvider services)
            : base(services)
        {
            // The Lazy wrapper is resolved here, so a missing Lazy<ITemplateManager> registration
            // fails at construction, while the manager itself is built only on first access.
            _templates = services.GetRequiredService<Lazy<ITemplateManager>>();
        }

        /// <summary>
        /// Obtém o gerenciador de templates
        /// </summary>
        public ITemplateManager Templates 
        {
            get
            {
                // Every read returns the instance that the first read created.
                return _templates.Value;
            }
        }
    }
}
