/*
 * Starts a command through the application manager as a background process with UTF-8 redirected
 * output. It blocks until the process exits and returns the exit code, both output streams and the
 * elapsed time. Cancellation kills the process, both from a token callback and from the catch in
 * Run, and the OperationCanceledException is rethrown so no result is returned. Once the process
 * has started, its resource is disposed on every path.
 */
using System;
using System.Threading;
using AlraLio.Domain.Activities.Cypress.Dtos;
using AlraLio.Engine.Applications;

namespace AlraLio.Domain.Activities.Cypress.Services;

public class CypressProcessRunner : ICypressProcessRunner
{
    /// <summary>
    /// This is one hour in milliseconds. It is only the length of each wait slice, not an overall
    /// limit: after every slice that ends without exit, the loop checks for cancellation and waits
    /// again.
    /// </summary>
    public const int CYPRESS_TIMEOUT_IN_MILLISECONDS = 3600000;
    
    private readonly IApplicationManager _applicationManager;

    public CypressProcessRunner(IApplicationManager applicationManager)
    {
        _applicationManager = applicationManager ?? throw new ArgumentNullException(nameof(applicationManager));
    }

    /// <summary>
    /// Blocks until the process exits. Cancellation stops the process and ends the wait at once.
    /// </summary>
    public CypressCommandExecutionResultDto Run(CypressCommandDto command, CancellationToken cancellationToken)
    {
        if (command == null)
            throw new ArgumentNullException(nameof(command));

        var processResource = StartProcess(command);
        try
        {
            // Timing starts after Start returns, so Duration does not include process launch.
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                WaitForCompletion(processResource, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // The process is killed if it is still running before the cancellation is passed
                // on to the caller.
                StopProcess(processResource);
                throw;
            }
            
            stopwatch.Stop();

            return new CypressCommandExecutionResultDto
            {
                Command = command,
                ExitCode = processResource.ExitCode,
                StandardOutput = processResource.StandardOutput,
                StandardError = processResource.StandardError,
                Duration = stopwatch.Elapsed
            };
        }
        finally
        {
            (processResource as IDisposable)?.Dispose();
        }
    }

    private IProcessResource StartProcess(CypressCommandDto command)
    {
        return _applicationManager.Start(new StartProcessInput
        {
            FilePath = command.FilePath,
            Arguments = command.Arguments,
            WorkingDirectory = command.WorkingDirectory,
            RunInBackground = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            OutputEncoding = System.Text.Encoding.UTF8
        });
    }

    private static void WaitForCompletion(IProcessResource resource, CancellationToken cancellationToken)
    {
        // The registration kills the process as soon as the token fires, which makes WaitForExit
        // return without waiting out the hour. A token that is already cancelled runs the callback
        // immediately. The using unregisters the callback once waiting ends.
        using (cancellationToken.Register(() => StopProcess(resource)))
        {
            while (!resource.WaitForExit(CYPRESS_TIMEOUT_IN_MILLISECONDS))
            {
                cancellationToken.ThrowIfCancellationRequested();
            }
        }
        // If the token fired, this throws even though the process has ended. That makes a
        // cancellation kill surface as an exception rather than as a result.
        cancellationToken.ThrowIfCancellationRequested();
    }

    private static void StopProcess(IProcessResource resource)
    {
        // The HasExited check avoids calling Kill on a process that has already ended.
        if (!resource.HasExited)
            resource.Kill();
    }
}
