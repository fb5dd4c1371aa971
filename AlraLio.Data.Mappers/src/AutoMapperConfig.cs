/*
 * Registers MappingProfile with AutoMapper's static Mapper, which every Mapper.Map call in these
 * mappers depends on.
 */
using System.ComponentModel.Composition;

using AutoMapper;

namespace AlraLio.Data.Mappers
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AutoMapperConfig
    {
        public static void Configure()
        {
            Mapper.Initialize(x => x.AddProfile<MappingProfile>());
        }
    }
}
