using System.Collections.Generic;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Execution server owned by an account and shared by any number of schedules. Schedule lists
    /// its Servers on the other side of that link.
    /// </summary>
    public class Server
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int AccountId { get; set; }
        public Account Account { get; set; }
        public virtual ICollection<Schedule> Schedules { get; set; }
    }
}
