/*
 * Fills an ExecutionRequest through chained setters. Each setter writes one field of the instance
 * held by the EntityBuilder base and returns the same builder, so calls can be strung together. No
 * setter validates its input, so whatever is passed is stored as given.
 */
using System.Collections.Generic;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Playback.Builders
{
    public class ExecutionRequestBuilder
        : EntityBuilder<ExecutionRequest>
    {
        public ExecutionRequestBuilder(
            IEntityBuilderServices<ExecutionRequest> services)
            : base(services)
        {
        }

        public ExecutionRequestBuilder SetActivitySerial(string serial)
        {
            Instance.ActivitySerial = serial;

            return this;
        }

        public ExecutionRequestBuilder SetServerName(string serverName)
        {
            Instance.ServerName = serverName;

            return this;
        }

        public ExecutionRequestBuilder SetEnvironment(IDictionary<string, string> dict)
        {
            Instance.Environment = dict;

            return this;
        }

        public ExecutionRequestBuilder SetParameters(IDictionary<string, string> dict)
        {
            Instance.Parameters = dict;

            return this;
        }

        /// <summary>
        /// A null user is ignored and leaves UserId and User as they were. Otherwise both fields
        /// are taken from the same user, so the id and the reference agree.
        /// </summary>
        public ExecutionRequestBuilder SetUser(User user)
        {
            if (user != null)
            {
                Instance.UserId = user.Id;
                Instance.User = user;
            }

            return this;
        }

        /// <summary>
        /// Changes only UserId and leaves User untouched, so calling it after SetUser can leave the
        /// two pointing at different users.
        /// </summary>
        public ExecutionRequestBuilder SetUserId(long? userId)
        {
            Instance.UserId = userId;

            return this;
        }

        public ExecutionRequestBuilder SetStatus(ExecutionRequestStatus status)
        {
            Instance.Status = status;

            return this;
        }
    }
}
