/*
 * Describes a running process a client can pick: its process id, name and executable path.
 */
namespace AlraLio.Engine.WinFormsRecorder
{
    public class AvailableApps
    {
        public int PID { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }

        public static AvailableApps None => new AvailableApps();
        public AvailableApps()
        {
        }
    }
}
