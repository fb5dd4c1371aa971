/*
 * Maps each activity DTO type to the closed generic IActivityHandler interface for its matching
 * entity and DTO pair. Code can then pick the handler type for a DTO from its runtime type through
 * a single dictionary lookup.
 */
using AlraLio.Host.Services.Core.Activities.Generics;
using System;
using System.Collections.Generic;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Dtos.Activities.IO;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Dtos.Activities.CSharpCode;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Dtos.Activities.Soap;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Dtos.Activities.Cypress;

namespace AlraLio.Host.Services.Rest.Import.Mappings
{
    public static class ImportActivityMapping
    {
        /// <summary>
        /// Lookup uses exact Type equality, so a DTO subclass will not match its base entry, and a
        /// DTO type without an entry causes a failed lookup. For example,
        /// typeof(CypressActivityDto) yields typeof(IActivityHandler&lt;CypressActivity,
        /// CypressActivityDto&gt;). Each value is an interface type, so an implementation must be
        /// resolved for it before use. The initializer calls Add for each of the eleven pairs, so a
        /// duplicated key would throw while the class initializes. Any new activity DTO needs its
        /// own entry here.
        /// </summary>
        public static Dictionary<Type, Type> InputToActivityCreatorMapping = new Dictionary<Type, Type>()
        {
            { typeof(CSharpCodeActivityDto), typeof(IActivityHandler<CSharpCodeActivity, CSharpCodeActivityDto>) },
            { typeof(HttpRequestsActivityDto), typeof(IActivityHandler<HttpRequestsActivity, HttpRequestsActivityDto>) },
            { typeof(DirectoryCompareActivityDto), typeof(IActivityHandler<DirectoryCompareActivity, DirectoryCompareActivityDto>) },
            { typeof(FileCompareActivityDto), typeof(IActivityHandler<FileCompareActivity, FileCompareActivityDto>) },
            { typeof(RdbCompareActivityDto), typeof(IActivityHandler<RdbCompareActivity, RdbCompareActivityDto>) },
            { typeof(RdbRestoreActivityDto), typeof(IActivityHandler<RdbRestoreActivity, RdbRestoreActivityDto>) },
            { typeof(RdbScriptActivityDto), typeof(IActivityHandler<RdbScriptActivity, RdbScriptActivityDto>) },
            { typeof(SoapRequestsActivityDto), typeof(IActivityHandler<SoapRequestsActivity, SoapRequestsActivityDto>) },
            { typeof(WinFormsScriptActivityDto), typeof(IActivityHandler<WinFormsScriptActivity, WinFormsScriptActivityDto>) },
            { typeof(GraphProjectActivityDto), typeof(IActivityHandler<GraphProjectActivity, GraphProjectActivityDto>) },
            { typeof(CypressActivityDto), typeof(IActivityHandler<CypressActivity, CypressActivityDto>) },
        };
    }
}
