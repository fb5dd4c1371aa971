namespace AlraLio.Dtos.Activities.Generics
{
    /// <summary>
    /// A custom parameter of an activity; DefaultValueJson holds the default value as JSON.
    /// </summary>
    public class CustomParameterDto
    {
        public CustomParameterTypeDto Type { get; set; }
        public bool Required { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string DefaultValueJson { get; set; }
    }
}
