/*
 * One-way notifications the WinForm manager service sends to its duplex client when a form opens
 * or closes, a dialog opens, or the application exits; the service does not wait for the client.
 */
using System.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [ServiceContract]
    public interface IWinFormManagerCallback
    {
        [OperationContract(IsOneWay = true)]
        void FormOpening(WinFormControlBaseData winFormControlBase);

        [OperationContract(IsOneWay = true)]
        void FormClosing(WinFormControlBaseData winFormControlBase);

        [OperationContract(IsOneWay = true)]
        void DialogOpening(DialogBoxData dialogBoxData);

        [OperationContract(IsOneWay = true)]
        void ApplicationExiting();
    }
}
