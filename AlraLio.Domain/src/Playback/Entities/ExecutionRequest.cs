/*
 * Entity for one request to run an activity on a named server. It can be tied to a schedule
 * request and to a user, and it carries environment and parameter dictionaries plus the playback
 * logs the run produces. Status starts as Enqueued for every new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Contracts;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;

namespace AlraLio.Domain.Playback.Entities
{
    public class ExecutionRequest : Entity, IMayHaveUserRelated, IMayHaveScheduleRequestRelated
    {
        private string _serverName;

        public const int SERVERNAME_MAX_LENGTH = 128;
        public long? ScheduleRequestId { get; set; }

        public ScheduleRequest ScheduleRequest { get; set; }
        public ICollection<PlaybackLog> PlaybackLogs { get; set; }

        public long? UserId { get; set; }

        public virtual User User { get; set; }

        [Required]
        [MaxLength(SERVERNAME_MAX_LENGTH)]
        public string ServerName
        {
            get => _serverName;
            // Stored lowercased with the invariant culture, so "Server01" and "server01" end up as
            // the same stored value. Null passes through as null, which the Required attribute
            // rejects at validation.
            set => _serverName = value?.ToLowerInvariant();
        }

        [Required]
        public string ActivitySerial { get; set; }

        public string BackgroundJobId { get; set; }

        /// <summary>
        /// Left null by default, unlike the same dictionaries on PlaybackLog, so readers must
        /// handle a missing value.
        /// </summary>
        public IDictionary<string, string> Environment { get; set; }

        public IDictionary<string, string> Parameters { get; set; }

        public ExecutionRequestStatus Status { get; set; }  = ExecutionRequestStatus.Enqueued;

        #region Constructors

        public ExecutionRequest()
        {

        }

        #endregion
    }
}
