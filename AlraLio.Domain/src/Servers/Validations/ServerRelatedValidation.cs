/*
 * Checks that an entity tied to a server refers to an existing server, reporting one
 * ValidationItem keyed "ServerId".
 */
using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Servers.Contracts;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Servers.Validations
{
    public class ServerRelatedValidation<T> : Validation<T>
        where T : IServerRelated
    {
        private readonly IRepository<Server> _environments;

        public ServerRelatedValidation(IRepository<Server> environments)
        {
            _environments = environments ?? throw new ArgumentNullException(nameof(environments));
        }

        public override ValidationResult Validate(T instance)
        {
            // A set Server navigation passes at once, and only a null one makes the check ask the
            // repository whether ServerId exists, so a server attached by reference passes without
            // a query.
            return new ValidationResult(new ValidationItem("ServerId",
                instance.Server != null ||
                    _environments.Exists(instance.ServerId),
                "Servidor informado é invalido"));
        }
    }
}
