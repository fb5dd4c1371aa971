/*
 * Converts XML data for a given RM operation to JSON, either as a plain string or, through
 * ConvertWithLimit, as an RmConversionResult.
 */
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.RMHost.Enums;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmXmlToJsonConverter
    {
        string Convert(string xmlData, RMOperations rmOperation);

        RmConversionResult ConvertWithLimit(string xmlData, RMOperations rmOperation);
    }
}
