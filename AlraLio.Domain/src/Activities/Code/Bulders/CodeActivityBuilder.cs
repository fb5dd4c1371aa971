/*
 * Adds the activity's custom parameters to the template data written and read by ActivityBuilder.
 * ToTemplate stores the parameter collection under its property name after the base data.
 * FromTemplate first runs the base type-hash check and restores description and version, then
 * replaces the instance's parameters. Each stored parameter is rebuilt as a new one with its six
 * fields copied.
 */
using System;
using System.Collections.Generic;
using AlraLio.Abstractions.Extensions;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Code.Entities;
using AlraLio.Domain.Activities.Validations;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Activities.Code.Bulders
{
    public abstract class CodeActivityBuilder<T> : ActivityBuilder<T>
      where T : CodeActivity, new()
    {
        protected CodeActivityBuilder(IActivityBuilderServices<T> builderServices) 
            : base(builderServices)
        {
        }

        public override TemplateBuilder ToTemplate(TemplateBuilder template)
        {
            return base.ToTemplate(template)
                       .AddData(nameof(Instance.CustomParameters), Instance.CustomParameters);
        }

        public override IBuilder<T> FromTemplate(Template template)
        {
            base.FromTemplate(template);

            // Runs after the base hash check, so a rejected template leaves parameters untouched.
            // Existing ones are dropped here even when the template holds none.
            ClearCustomParameters();

            var parameters = template.Data.GetValueOrDefault<ICollection<Domain.Activities.ValueObjects.ActivityParameter>>(nameof(Instance.CustomParameters));
            if(!parameters.IsNullOrEmpty())
            {
                foreach(var param in parameters)
                {
                    // Each parameter is rebuilt from DefaultValue, DefaultValueJson, Label, Name,
                    // Required and Type; other fields are not carried over.
                    AddCustomParameter(p =>
                    {
                        p.DefaultValue = param.DefaultValue;
                        p.DefaultValueJson = param.DefaultValueJson;
                        p.Label = param.Label;
                        p.Name = param.Name;
                        p.Required = param.Required;
                        p.Type = param.Type;
                    });
                }
            }

            return this;
        }
    }
}
