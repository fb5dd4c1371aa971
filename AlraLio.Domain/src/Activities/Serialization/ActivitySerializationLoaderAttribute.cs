/*
 * Names the loader type whose LoadProperties method ActivitySerializer calls before serializing an
 * activity; null is rejected.
 */
using System;

namespace AlraLio.Domain.Activities.Serialization
{
    public class ActivitySerializationLoaderAttribute : Attribute
    {
        public ActivitySerializationLoaderAttribute(Type loaderType)
        {
            LoaderType = loaderType ?? throw new ArgumentNullException(nameof(loaderType));
        }

        public Type LoaderType { get; set; }
    }
}
