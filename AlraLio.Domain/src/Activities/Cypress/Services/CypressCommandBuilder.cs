/*
 * Accumulates an executable, a working directory and a list of arguments, then produces a command
 * DTO holding display text plus the file and arguments to start a process with. Callers reset it
 * with WithNewInstance, set the directory and executable, add arguments or options, and call
 * Build. Build throws if the executable or directory is missing. On Windows the command is wrapped
 * in cmd.exe /c, elsewhere the executable is started directly, and quoted option values are
 * escaped to match each platform.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Activities.Cypress.Dtos;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public class CypressCommandBuilder
        : Builder<CypressCommandDto>,
        ICypressCommandBuilder
    {
        /// <summary>
        /// Arguments in insertion order, already trimmed or quoted; Build joins them with single
        /// spaces.
        /// </summary>
        private readonly List<string> _arguments;

        private string _executable;

        private static bool IsWindows =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows);


        public CypressCommandBuilder()
        {
            _arguments = new List<string>();
        }


        public ICypressCommandBuilder WithExecutable(string executable)
        {
            if (string.IsNullOrWhiteSpace(executable))
            {
                throw new ArgumentException("O executável é obrigatório", nameof(executable));
            }

            _executable = executable.Trim();

            return this;
        }


        public ICypressCommandBuilder WithWorkingDirectory(string workingDirectory)
        {
            // The directory must already exist when set, so a missing workspace fails here rather
            // than when the process starts.
            if (string.IsNullOrWhiteSpace(workingDirectory) || !Directory.Exists(workingDirectory))
            {
                throw new ArgumentException("O diretório do repositório Cypress não existe", nameof(workingDirectory));
            }

            _instance.WorkingDirectory = workingDirectory;

            return this;
        }


        public ICypressCommandBuilder AddArgument(string value)
        {
            // Blank values are dropped silently rather than rejected, and kept values are trimmed.
            if (!string.IsNullOrWhiteSpace(value))
            {
                _arguments.Add(value.Trim());
            }

            return this;
        }


        public ICypressCommandBuilder AddArguments(IEnumerable<string> values)
        {
            if (values is null)
            {
                return this;
            }

            foreach (var value in values)
            {
                AddArgument(value);
            }

            return this;
        }


        public ICypressCommandBuilder AddOption(string option)
        {
            return AddArgument(option);
        }


        /// <summary>
        /// The option name follows AddArgument's rules, but the value is always added, even when
        /// null or blank, as a quoted string; null becomes an empty pair of quotes.
        /// </summary>
        public ICypressCommandBuilder AddOption(string option, string value)
        {
            AddOption(option);

            // Valor entre aspas para preservar caminhos, paths, etc
            _arguments.Add(Quote(value));

            return this;
        }


        public override CypressCommandDto Build()
        {
            EnsureState();

            var commandParts = new List<string>
            {
                _executable
            };

            commandParts.AddRange(_arguments);

            var displayCommand = string.Join(" ", commandParts);

            _instance.DisplayCommand = displayCommand;

            // Example: executable npm with arguments install and cypress gives display text npm
            // install cypress. On Windows the process is cmd.exe with /c npm install cypress;
            // elsewhere it is npm with install cypress.
            _instance.FilePath = IsWindows ? "cmd.exe" : _executable;
            _instance.Arguments = IsWindows
                ? $"/c {displayCommand}"
                : string.Join(" ", _arguments);


            return _instance;
        }


        public new void WithNewInstance(CypressCommandDto instance)
        {
            base.WithNewInstance(instance);

            // Clears the arguments and executable kept from the previous command so they do not
            // carry over into the next one built on the same instance.
            _arguments.Clear();
            _executable = null;
        }


        private void EnsureState()
        {
            if (string.IsNullOrWhiteSpace(_executable))
            {
                throw new InvalidOperationException("O executável do comando Cypress não foi informado");
            }

            if (string.IsNullOrWhiteSpace(_instance.WorkingDirectory))
            {
                throw new InvalidOperationException("O diretório de trabalho do comando Cypress não foi informado");
            }

        }


        /// <summary>
        /// Wraps the value in double quotes while counting runs of backslashes. A run before an
        /// embedded quote is doubled and the quote escaped, as two double quotes on Windows or
        /// backslash-quote elsewhere. A run before any other character is kept as is, and a
        /// trailing run is doubled so it cannot escape the closing quote. Example: C:\dir\ becomes
        /// "C:\dir\\".
        /// </summary>
        private static string Quote(string value)
        {
            if (value is null)
            {
                return "\"\"";
            }

            var result = new StringBuilder();
            result.Append('"');

            var backslashes = 0;

            foreach (var c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    result.Append('\\', backslashes * 2);
                    result.Append(IsWindows ? "\"\"" : "\\\"");
                }
                else
                {
                    result.Append('\\', backslashes);
                    result.Append(c);
                }

                backslashes = 0;
            }

            result.Append('\\', backslashes * 2);
            result.Append('"');

            return result.ToString();
        }
    }
}
