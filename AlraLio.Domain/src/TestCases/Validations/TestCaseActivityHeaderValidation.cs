/*
 * Checks that a test case's linked activity header has at least one version that is a
 * GraphProjectActivity. The versions are loaded from the repository before the check runs. If no
 * header is linked, the test case passes.
 */
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.TestCases.Entities;
using System.Linq;
using System;

namespace AlraLio.Domain.TestCases.Validations
{
    internal class TestCaseActivityHeaderValidation : Validation<TestCase>
    {
        private readonly IRepository<ActivityHeader> _headers;

        public TestCaseActivityHeaderValidation(IRepository<ActivityHeader> headers)
        {
            this._headers = headers ?? throw new ArgumentNullException(nameof(headers));
        }

        public override ValidationResult Validate(TestCase instance)
        {
            // With no header there is nothing to check, so an empty result comes back and the
            // validation passes.
            if (instance.ActivityHeader is null) 
                return new ValidationResult();

            // The message (Portuguese) says the related activity must be a test project.
            var typeValidation = new ValidationItem(
                nameof(TestCase.ActivityHeader),
                TestCaseActivityHeaderIsGraphProjectActivity(instance),
                "A atividade relacionada deve ser um projeto de teste"
                );

            return new ValidationResult(typeValidation);
        }

        private bool TestCaseActivityHeaderIsGraphProjectActivity(TestCase instance)
        {
            // The async load is waited on synchronously because Validate is synchronous, and
            // Versions has to be filled before Any reads it. If the header has no versions, Any
            // returns false.
            _headers.LoadVersionsAsync(instance.ActivityHeader).GetAwaiter().GetResult();
            return instance.ActivityHeader.Versions.Any(x => x is GraphProjectActivity);
        }
    }
}
