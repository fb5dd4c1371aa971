/*
 * Environment with a display name, a work directory and free-form key/value entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using AlraLio.Dtos.Generics;

namespace AlraLio.Dtos.Environments
{
    public class EnvironmentDto
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new instance has no null collection unless one is
        /// assigned.
        /// </summary>
        public ICollection<StringKeyValueDto> Custom { get; set; } = new List<StringKeyValueDto>();
        public string WorkDirectory { get; set; }

        /// <summary>
        /// JsonIgnore keeps both properties below out of Newtonsoft.Json serialization and
        /// deserialization, so JSON for this type carries only the three fields above.
        /// </summary>
        [JsonIgnore]
        public ICollection<EnvironmentUserGroupPermissionDto> UserGroupPermissions { get; set; }

        [JsonIgnore]
        public long? DatabaseCredentialId { get; set; }
    }
}
