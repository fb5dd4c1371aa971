/*
 * Declares an analyzer that exposes a credential type and label and decides, from a sequence of
 * activities, whether that credential is required.
 */
using AlraLio.Dtos.Activities.Generics;
using System.Collections.Generic;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportCredentialRequirementAnalyzer
    {
        string CredentialType { get; }

        string Label { get; }

        bool IsRequired(IEnumerable<ActivityDto> activities);
    }
}
