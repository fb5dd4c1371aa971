/*
 * Request and response contracts for trying to compile C# code. The request carries the code and
 * extra assembly references, and the response reports success and the compiler messages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts.Dtos
{

    [DataContract]
    public class CSharpCodeCompilationAttemptRequestDto
    {
        [DataMember(Order = 3)] public string Code{ get; set; }

        /// <summary>
        /// Starts empty so callers can enumerate it without a null check, but a deserialized
        /// request keeps null when the member is absent, since initializers do not run then.
        /// </summary>
        [DataMember(Order = 3)] public IEnumerable<ReferenceAssemblyInputDto> CustomAssemblies { get; set; } = Enumerable.Empty<ReferenceAssemblyInputDto>();
    }

    public class ReferenceAssemblyInputDto
    {
        [DataMember(Order = 3)] public string Path { get; set; }
        [DataMember(Order = 3)] public string FullName { get; set; }
    }



    [DataContract]
    public class CSharpCodeCompilationAttemptResponseDto : DataContractBase
    {
        [DataMember(Order = 3)]
        public bool IsCompilationSuccessful { get; private set; }

        [DataMember(Order = 3)]
        public List<string> CompilationMessages { get; private set; } = new List<string>();



        public CSharpCodeCompilationAttemptResponseDto(bool isCompilationSuccessful, List<string> compilationMessages)
        {
            this.IsCompilationSuccessful = isCompilationSuccessful;
            this.CompilationMessages.AddRange(compilationMessages);
        }
    }
}
