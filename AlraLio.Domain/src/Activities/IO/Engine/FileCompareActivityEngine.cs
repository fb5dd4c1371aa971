using System;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.ActivityTests;
using AlraLio.Engine.IO;

namespace AlraLio.Domain.Activities.IO.Engine
{
    /// <summary>
    /// Compares the two files and records the result as a resource and a test. A missing file
    /// throws, and the executor then marks the activity failed with its message.
    /// </summary>
    public class FileCompareActivityEngine : IActivityEngine<FileCompareActivity>
    {
        private readonly IFileComparer _comparer;

        public FileCompareActivityEngine(IFileComparer comparer)
        {
            _comparer = comparer ?? throw new ArgumentNullException(nameof(comparer));
        }

        public void Execute(IActivityContext<FileCompareActivity> context)
        {
            context.CancellationToken.ThrowIfCancellationRequested();

            var activity = context.Activity;
            activity.LeftFilePath = context.SetEnviromentVariables(activity.LeftFilePath);
            activity.RightFilePath = context.SetEnviromentVariables(activity.RightFilePath);

            context.Status.AddStage(1, $"Comparando o arquivo \"{activity.LeftFilePath}\" com o arquivo \"{activity.RightFilePath}\"");

            var result = _comparer.Compare(activity, context.CancellationToken);

            context.Resources.Add(result);
            context.Tests.Add(result.AreEquals, $"Os arquivos \"{activity.LeftFilePath}\" e \"{activity.RightFilePath}\" devem ser iguais");
        }
    }
}
