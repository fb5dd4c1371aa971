namespace AlraLio.Dtos.Schedules
{
    /// <summary>
    /// Pairs the environment a schedule runs against with an optional named server.
    /// </summary>
    public class ScheduleExecutionEnvironmentDto
    {
        /// <summary>
        /// The environment in which the schedule will be ran.
        /// </summary>
        public long EnvironmentId { get; set; }


        /// <summary>
        /// When specified the server will be looked up using the server name using round robin
        /// </summary>
        public string ServerName { get; set; }
    }
}
