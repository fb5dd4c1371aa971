/*
 * Defines the data shape of an activity version. ActivityDto extends EntityDto with a display
 * name, a description, a version string, the header it belongs to, and lists of custom parameters,
 * resource dependencies and resource providers. The file also declares enums for conditional
 * behavior and parameter types.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Dtos.Activities.Resources;
using AlraLio.Dtos.Generics;
using AlraLio.Dtos.Identity;

namespace AlraLio.Dtos.Activities.Generics
{
    public class ActivityDto : EntityDto
    {
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Newtonsoft.Json writes and reads this property under the key "ActivityHeader", not
        /// "Header". Changing the attribute changes the JSON key.
        /// </summary>
        [JsonProperty(PropertyName = "ActivityHeader")]
        public ActivityHeaderDto Header { get; set; }
        public ICollection<CustomParameterDto> CustomParameters { get; set; }
        public ICollection<CustomResourceDependencyDto> CustomResourceDependency { get; set; }
        public ICollection<CustomResourceProviderDto> CustomResourceProvider { get; set; }
    }

    public class CustomResourceDependencyDto
    {
        public long ResourceId { get; set; }
        public bool Required { get; set; }
        public ActivityResourceDto Resource { get; set; }
    }

    public class CustomResourceProviderDto
    {
        public string ResourceName { get; set; }
        /// <summary>
        /// A provider's ResourceId may be null. A dependency's ResourceId always holds a number.
        /// </summary>
        public long? ResourceId { get; set; }
        public string Alias { get; set; }
        public ActivityResourceDto Resource { get; set; }
    }

    /// <summary>
    /// Each non-zero member is a distinct bit (1, 2, 4, 8, 16), so OR-ing members gives a unique
    /// number for each combination.
    /// </summary>
    public enum ActivityConditionalBehaviorDto
    {
        None = 0,
        Log = 1,
        Error = 2,
        Alert = 4,
        TestSuccess = 8,
        TestError = 16,
    }

    /// <summary>
    /// These three members use the same numbers as in the full enum. This enum has no member for
    /// zero, so its default value is unnamed.
    /// </summary>
    public enum ActivityConditionalBehaviorBasicDto
    {
        Log = 1,
        Error = 2,
        Alert = 4
    }

    public enum ActivityParameterTypeDto
    {
        Numeric = 1,
        String = 2,
        Boolean = 3
    }

    public enum CustomParameterTypeDto
    {
        Numeric = 1,
        String = 2,
        Boolean = 3
    }
}
