/*
 * Activity holding C# source text, with the ratings that accounts give it and its reference
 * assemblies.
 */
using System.Collections.Generic;

namespace AlraLio.Business.Entities
{
    public class CSharpCode : ActivityEntityBase
    {
        public string Code { get; set; }
        public virtual ICollection<Rating> Ratings { get; set; }
        public ICollection<ReferenceAssembly> ReferenceAssemblies { get; set; }
    }
}
