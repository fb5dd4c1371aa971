/*
 * A header's name, untyped value and content type.
 */
namespace AlraLio.Common.Contracts
{
    public class HeaderParam
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public string ContentType { get; set; }
    }
}
