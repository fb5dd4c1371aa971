/*
 * Template manager on the generic IManager base that pairs a Template with typed data. Creation
 * and update each take one action for the TemplateBuilder and one for a data builder that must
 * also implement ITemplateBuilder; update picks its target with a predicate over Template.
 * GetDataPair builds the pair from a given template, and every data type needs a parameterless
 * constructor.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Contracts;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.ValueObjects;

namespace AlraLio.Domain.Templates.Services
{
    public interface ITemplateManager : IManager<Template, TemplateBuilder>
    {
        TemplateDataPair<T> CreateTemplate<T, TBuilder>(Action<TemplateBuilder> templateAction,
            Action<TBuilder> dataAction) where TBuilder : Builder<T>, ITemplateBuilder<T> where T : new();

        Task<TemplateDataPair<T>> UpdateTemplateAsync<T, TBuilder>(Expression<Func<Template, bool>> predicate,
            Action<TemplateBuilder> templateAction,
            Action<TBuilder> dataAction) where TBuilder : Builder<T>, ITemplateBuilder<T> where T : new();

        TemplateDataPair<T> GetDataPair<T>(Template template) where T : new();
    }
}
