/*
 * Copies property values by name from one object to another through reflection on their runtime
 * types.
 */
using System.Linq;

namespace AlraLio.Core.Common.Utils
{
    public static class SimpleMapper
    {
        public static void PropertyMap<T, U>(T source, U destination) where T : class, new() where U : class, new()
        {
            var sourceProperties = source.GetType().GetProperties().ToList();
            var destinationProperties = destination.GetType().GetProperties().ToList();

            // Iterate the Properties of the source instance and  
            // populate their desination counterparts  
            foreach (var sourceProperty in sourceProperties)
            {
                // Names match case-sensitively; a source property with no same-named destination
                // property is skipped.
                var destinationProperty = destinationProperties.Find(item => item.Name == sourceProperty.Name);
                //Check whether property exist in destination object   
                if (destinationProperty != null)
                {
                    try
                    {
                        // An ArgumentException, such as from a type mismatch or a missing setter,
                        // is swallowed and that property is left unchanged. Example: int Age onto
                        // string Age is skipped while string Name copies.
                        destinationProperty.SetValue(destination, sourceProperty.GetValue(source, null), null);
                    }
                    catch (System.ArgumentException)
                    {
                    }
                }
            }
        }
    }
}
