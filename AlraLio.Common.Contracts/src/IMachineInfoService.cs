/*
 * WCF contract for reading machine status and processes, listing endpoint addresses, listing and
 * validating web-service operations from a URI or WebServicesDto, and returning a DataTable for a
 * DataBaseCompareDto.
 */
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using AlraLio.Core.Contracts;

namespace AlraLio.Common.Contracts
{
    [ServiceContract]
    public interface IMachineInfoService:IServiceContract
    {
        [OperationContract]
        MachineStatusData GetMachineStatus();

        [OperationContract]
        MachineProcessData[] GetMachineProcess();

        [OperationContract]
        EndPointAddressData[] GetExternalAppToTestAddresses();

        /// <summary>
        /// WCF sends IEnumerable results as a serialized collection, so clients receive fully built
        /// lists.
        /// </summary>
        [OperationContract]
        IEnumerable<Dtos.WebServiceValidation> GetWebServiceOperations(string uri);

        [OperationContract]
        IEnumerable<WebServiceValidationCall> ValidadeWebServiceContract(Dtos.WebServicesDto webServiceInfo);

        [OperationContract]
        DataTable MockData(AlraLio.Common.Contracts.Dtos.DataBaseCompareDto dataBaseCompare);
    }
}
