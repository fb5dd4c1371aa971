/*
 * Declares the asynchronous lookup that the WinForms script activity GraphQL type uses to get an
 * activity's actions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Host.Services.Activities.WinForms.DataLoader
{
    public interface IWinFormsScriptActivityLoader
    {
        Task<IEnumerable<WinFormsAction>> LoadActionsAsync(WinFormsScriptActivity winFormsScript);
    }
}
