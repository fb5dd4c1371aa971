/*
 * Fluent builder that fills a Cypress activity: each setter writes to the instance held by the
 * base builder and returns this for chaining. The constructor registers four validation types on
 * the base builder's validation list. The parameters object and the environment list are created
 * on demand by the Ensure helpers before any write to them, so setters also work on a fresh
 * activity. Clone and Duplicate copy the Cypress-specific fields through CopyFrom before
 * delegating to the base builder.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Cypress.Enums;
using AlraLio.Domain.Activities.Cypress.ValueObjects;
using AlraLio.Domain.Activities.Cypress.Validations;

namespace AlraLio.Domain.Activities.Cypress.Builders
{
    public class CypressActivityBuilder : ActivityBuilder<CypressActivity>
    {
        /// <summary>
        /// Registers four validation types with the base builder; their checks live in those types.
        /// </summary>
        public CypressActivityBuilder(IActivityBuilderServices<CypressActivity> builderServices) : base(builderServices)
        {
            Validations.AddType<CypressActivityParametersRequiredValidation>();
            Validations.AddType<CypressActivityLocalPathValidation>();
            Validations.AddType<CypressActivitySpecFilesValidation>();
            Validations.AddType<CypressActivityEnvironmentParamsValidation>();
        }

        public CypressActivityBuilder SetRepositorySource(RepositorySource repositorySource)
        {
            Instance.RepositorySource = repositorySource;

            return this;
        }

        public CypressActivityBuilder SetLocalPath(string localPath)
        {
            Instance.LocalPath = localPath;

            return this;
        }

        public CypressActivityBuilder SetHeaded(bool headed)
        {
            EnsureParameters();
            Instance.Parameters.Headed = headed;

            return this;
        }

        public CypressActivityBuilder SetBrowser(WebBrowserEnum browser)
        {
            EnsureParameters();
            Instance.Parameters.Browser = browser;

            return this;
        }

        /// <summary>
        /// Appends without checking for duplicates, so a second call with the same file adds it
        /// twice.
        /// </summary>
        public CypressActivityBuilder AddSpecFile(string specFile)
        {
            EnsureParameters();
            Instance.Parameters.SpecFiles.Add(specFile);

            return this;
        }

        /// <summary>
        /// Replaces the list with a new copy, so later changes to the caller's sequence do not
        /// reach the activity; a null sequence yields an empty list.
        /// </summary>
        public CypressActivityBuilder SetSpecFiles(IEnumerable<string> specFiles)
        {
            EnsureParameters();
            Instance.Parameters.SpecFiles = specFiles?.ToList() ?? new List<string>();

            return this;
        }

        public CypressActivityBuilder ClearSpecFiles()
        {
            EnsureParameters();
            Instance.Parameters.SpecFiles.Clear();

            return this;
        }

        /// <summary>
        /// Adds a new key-value entry on each call; duplicate keys are kept as separate entries.
        /// </summary>
        public CypressActivityBuilder AddEnvironmentParam(string key, string value)
        {
            EnsureEnvironmentParams();
            Instance.EnvironmentParams.Add(new CypressEnvironmentParam
            {
                Key = key,
                Value = value
            });

            return this;
        }

        public CypressActivityBuilder ClearEnvironmentParams()
        {
            EnsureEnvironmentParams();
            Instance.EnvironmentParams.Clear();

            return this;
        }

        public CypressActivityBuilder SetGitRepositoryCredentialId(long? gitRepositoryCredentialId)
        {
            Instance.GitRepositoryCredentialId = gitRepositoryCredentialId;
            return this;
        }

        /// <summary>
        /// Copies the Cypress-specific fields first, then lets the base builder handle the rest of
        /// the cloning.
        /// </summary>
        public override IBuilder<CypressActivity> Clone(CypressActivity toClone)
        {
            CopyFrom(toClone);

            return base.Clone(toClone);
        }

        public override IBuilder<CypressActivity> Duplicate(CypressActivity toDuplicate)
        {
            CopyFrom(toDuplicate);

            return base.Duplicate(toDuplicate);
        }

        /// <summary>
        /// Copies each field from the source through the public setters, so missing parameters fall
        /// back to not headed, Chrome and an empty spec list. Environment parameters are cleared
        /// first and re-added one by one, giving new entry objects rather than sharing the
        /// source's.
        /// </summary>
        private void CopyFrom(CypressActivity source)
        {
            SetRepositorySource(source.RepositorySource);
            SetLocalPath(source.LocalPath);
            SetHeaded(source.Parameters?.Headed ?? false);
            SetBrowser(source.Parameters?.Browser ?? WebBrowserEnum.Chrome);
            SetSpecFiles(source.Parameters?.SpecFiles);

            ClearEnvironmentParams();
            if (source.EnvironmentParams != null)
            {
                foreach (var environmentParam in source.EnvironmentParams)
                {
                    AddEnvironmentParam(environmentParam.Key, environmentParam.Value);
                }
            }
        }

        /// <summary>
        /// Creates the parameters object on first use so setters never write into a null reference.
        /// </summary>
        private void EnsureParameters()
        {
            if (Instance.Parameters == null)
            {
                Instance.Parameters = new CypressParameters();
            }
        }

        private void EnsureEnvironmentParams()
        {
            if (Instance.EnvironmentParams == null)
            {
                Instance.EnvironmentParams = new List<CypressEnvironmentParam>();
            }
        }
    }
}
