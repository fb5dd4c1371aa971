/*
 * Plain property bag that describes one RM service entry by name, description, descriptor and
 * display name.
 */
using System.Xml.Serialization;

namespace AlraLio.Engine.Rm.RMHost.DataServers.Dtos
{
    public class RmAvailableServiceDto
    {
      public string Name { get; set; }
        
      public string Description { get; set; }
        
      public string Descriptor { get; set; }
        
      public string DisplayName { get; set; }
    }
}
