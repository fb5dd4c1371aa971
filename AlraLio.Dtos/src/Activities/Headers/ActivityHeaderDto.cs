/*
 * An activity header groups the versions of one activity, its user-group permissions and its
 * custom resources. ActivityDto links back to its header through Header. ActivityVersionDto
 * identifies a version by its id, version string and header id alone.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Resources;
using AlraLio.Dtos.Generics;
using AlraLio.Dtos.Identity;

namespace AlraLio.Dtos.Activities.Headers
{
    public class ActivityHeaderDto : EntityDto
    {
        public string DisplayName { get; set; }
        public ICollection<ActivityUserGroupPermissionsDto> UserGroupPermissions { get; set; }
        /// <summary>
        /// The JSON key is "Resources", not "CustomResources".
        /// </summary>
        [JsonProperty(PropertyName = "Resources")]
        public ICollection<ActivityResourceDto> CustomResources { get; set; }
        public ICollection<ActivityDto> Versions { get; set; }
    }

    public class ActivityUserGroupPermissionsDto : EntityUserGroupPermissionsDto
    {
        public bool CanClone { get; set; }
        public bool CanDuplicate { get; set; }
    }

    public class ActivityVersionDto
    {
        public long Id { get; set; }
        public string Version { get; set; }
        public long ActivityHeaderId { get; set; }
    }
}
