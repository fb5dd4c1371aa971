/*
 * Builds CSharpCodeActivity instances on top of the generic code-activity builder. It adds a
 * validation rule for the activity and handles the activity's script through an injected script
 * factory. Clone and Duplicate first let the base builder copy the shared activity state. They
 * then replace Script with one the factory produces from the source's script, using the same clone
 * or duplicate choice. Templates store the script under the key "Script", and FromTemplate reads
 * it back under that same key.
 */
using System;

using AlraLio.Abstractions.Extensions;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Factories;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.CSharpCode.Builders;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.CSharpCode.Validations;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Domain.Activities.Code.Bulders;

namespace AlraLio.Domain.Activities.CSharpCode.Builder
{
    public class CSharpCodeActivityBuilder : CodeActivityBuilder<CSharpCodeActivity>
    {
        private readonly IFactory<CSharpScript, CSharpScriptBuilder> _scriptFactory;

        public CSharpCodeActivityBuilder(IActivityBuilderServices<CSharpCodeActivity> builderServices, IFactory<CSharpScript, CSharpScriptBuilder> scriptFactory) : base(builderServices)
        {
            // Only the type is registered here; the validation then runs alongside those the base
            // builder already holds.
            Validations.AddType(typeof(CSharpCodeCannotHaveDebuggerBreakValidation));
            _scriptFactory = scriptFactory ?? throw new ArgumentNullException(nameof(scriptFactory));
        }

        public override IBuilder<CSharpCodeActivity> Clone(CSharpCodeActivity toClone)
        {
            base.Clone(toClone);
            // Passing false makes CopyFrom call Clone rather than Duplicate on the script builder,
            // so both levels use the same kind of copy.
            return CopyFrom(toClone, false);
        }

        public override IBuilder<CSharpCodeActivity> Duplicate(CSharpCodeActivity toDuplicate)
        {
            base.Duplicate(toDuplicate);
            return CopyFrom(toDuplicate, true);
        }

        private IBuilder<CSharpCodeActivity> CopyFrom(CSharpCodeActivity toCopy, bool duplicate = true)
        {
            // The lambda runs against the script builder the factory supplies, and the script it
            // yields replaces Instance.Script through WithScript.
            return WithScript(_scriptFactory.New(b =>
            {
                if (duplicate)
                {
                    b.Duplicate(toCopy.Script);
                }
                else
                {
                    b.Clone(toCopy.Script);
                }
            }));
        }

        public CSharpCodeActivityBuilder WithScript(Action<CSharpScriptBuilder> action)
        {
            // Unlike WithNewScript, this hands the current Instance.Script and the action to the
            // factory's Modify and stores whatever Modify returns.
            return WithScript(_scriptFactory.Modify(Instance.Script, action));
        }

        public CSharpCodeActivityBuilder WithScript(CSharpScript script)
        {
            Instance.Script = script;
            return this;
        }

        public CSharpCodeActivityBuilder WithNewScript(Action<CSharpScriptBuilder> action)
        {
            return WithScript(_scriptFactory.New(action));
        }

        public override AlraLio.Domain.Templates.Builders.TemplateBuilder ToTemplate(AlraLio.Domain.Templates.Builders.TemplateBuilder template)
        {
            // nameof(Instance.Script) evaluates to "Script", the same key FromTemplate passes to
            // GetValueOrDefault, so the two methods stay paired.
            return base.ToTemplate(template)
                .AddData(nameof(Instance.Script), Instance.Script);
        }

        public override IBuilder<CSharpCodeActivity> FromTemplate(AlraLio.Domain.Templates.Entities.Template template)
        {
            // The base state is restored first, and the script is set afterwards from the
            // template's data.
            base.FromTemplate(template);
            WithScript(template.Data.GetValueOrDefault<CSharpScript>(nameof(Instance.Script)));
            return this;
        }
    }
}
