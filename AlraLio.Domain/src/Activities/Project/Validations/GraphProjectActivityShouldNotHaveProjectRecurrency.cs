/*
 * Rejects a project whose nodes lead back to a project already on the current path through nested
 * project activities. It walks depth-first, loading each project's nodes through the repository.
 * Each node's ActivityId is looked up as a project, and every project found is descended into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.Repositories;

namespace AlraLio.Domain.Activities.Project.Validations
{
    /// <summary>
    /// Valida se o projeto não possui recorrência de projetos em seus nodos.
    /// </summary>
    public class GraphProjectActivityShouldNotHaveProjectRecurrency : Validation<GraphProjectActivity>
    {
        private readonly IRepository<GraphProjectActivity> _projects;

        /// <summary>
        /// Inicia uma nova instancia do objeto <see cref="GraphProjectActivityShouldNotHaveProjectRecurrency"/>
        /// </summary>
        /// <param name="projects"> Projetos de graph. </param>
        public GraphProjectActivityShouldNotHaveProjectRecurrency(IRepository<GraphProjectActivity> projects)
        {
            _projects = projects ?? throw new ArgumentNullException(nameof(projects));
        }

        /// <inheritdoc/>
        public override ValidationResult Validate(GraphProjectActivity instance)
        {
            return new ValidationResult(
                new ValidationItem(nameof(GraphProjectActivity.Nodes),
                    !HasRecurrency(instance),
                    "O projeto não podem conter fluxos de recorrência do projeto")
            );
        }

        /// <summary>
        /// tail holds the Ids on the path from the root to head. Each branch receives its own copy,
        /// so siblings do not share entries. With A→B, A→C, B→D and C→D, D is reached twice but
        /// nothing is flagged. With A→B→A, A is found in tail and true is returned.
        /// </summary>
        private bool HasRecurrency(GraphProjectActivity head, List<long> tail = null)
        {
            tail ??= new List<long>();

            if (tail.Contains(head.Id))
                return true;
            
            tail.Add(head.Id);

            // Nodes is read only after LoadNodes has been called for this project.
            _projects.LoadNodes(head);

            if (head.Nodes is not null && head.Nodes.Any())
                foreach (var node in head.Nodes)
                {
                    // A null result means the node's activity is not a project here, so it is
                    // treated as a leaf.
                    var project = _projects.Find(node.ActivityId);

                    if (project != null && HasRecurrency(project, tail.ToList()))
                        return true;
                }

            return false;
        }
    }
}
