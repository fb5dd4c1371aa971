/*
 * Credentials and domain for one WebServices activity.
 */
namespace AlraLio.Business.Entities
{
    public class WebServiceProperties
    {
        public int WebServicePropertiesId { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public virtual WebServices WebServices { get; set; }
    }

}
