/*
 * Wraps a System.Diagnostics.Process so callers can kill it, wait for it and read its captured
 * output. StartProcess is the path for creating new processes. It attaches line handlers that
 * append to locked StringBuilders, starts the process, begins asynchronous reads, and passes the
 * builders to the private constructor. The public constructors wrap existing processes without
 * capture, so their output properties return empty strings. The wrapper owns the Process and
 * disposes it along with itself.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace AlraLio.Engine.Applications
{
    public class ProcessResource : IProcessResource
    {
        private readonly Process _process;
        /// <summary>
        /// Null when the matching stream was not redirected. Otherwise it is filled line by line
        /// from the process's output events.
        /// </summary>
        private readonly StringBuilder _standardOutput;
        private readonly StringBuilder _standardError;
        /// <summary>
        /// Makes Dispose release the Process at most once.
        /// </summary>
        private bool _isDisposed;

        public IStartProcessInput StartParams { get; private set; }

        public int Pid { get; }
        public string ProcessName { get; }
        public DateTime StartTime { get; }

        public bool HasExited => _process.HasExited;
        /// <summary>
        /// Reads ExitCode only once HasExited is true, because Process.ExitCode throws while the
        /// process is still running.
        /// </summary>
        public int? ExitCode => _process.HasExited ? _process.ExitCode : new int?();
        /// <summary>
        /// Handlers may still be appending when this is read. WaitForExit finishes the streams
        /// first.
        /// </summary>
        public string StandardOutput => _standardOutput?.ToString() ?? string.Empty;
        public string StandardError => _standardError?.ToString() ?? string.Empty;

        public ProcessResource(Process process)
            : this(process, null, null, null)
        { }

        public ProcessResource(Process process, IStartProcessInput startParams)
            : this(process, startParams, null, null)
        {
        }

        private ProcessResource(Process process,
            IStartProcessInput startParams,
            StringBuilder standardOutput,
            StringBuilder standardError)
        {
            _process = process ?? throw new ArgumentNullException(nameof(process));
            StartParams = startParams;
            _standardOutput = standardOutput;
            _standardError = standardError;

            // Read once here, so they stay available after the process exits or is disposed. On
            // Linux a process that already exited (e.g. "git --version") has nothing left to read
            // them from, so they stay unset.
            Pid = process.Id;
            try
            {
                ProcessName = process.ProcessName;
                StartTime = _process.StartTime;
            }
            catch (InvalidOperationException) when (process.HasExited)
            {
            }
        }

        /// <summary>
        /// Handlers are attached before Start, and the Begin...ReadLine calls come after it,
        /// because Process does not allow asynchronous reads to begin before the process has
        /// started.
        /// </summary>
        public static IProcessResource StartProcess(ProcessStartInfo startInfo, IStartProcessInput startParams)
        {
            var process = new Process { StartInfo = startInfo };
            var standardOutput = startParams.RedirectStandardOutput ? new StringBuilder() : null;
            var standardError = startParams.RedirectStandardError ? new StringBuilder() : null;

            if (standardOutput != null)
            {
                process.OutputDataReceived += (_, args) =>
                {
                    // A null Data value marks the end of the stream, so nothing is appended for
                    // it.
                    if (args.Data != null)
                    {
                        // Output events arrive on thread-pool threads, so appends are serialized
                        // by locking the builder itself.
                        lock (standardOutput)
                        {
                            standardOutput.AppendLine(args.Data);
                        }
                    }
                };
            }

            if (standardError != null)
            {
                process.ErrorDataReceived += (_, args) =>
                {
                    if (args.Data != null)
                    {
                        lock (standardError)
                        {
                            standardError.AppendLine(args.Data);
                        }
                    }
                };
            }

            // Process.Start returns false when no new process was created, for example when the
            // shell reuses an existing one.
            if (!process.Start())
            {
                throw new InvalidOperationException("Não foi possível iniciar o processo " + startInfo.FileName);
            }

            if (standardOutput != null)
            {
                process.BeginOutputReadLine();
            }

            if (standardError != null)
            {
                process.BeginErrorReadLine();
            }

            return new ProcessResource(process, startParams, standardOutput, standardError);
        }

        public void Kill()
        {
            var currentProcess = Process.GetCurrentProcess();
            // Refuses to kill the hosting process itself, which pid-based and name-based closes
            // could otherwise match.
            if (_process.Id == currentProcess.Id)
            {
                throw new InvalidOperationException("A operação de fechar processo foi cancelada, pois, resultaria em fechar o agente do Nimbus Testador");
            }
            // A process that has already exited is left alone, so Kill on an ended process does
            // nothing.
            if (!_process.HasExited)
            {
                _process.Kill();

                // Process.Kill does not wait for termination, so HasExited can still be false
                // here. On Windows a forced tree kill by PID follows, and this call blocks until
                // that command finishes. On other platforms nothing more is done.
                if (!_process.HasExited)
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        var killerStartInfo = new ProcessStartInfo
                        {
                            FileName = "cmd",
                            Verb = "runas",
                            CreateNoWindow = true,
                            Arguments = $"/C TASKKILL /T /F /PID {Pid}"
                        };

                        using (var killer = Process.Start(killerStartInfo))
                        {
                            killer.WaitForExit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Waiting is skipped for a process that has already exited, but EnsureStreamsCompleted
        /// still runs so redirected output is complete before callers read it.
        /// </summary>
        public void WaitForExit()
        {
            if (_process != null && !_process.HasExited)
            {
                _process.WaitForExit();
            }
            EnsureStreamsCompleted();
        }

        /// <summary>
        /// Returns false on timeout without touching the streams. Returns true once the process has
        /// exited, after the redirected output has been drained.
        /// </summary>
        public bool WaitForExit(int milliseconds)
        {
            if (_process != null && !_process.HasExited)
            {
                var exited = _process.WaitForExit(milliseconds);
                if (exited)
                {
                    EnsureStreamsCompleted();
                }

                return exited;
            }
            EnsureStreamsCompleted();
            return true;
        }

        /// <summary>
        /// The parameterless Process.WaitForExit also waits for the asynchronous output and error
        /// readers to reach end of stream, which the timed overload does not do. Calling it after
        /// exit therefore makes StandardOutput and StandardError final.
        /// </summary>
        private void EnsureStreamsCompleted()
        {
            // Wrapped processes have no start input and no capture, so there is nothing to drain.
            if (StartParams == null) return;

            if (StartParams.RedirectStandardOutput || StartParams.RedirectStandardError)
            {
                _process.WaitForExit();
            }
        }

        /// <summary>
        /// Only the disposing path releases anything. StartParams is cleared so the start input is
        /// no longer referenced.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    _process.Dispose();
                    StartParams = null;
                }

                _isDisposed = true;
            }
        }

        public void Dispose()
        {
            // Não mudar esse código. Coloque o código de limpeza em 'Dispose(bool disposing)', pois precisamos
            // manter a convenção
            Dispose(disposing: true);
        }
    }
}
