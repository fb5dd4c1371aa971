/*
 * Requires a compare activity to carry both a mock value and a query with non-whitespace text,
 * each reported as its own validation item.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using global::AlraLio.Domain.Activities.Rdb.Entities;
using System.Collections.Generic;
using global::AlraLio.Core.Domain.Validation;

public class RdbCompareActivityFieldsValidation : Validation<RdbCompareActivity>
{
    public override bool IsValid(RdbCompareActivity instance)
    {
        return Validate(instance).IsValid;
    }

    public override ValidationResult Validate(RdbCompareActivity instance)
    {
        var items = new List<ValidationItem>
        {
            new("MockValue",
                !string.IsNullOrWhiteSpace(instance.MockValue),
                "O Mock deve existir ao realizar uma Comparação de Bases"),
            new("Query",
                !string.IsNullOrWhiteSpace(instance.Query),
                "A query deve ser informada")
        };
        return new ValidationResult(items);
    }
}
