/*
 * Names one broker server.
 */
namespace AlraLio.Dtos.RM.Outputs
{
    public class RmBrokerServerDto
    {
        public string Name { get; set; }
    }
}
