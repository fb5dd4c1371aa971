using System;
using System.Linq;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.ActivityTests;
using AlraLio.Engine.IO;

namespace AlraLio.Domain.Activities.IO.Engine
{
    /// <summary>
    /// Compares the two directories, records each file that is not identical as a stage, and the
    /// overall result as a resource and a test. A missing directory throws, and the executor then
    /// marks the activity failed with its message.
    /// </summary>
    public class DirectoryCompareActivityEngine : IActivityEngine<DirectoryCompareActivity>
    {
        private readonly IFileComparer _comparer;

        public DirectoryCompareActivityEngine(IFileComparer comparer)
        {
            _comparer = comparer ?? throw new ArgumentNullException(nameof(comparer));
        }

        public void Execute(IActivityContext<DirectoryCompareActivity> context)
        {
            context.CancellationToken.ThrowIfCancellationRequested();

            var activity = context.Activity;
            activity.LeftDirectoryPath = context.SetEnviromentVariables(activity.LeftDirectoryPath);
            activity.RightDirectoryPath = context.SetEnviromentVariables(activity.RightDirectoryPath);

            var stage = 1;
            context.Status.AddStage(stage++, $"Comparando o diretório \"{activity.LeftDirectoryPath}\" com o diretório \"{activity.RightDirectoryPath}\"");

            var result = _comparer.Compare(activity, context.CancellationToken);

            foreach (var file in result.Files.Where(x => x.Result != FileDiffResult.Identical))
            {
                context.Status.AddStage(stage++, $"{file.FileName}: {file.Result}");
            }

            context.Resources.Add(result);
            context.Tests.Add(result.AreEquals, $"Os diretórios \"{activity.LeftDirectoryPath}\" e \"{activity.RightDirectoryPath}\" devem ter os mesmos arquivos");
        }
    }
}
