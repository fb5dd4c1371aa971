/*
 * Base for the graph project child builders, adding setters for the owning project and the
 * entity's Uid. TBuilder is the derived builder itself, so these setters return the subclass type
 * and a chain can continue with that subclass's own methods.
 */
using System;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Builders
{
    public abstract class GraphProjectRelatedEntityBuilder<TEntity, TBuilder> : EntityBuilder<TEntity> 
        where TEntity : GraphProjectRelatedEntity, new()
        where TBuilder : GraphProjectRelatedEntityBuilder<TEntity, TBuilder>
    { 
        protected GraphProjectRelatedEntityBuilder(IEntityBuilderServices<TEntity> services) : base(services)
        {
        }

        /// <summary>
        /// Sets the navigation and copies project.Id into ProjectId, the field the project
        /// builder's resets match on when they delete children.
        /// </summary>
        public TBuilder WithProject(GraphProjectActivity project)
        {
            Instance.Project = project;
            return WithProjectId(project.Id);
        }
        public TBuilder WithProjectId(long id)
        {
            Instance.ProjectId = id;
            return this as TBuilder;
        }

        public TBuilder WithUid(Guid uid)
        {
            Instance.Uid = uid;
            return this as TBuilder;
        }
    }
}
