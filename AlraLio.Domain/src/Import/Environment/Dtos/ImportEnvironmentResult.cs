/*
 * Carries the outcome of an environment import: a success flag, a message, an optional environment
 * id, and three lists that sort keys by what happened to them. Success and Failed are factories
 * that set the flag and the message. The Add methods append a key to one list but ignore null,
 * empty and already present keys, so each list keeps insertion order with no duplicates.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Domain.Import.Environment.Dtos
{
    public class ImportEnvironmentResult
    {
        public bool IsSuccess { get; set; }
        public List<string> AddedKeys { get; set; } = new List<string>();
        public List<string> SkippedKeys { get; set; } = new List<string>();
        public List<string> CollidedKeys { get; set; } = new List<string>();
        public string Message { get; set; }

        /// <summary>
        /// Failed never sets this, so it stays null; Success sets it only when the caller passes an
        /// id.
        /// </summary>
        public long? EnvironmentId { get; set; }

        public static ImportEnvironmentResult Success(string message, long? environmentId = null)
        {
            return new ImportEnvironmentResult
            {
                IsSuccess = true,
                Message = message,
                EnvironmentId = environmentId
            };
        }

        public static ImportEnvironmentResult Failed(string message)
        {
            return new ImportEnvironmentResult
            {
                IsSuccess = false,
                Message = message
            };
        }

        public void AddAddedKey(string key)
        {
            if (!string.IsNullOrEmpty(key) && !AddedKeys.Contains(key))
            {
                AddedKeys.Add(key);
            }
        }

        public void AddSkippedKey(string key)
        {
            if (!string.IsNullOrEmpty(key) && !SkippedKeys.Contains(key))
            {
                SkippedKeys.Add(key);
            }
        }

        public void AddCollidedKey(string key)
        {
            if (!string.IsNullOrEmpty(key) && !CollidedKeys.Contains(key))
            {
                CollidedKeys.Add(key);
            }
        }
    }
}
