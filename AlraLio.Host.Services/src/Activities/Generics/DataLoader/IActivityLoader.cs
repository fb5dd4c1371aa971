/*
 * Declares a single async call that loads an ActivityHeader for a given Activity.
 */
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Host.Services.Activities.Generics.DataLoader
{

    public interface IActivityLoader
    {
        Task<ActivityHeader> LoadActivityHeaderAsync(Activity activity);
    }
}
