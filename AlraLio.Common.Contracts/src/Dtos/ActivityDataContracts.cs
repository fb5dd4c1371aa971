/*
 * Defines the base activity contract that every activity DTO derives from, plus the history link
 * between an activity and a product version. ActivityEntityBaseDto is serialized with
 * DataContractSerializer, and the KnownType list lets it read and write subclasses through members
 * typed as the base, such as SharedActivitiesDto.ActivityEntityBase. Several initializers set
 * defaults for new objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    /// <summary>
    /// Any new activity subclass sent through a base-typed member must be added here, or
    /// DataContractSerializer rejects it as an unknown type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ScriptSqlDto))]
    [KnownType(typeof(DataBaseActivityDto))]
    [KnownType(typeof(WinFormRecordDto))]
    [KnownType(typeof(CSharpCodeDto))]
    [KnownType(typeof(WebAutomation.WebAutomationCypressDto))]
    [KnownType(typeof(AliasDto))]
    [KnownType(typeof(DataBaseCompareDto))]
    [KnownType(typeof(DataBaseRestoreDto))]
    [KnownType(typeof(FileComparerDto))]
    [KnownType(typeof(RestTestDto))]
    [KnownType(typeof(WebServicesDto))]
    [KnownType(typeof(TestPlanDto))]
    [KnownType(typeof(RMTestSuiteDto))]
    public class ActivityEntityBaseDto
    {
        /// <summary>
        /// Order 1 members are written before the Order 3 ones, and members with the same Order are
        /// written alphabetically.
        /// </summary>
        [DataMember(Order = 1)]
        public int Id { get; set; }

        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 1)]
        public string Description { get; set; }

        [DataMember(Order = 3)]
        public int AccountId { get; set; }

        [DataMember(Order = 3)] public ICollection<SharedActivitiesDto> SharedActivities { get; set; }

        [DataMember(Order = 3)]
        public virtual ICollection<ActivityHistoryDto> ActivityHistories { get; set; }

        [DataMember(Order = 3)]
        public virtual ICollection<TagActivityDto> TagActivities { get; set; }

        [DataMember(Order = 3)]
        public ProductDto Product { get; set; }

        [DataMember(Order = 3)]
        public DateTime CreatedOn { get; set; }

        [DataMember(Order = 3)]
        public DateTime? UpdatedOn { get; set; }

        [DataMember(Order = 3)]
        public AccountDto UpdatedBy { get; set; }

        [DataMember(Order = 3)]
        public CodeCoverageExecutionDto CodeCoverageExecution { get; set; }

        /// <summary>
        /// DataContractSerializer does not run initializers, so these defaults apply only to
        /// objects built with new, not to deserialized ones.
        /// </summary>
        [DataMember(Order = 3)]
        public bool IsDefaultVersion { get; set; } = true;

        [DataMember(Order = 3)]
        public bool ExecuteIC { get; set; } = false;

        [DataMember(Order = 3)]
        public bool IsExecutable { get; set; } = false;

        [DataMember(Order = 3)]
        public int ProductId { get; set; } = 9;
    }

    /// <summary>
    /// Has no DataContract attributes; it pairs an activity with a product version through ids and
    /// navigation properties.
    /// </summary>
    public class ActivityHistoryDto
    {
        public int ActivityEntityBaseId { get; set; }

        public virtual ActivityEntityBaseDto ActivityEntityBase { get; set; }

        public int ActivityId { get; set; }

        public virtual ActivityEntityBaseDto Activity { get; set; }

        public int ProductVersionId { get; set; }

        public virtual ProductVersionDto ProductVersion { get; set; }
    }
}
