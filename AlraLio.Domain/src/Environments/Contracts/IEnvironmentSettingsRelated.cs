/*
 * Links an entity to one environment settings record by id and navigation.
 */
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Environments.Contracts
{
    public interface IEnvironmentSettingsRelated
    {
        long EnvironmentId { get; set; }
        EnvironmentSettings Environment { get; set; }
    }
}
