/*
 * Rejects a Cypress activity whose custom environment parameter keys name reserved cypress run
 * flags or repeat each other. Keys are trimmed and lowercased into tags, blank keys are ignored,
 * and the tags are checked against the blocked list and for duplicates. With no parameters the
 * result is empty and valid. Otherwise two validation items always come back, one per rule, each
 * carrying its own message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.ValueObjects;

namespace AlraLio.Domain.Activities.Cypress.Validations
{
    public class CypressActivityEnvironmentParamsValidation
        : Validation<CypressActivity>
    {
        /// <summary>
        /// Matched case-insensitively. The list includes the flags the run command builds itself,
        /// such as --browser, --headed, --spec and --reporter, plus cloud, port, project and
        /// lifecycle flags.
        /// </summary>
        public static readonly HashSet<string> BlockedParams = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            // Cypress Run Execution Controls
            "--pass-with-no-tests",
            "--no-runner-ui",
            "--runner-ui",
            "--component",

            // Browser & Display
            "--browser",
            "--headed",
            "--spec",

            // Port & Project
            "--port",
            "-p",
            "--project",
            "-P",

            // Lifecycle
            "--no-exit",
            "--reporter",
            "-r",
            "--quiet",
            "-q",
            "--help",
            "-h",
            "--posix-exit-codes",

            // Cypress Cloud / Recording
            "--record",
            "--key",
            "-k",
            "--group",
            "--tag",
            "-t",
            "--parallel",
            "--auto-cancel-after-failures",
            "--ci-build-id",

            // Project-aware selections
            "--e2e"
        };


        public override ValidationResult Validate(CypressActivity instance)
        {
            if (instance.EnvironmentParams is null ||
                !instance.EnvironmentParams.Any())
            {
                return new ValidationResult();
            }

            var tags = ExtractTags(instance.EnvironmentParams);

            var invalidParams = GetInvalidParams(tags);

            var hasDuplicatedParams = CheckDuplicatedParams(tags);

            // Example: keys --Browser and " --browser " both become --browser, so the first item
            // fails listing --browser twice and the second fails as a duplicate.
            return new ValidationResult(new[]
            {
                new ValidationItem(
                    nameof(CypressActivity.EnvironmentParams),
                    invalidParams.Count == 0,
                    "Os parâmetros customizados não podem conter os seguintes argumentos: " +
                    string.Join(", ", invalidParams)
                ),
                new ValidationItem(
                    nameof(CypressActivity.EnvironmentParams),
                    !hasDuplicatedParams,
                    "Já existe um parâmetro customizado com a mesma tag."
                )
            });
        }





        private static List<string> ExtractTags(IEnumerable<CypressEnvironmentParam> environmentParams)
        {
            return environmentParams
                .Select(param => ExtractParamTag(param.Key))
                .Where(tag => !string.IsNullOrWhiteSpace(tag))
                .ToList();
        }


        private static string ExtractParamTag(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return string.Empty;
            }

            // Lowercasing here makes both the blocked list and the duplicate check treat keys that
            // differ only in case or surrounding spaces as equal.
            return key.ToLower().Trim();
        }


        private static bool CheckDuplicatedParams(IEnumerable<string> tags)
        {
            // The grouping is case-insensitive too, though tags are already lowercased by this
            // point.
            return tags
                .GroupBy(tag => tag, StringComparer.OrdinalIgnoreCase)
                .Any(group => group.Count() > 1);
        }


        private static List<string> GetInvalidParams(IEnumerable<string> tags)
        {
            return tags
                .Where(tag => BlockedParams.Contains(tag))
                .ToList();
        }

    }
}
