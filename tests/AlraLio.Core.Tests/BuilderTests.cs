/*
 * Checks the core Builder and ValidationCollection. Build gathers the results of the deferred
 * setters and of the registered validations into one BuildValidationException unless validation is
 * skipped. The collection accepts only validation types, and it yields added instances before the
 * types it creates.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;

namespace AlraLio.Core.Tests
{
    public class BuilderTests
    {
        public class Thing { public string Name { get; set; } }

        public class NameLongEnough : Validation<Thing>
        {
            /// <summary>
            /// A null Name gives a null length, and null &gt;= 2 is false, so a missing name fails
            /// the same way a short one does.
            /// </summary>
            public override ValidationResult Validate(Thing instance) =>
                new ValidationResult(new ValidationItem("Name", instance.Name?.Length >= 2, "Name too short"));
        }

        private class ThingBuilder : Builder<Thing>
        {
            public ThingBuilder(IBuilderServices services) : base(services) => Validations.AddType<NameLongEnough>();

            public ThingBuilder WithName(string name)
            {
                // The setter runs only at Build, and its own result rejects any space in the name.
                Sets.Add(() => { Instance.Name = name; return new ValidationResult(new ValidationItem("Name", !name.Contains(' '), "No spaces")); });
                return this;
            }
        }

        private static ThingBuilder NewBuilder() =>
            new ThingBuilder(new ServiceCollection().AddAlraLioCore().BuildServiceProvider().GetRequiredService<IBuilderServices>());

        /// <summary>
        /// For " " the setter fails on the space and NameLongEnough fails on length 1 &lt; 2,
        /// giving both messages with the setter's first; with skip true, Build returns the instance
        /// with the name set anyway.
        /// </summary>
        [Theory]
        [InlineData("ok", false, null)]
        [InlineData(" ", false, "No spaces|Name too short")]
        [InlineData(" ", true, null)]
        public void Build_ThrowsTheSetterAndValidationErrorsSummed_UnlessSkipped(string name, bool skip, string errors)
        {
            var builder = NewBuilder().WithName(name);

            if (errors == null)
            {
                Assert.Equal(name, builder.Build(skip).Name);
                return;
            }
            var ex = Assert.Throws<BuildValidationException>(() => builder.Build(skip));
            Assert.Equal(errors, string.Join("|", ex.ValidationResult.Errors.Select(e => e.Message)));
        }

        [Fact]
        public void ValidationCollection_RejectsTypesThatAreNotValidations()
        {
            Assert.Throws<InvalidOperationException>(() => new ValidationCollection<Thing>().AddType(typeof(string)));
        }

        [Fact]
        public void ValidationCollection_GivesInstancesBeforeTypes()
        {
            var collection = new ValidationCollection<Thing>();
            var instance = new NameLongEnough();
            // The type is added before the instance, yet the instance comes back first and the
            // type comes back as a new object.
            collection.AddType<NameLongEnough>();
            collection.AddInstance(instance);

            var validations = collection.GetValidations(new ServiceCollection().BuildServiceProvider()).ToList();

            Assert.Same(instance, validations[0]);
            Assert.NotSame(instance, validations[1]);
            Assert.IsType<NameLongEnough>(validations[1]);
        }
    }
}
