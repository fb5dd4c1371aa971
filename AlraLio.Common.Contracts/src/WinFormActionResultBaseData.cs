/*
 * Reports the outcome of a WinForm action as a result code plus log text. The constructors accept
 * the code, the log, or both.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class WinFormActionResultBaseData : DataContractBase
    {
        [DataMember(Order = 3)]
        public WinFormActionResultEnum WinFormActionResult { get; set; }

        [DataMember(Order = 3)]
        public string Log { get; set; }

        public bool IsError
        {
            // Derives IsError from the enum name: a value counts as an error if its lowercase name
            // contains "erro". For example, ErrorNotImplemented becomes "errornotimplemented" and
            // counts. This property is not a data member, so it is recomputed from the result code
            // after transfer.
            get { return WinFormActionResult.ToString().ToLower().Contains("erro"); }
        }

        public WinFormActionResultBaseData()
        {
        }

        public WinFormActionResultBaseData(WinFormActionResultEnum winFormActionResult)
        {
            WinFormActionResult = winFormActionResult;
        }

        public WinFormActionResultBaseData(string log)
        {
            Log = log;
        }

        public WinFormActionResultBaseData(WinFormActionResultEnum winFormActionResult, string log)
        {
            WinFormActionResult = winFormActionResult;
            Log = log;
        }

        /// <summary>
        /// Captures the current call stack and appends it to a Portuguese message naming the
        /// control type. The result is returned with ErrorNotImplemented, so IsError is true.
        /// </summary>
        public static WinFormActionResultBaseData GetNotImplementedLog(string controlFullName)
        {
            var st = new StackTrace();
            return new WinFormActionResultBaseData(
                WinFormActionResultEnum.ErrorNotImplemented,
                "Este controle não foi implementado na automação. Tipo do Controle: " + controlFullName +
                ". Stack Trace: " + st);
        }
    }
}
