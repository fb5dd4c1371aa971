/*
 * Request model holding the uploaded files whose import status is to be checked.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace AlraLio.Host.Services.Rest.Import.Inputs
{
    public class GraphProjectStatusInput
    {
        public ICollection<IFormFile> Files { get; set; }
    }
}
