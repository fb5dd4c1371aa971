/*
 * Sets up AutoMapper conversions between business entities and their DTOs in one Profile, so a
 * mapper configuration can load every map at once. Most pairs are mapped both ways by matching
 * member names. The exceptions ignore navigation members so linked graphs are not copied, turn an
 * account into a display name, turn enum values into their names, or convert parameter lists
 * between JSON text on the entity and arrays on the DTO. Base-type maps list their derived pairs
 * with Include, so a base-typed mapping picks the derived map by runtime type, and the base map's
 * member settings carry over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Newtonsoft.Json;
using AlraLio.Business.Entities;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Common.Contracts.EnumContracts;


namespace AlraLio.Data.Mappers
{
    public class MappingProfile : Profile
    {
        /// <summary>
        /// All maps are registered here once; at mapping time only the MapFrom lambdas below run
        /// against each source object.
        /// </summary>
        public MappingProfile()
        {
            //Map entity to dto.
            CreateMap<AccountDto, Account>();
            // Pairs with no member rules copy only members whose names match on both sides; a
            // member on only one side is not filled.
            CreateMap<Account, AccountDto>();
            CreateMap<WinFormActionBaseDataDto, WinFormActionBaseData>();
            CreateMap<WinFormActionBaseData, WinFormActionBaseDataDto>();
            CreateMap<WinFormRecordActionDto, WinFormRecordAction>();
            CreateMap<WinFormRecordAction, WinFormRecordActionDto>();
            CreateMap<ProductVersionDto, ProductVersion>();
            CreateMap<ProductVersion, ProductVersionDto>();
            // DataBaseActivity is itself a base for four kinds, so a DataBaseActivityDto whose
            // runtime type is ScriptSqlDto maps to a ScriptSql, not a bare DataBaseActivity. Each
            // included pair still needs its own CreateMap, as declared just below.
            CreateMap<DataBaseActivityDto, DataBaseActivity>()
                .Include<ScriptSqlDto, ScriptSql>()
                .Include<DataBaseRestoreDto, DataBaseRestore>()
                .Include<DataBaseCompareDto, DataBaseCompare>()
                .Include<AliasDto, Alias>();

            CreateMap<DataBaseActivity, DataBaseActivityDto>()
                .Include<ScriptSql, ScriptSqlDto>()
                .Include<DataBaseRestore, DataBaseRestoreDto>()
                .Include<DataBaseCompare, DataBaseCompareDto>()
                .Include<Alias, AliasDto>();

            CreateMap<ScriptSqlDto, ScriptSql>();
            CreateMap<ScriptSql, ScriptSqlDto>();
            CreateMap<AliasDto, Alias>();
            CreateMap<Alias, AliasDto>();
            CreateMap<DataBaseRestoreDto, DataBaseRestore>();
            CreateMap<DataBaseRestore, DataBaseRestoreDto>();
            CreateMap<DataBaseCompareDto, DataBaseCompare>();
            CreateMap<DataBaseCompare, DataBaseCompareDto>();
            CreateMap<ProductDto, Product>();
            CreateMap<Product, ProductDto>();

            // WinFormRecordActions is ignored both ways, so the destination's action list keeps
            // its existing or default value and actions go through the WinFormRecordAction maps
            // instead.
            CreateMap<WinFormRecordDto, WinFormRecord>()
                .ForMember(dest => dest.WinFormRecordActions, opt => opt.Ignore());
            CreateMap<WinFormRecord, WinFormRecordDto>()
                .ForMember(dest => dest.WinFormRecordActions, opt => opt.Ignore());
                                       
            CreateMap<TestPlanDto, TestPlan>()
                .ForMember(dest => dest.Root, opt => opt.Ignore());
            // Root is ignored, and AccountName joins the owning account's FirstName and LastName
            // with one space: first name X and last name Y give "X Y".
            CreateMap<TestPlan, TestPlanDto>()
                .ForMember(dest => dest.Root, opt => opt.Ignore())
                .ForMember(dest => dest.AccountName, opt => opt.MapFrom(src => $"{src.Account.FirstName} {src.Account.LastName}"));

            CreateMap<CSharpCodeDto, CSharpCode>()
                .ForMember(dest => dest.ReferenceAssemblies, opt => opt.Ignore());
            // RatingValue sums every rating's RatingValue: ratings 5, 3 and -1 give 7, and a null
            // or empty Ratings collection gives 0. CreatedBy joins the account's names with one
            // space, and ReferenceAssemblies is ignored in both directions.
            CreateMap<CSharpCode, CSharpCodeDto>()
                .ForMember(dest => dest.RatingValue, opt => opt.MapFrom(src => src.Ratings != null ? src.Ratings.Sum(r=>r.RatingValue): 0))
                .ForMember(dest => dest.CreatedBy, opt => opt.MapFrom(src => $"{src.Account.FirstName} {src.Account.LastName}"))
                .ForMember(dest => dest.ReferenceAssemblies, opt => opt.Ignore());

            CreateMap<ReferenceAssemblyDto, ReferenceAssembly>();
            CreateMap<ReferenceAssembly, ReferenceAssemblyDto>();

            //Mapping for embedded entities
            CreateMap<ActivityEntityBaseDto, ActivityEntityBase>()
                .Include<WinFormRecordDto, WinFormRecord>()
                .Include<DataBaseActivityDto, DataBaseActivity>()
                .Include<ScriptSqlDto, ScriptSql>()
                .Include<DataBaseRestoreDto, DataBaseRestore>()
                .Include<CSharpCodeDto, CSharpCode>()
                .Include<FileComparerDto, FileComparer>()
                .Include<RestTestDto, RestTest>()
                .Include<WebServicesDto, WebServices>()
                .ForMember(dest => dest.UpdatedBy, opt => opt.Ignore());
            // Unlike the reverse base map, this one also includes TestPlan, so a TestPlan mapped
            // as ActivityEntityBase yields a TestPlanDto with its AccountName. UpdatedBy becomes a
            // new AccountDto holding only FirstName, LastName and Status, with other members at
            // their defaults. Included maps inherit this, while the reverse base map and its
            // included maps ignore UpdatedBy.
            CreateMap<ActivityEntityBase, ActivityEntityBaseDto>()
                .Include<TestPlan, TestPlanDto>()
                .Include<WinFormRecord, WinFormRecordDto>()
                .Include<DataBaseActivity, DataBaseActivityDto>()
                .Include<ScriptSql, ScriptSqlDto>()
                .Include<DataBaseRestore, DataBaseRestoreDto>()
                .Include<CSharpCode, CSharpCodeDto>()
                .Include<FileComparer, FileComparerDto>()
                .Include<RestTest, RestTestDto>()
                .Include<WebServices, WebServicesDto>()
                .ForMember(dest => dest.UpdatedBy, opt => opt.MapFrom(src =>
                    new AccountDto
                    {
                        FirstName = src.UpdatedBy.FirstName,
                        LastName = src.UpdatedBy.LastName,
                        Status = src.UpdatedBy.Status
                    }));

            CreateMap<ScheduleDto, Schedule>();
            CreateMap<Schedule, ScheduleDto>();

            // ActivityEntityBase is ignored only from DTO to entity, so a schedule entry's
            // activity is read out but not written back by this map.
            CreateMap<ScheduleActivityDto, ScheduleActivity>()
                .ForMember(dest => dest.ActivityEntityBase, opt => opt.Ignore());
            CreateMap<ScheduleActivity, ScheduleActivityDto>();

            // Only the entity-to-DTO direction is configured; Name is taken from the linked Tag,
            // so a Tag named "nightly" gives a DTO Name of "nightly".
            CreateMap<ScheduleTag, ScheduleTagDto>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(x => x.Tag.Name));
            
            CreateMap<DaysOfWeekDto, DaysOfWeek>();
            CreateMap<DaysOfWeek, DaysOfWeekDto>();

            CreateMap<RatingDto, Rating>();
            CreateMap<Rating, RatingDto>();

            CreateMap<ServerDto, Server>();
            CreateMap<Server, ServerDto>();

            CreateMap<FileComparerDto, FileComparer>();
            CreateMap<FileComparer, FileComparerDto>();

            // The shared activity is skipped both ways, and the DTO-to-entity direction also skips
            // Account, leaving those members unchanged on the destination.
            CreateMap<SharedActivities, SharedActivitiesDto>()
                .ForMember(dest => dest.ActivityEntityBase, opt => opt.Ignore());
            CreateMap<SharedActivitiesDto, SharedActivities>()
                .ForMember(dest => dest.ActivityEntityBase, opt => opt.Ignore())
                .ForMember(dest => dest.Account, opt => opt.Ignore());

            // Each parameter list is held on the entity as JSON text and decoded here into an
            // array of string key/value pairs, passing TypeNameHandling.None.
            CreateMap<RestTest, RestTestDto>()
                .ForMember(dto => dto.UrlParameters, m => m.MapFrom(e => e.UrlParameters.JsonDeserialize<KeyValuePair<string,string>[]>(TypeNameHandling.None)))
                .ForMember(dto => dto.HeaderParameters, m => m.MapFrom(e => e.HeaderParameters.JsonDeserialize<KeyValuePair<string, string>[]>(TypeNameHandling.None)))
                .ForMember(dto => dto.BodyFormDataParameters, m => m.MapFrom(e => e.BodyFormDataParameters.JsonDeserialize<KeyValuePair<string, string>[]>(TypeNameHandling.None)))
                .ForMember(dto => dto.CookiesParameters, m => m.MapFrom(e => e.CookiesParameters.JsonDeserialize<KeyValuePair<string, string>[]>(TypeNameHandling.None)));

            // The reverse direction encodes each array back to JSON text, passing
            // TypeNameHandling.All, under which Newtonsoft writes type names into the output.
            CreateMap<RestTestDto, RestTest>()
                .ForMember(dest => dest.UrlParameters, m => m.MapFrom(e => e.UrlParameters.JsonSerialize<KeyValuePair<string, string>[]>(TypeNameHandling.All)))
                .ForMember(dest => dest.HeaderParameters, m => m.MapFrom(e => e.HeaderParameters.JsonSerialize<KeyValuePair<string, string>[]>(TypeNameHandling.All)))
                .ForMember(dest => dest.BodyFormDataParameters, m => m.MapFrom(e => e.BodyFormDataParameters.JsonSerialize<KeyValuePair<string, string>[]>(TypeNameHandling.All)))
                .ForMember(dest => dest.CookiesParameters, m => m.MapFrom(e => e.CookiesParameters.JsonSerialize<KeyValuePair<string, string>[]>(TypeNameHandling.All)));

            CreateMap<BasicAuth, BasicAuthDto>();
            CreateMap<BasicAuthDto, BasicAuth>();
            CreateMap<DigestAuth, DigestAuthDto>();
            CreateMap<DigestAuthDto, DigestAuth>();
            CreateMap<OAuth1, OAuth1Dto>();
            CreateMap<OAuth1Dto, OAuth1>();
            CreateMap<OAuth2, OAuth2Dto>();
            CreateMap<OAuth2Dto, OAuth2>();
            // ServicesValidation follows the same pattern: JSON text on the entity and a
            // WebServiceValidation array on the DTO, decoded with None and encoded by the next map
            // with All.
            CreateMap<WebServices, WebServicesDto>()
                .ForMember(dto => dto.ServicesValidation, m => m.MapFrom(e => e.ServicesValidation.JsonDeserialize<WebServiceValidation[]>(TypeNameHandling.None)));

            CreateMap<WebServicesDto, WebServices>()
                .ForMember(dest => dest.ServicesValidation, m => m.MapFrom(e => e.ServicesValidation.JsonSerialize<WebServiceValidation[]>(TypeNameHandling.All)));

            CreateMap<WebServiceProperties, WebServicePropertiesDto>();
            CreateMap<WebServicePropertiesDto, WebServiceProperties>();

            // Both directions skip ActivityEntityBase and Activity, so history records map only
            // their own fields and neither pull in nor overwrite the linked activity.
            CreateMap<ActivityHistory, ActivityHistoryDto>()
                .ForMember(dest => dest.ActivityEntityBase, opt => opt.Ignore())
                .ForMember(dest => dest.Activity, opt => opt.Ignore());

            CreateMap<ActivityHistoryDto, ActivityHistory>()
                .ForMember(dest => dest.ActivityEntityBase, opt => opt.Ignore())
                .ForMember(dest => dest.Activity, opt => opt.Ignore());

            CreateMap<Tag, TagDto>();
            // Name is taken from the linked Tag, the same way as for schedule tags.
            CreateMap<TagActivity, TagActivityDto>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Tag.Name));
            CreateMap<TagDto, Tag>();
            CreateMap<TagActivityDto, TagActivity>();

            // Table is ignored from entity to DTO only; the reverse map copies members by name.
            CreateMap<Mock, MockDto>()
                .ForMember(dest => dest.Table, map => map.Ignore());
            CreateMap<MockDto, Mock>();

            // RequestedCollectionUserName joins the requesting account's names with one space.
            // CollectedByUserName does the same but gives an empty string when CollectedBy is
            // null. Status is the enum member's name from Enum.GetName, which gives null for a
            // value with no named member. ManualStatusHistoryCount counts history entries with
            // LINQ Count.
            CreateMap<CodeCoverageExecution, CodeCoverageExecutionDto>()
                .ForMember(dest => dest.RequestedCollectionUserName,
                    opt => opt.MapFrom(src => $"{src.RequestedCollectionAccount.FirstName} {src.RequestedCollectionAccount.LastName}"))
                .ForMember(dest => dest.CollectedByUserName,
                    opt => opt.MapFrom(src => src.CollectedBy == null ? "" : $"{src.CollectedBy.FirstName} {src.CollectedBy.LastName}"))
                .ForMember(dest => dest.Status,
                    opt => opt.MapFrom(src => Enum.GetName(typeof(CodeCoverageExecutionStatus), src.Status)))
                .ForMember(dest => dest.ManualStatusHistoryCount,
                    opt => opt.MapFrom(src => src.ManualStatusHistory.Count())); 
            CreateMap<CodeCoverageExecutionDto, CodeCoverageExecution>();

            // OldStatus and NewStatus become enum names as Status does above, and ChangedBy joins
            // the changing account's names with one space. This profile has no DTO-to-entity map
            // for history entries.
            CreateMap<CodeCoverageManualStatusHistory, CodeCoverageManualStatusHistoryDto>()
                .ForMember(dest => dest.OldStatus,
                    opt => opt.MapFrom(src => Enum.GetName(typeof(CodeCoverageExecutionStatus), src.OldStatus)))
                .ForMember(dest => dest.NewStatus,
                    opt => opt.MapFrom(src => Enum.GetName(typeof(CodeCoverageExecutionStatus), src.NewStatus)))
                .ForMember(dest => dest.ChangedBy,
                    opt => opt.MapFrom(src => $"{src.ChangedBy.FirstName} {src.ChangedBy.LastName}"));
                                                                          
        }
    }
}
