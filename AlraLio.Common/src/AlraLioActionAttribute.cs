using System;

namespace AlraLio.Common
{
    /// <summary>
    /// Describes an action to its clients: the API route, the name shown, the names of the DTO's
    /// name and description properties, and the resources it needs from and offers to others.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class AlraLioActionAttribute : Attribute
    {
        public AlraLioActionAttribute(string apiRoute, string displayName, string nameProperty, string descriptionProperty)
        {
            ApiRoute = apiRoute;
            DisplayName = displayName;
            NameProperty = nameProperty;
            DescriptionProperty = descriptionProperty;
        }

        public string ApiRoute { get; }
        public string DisplayName { get; }
        public string NameProperty { get; }
        public string DescriptionProperty { get; }
        public string[] ResourceNeeds { get; set; }
        public string[] ResourceOffers { get; set; }
    }
}
