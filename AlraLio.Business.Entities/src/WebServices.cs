using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Activity calling a web service URI, with validation text and optional credentials.
    /// </summary>
    public class WebServices : ActivityEntityBase
    {
        public string Uri { get; set; }
        public string ServicesValidation { get; set; }
        public virtual WebServiceProperties Properties { get; set; }
    }
}
