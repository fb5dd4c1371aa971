/*
 * Request model holding the uploaded files submitted for import analysis.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace AlraLio.Host.Services.Rest.Import.Inputs
{
    public class GraphProjectAnalyzeInput
    {
        public List<IFormFile> Files { get; set; }
    }
}
