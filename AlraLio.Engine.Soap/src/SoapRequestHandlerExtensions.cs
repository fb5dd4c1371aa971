/*
 * Lets any SOAP handler be called synchronously by blocking on its ExecuteAsync task.
 */
namespace AlraLio.Engine.Soap
{
    public static class SoapRequestHandlerExtensions
    {
        public static ISoapResponseResource Execute(this ISoapRequestHandler handler, ISoapRequestInput input)
        {
            return handler.ExecuteAsync(input).GetAwaiter().GetResult();
        }
    }
}
