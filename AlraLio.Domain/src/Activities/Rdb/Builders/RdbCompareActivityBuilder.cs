using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Rdb.Engine;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.Validations;

namespace AlraLio.Domain.Activities.Rdb.Builders
{
    /// <summary>
    /// Builder for compare activities; query and mock are required, and a credential whose
    /// database name resolves is required unless the context connection is used.
    /// </summary>
    public class RdbCompareActivityBuilder : RdbActivityBuilder<RdbCompareActivity>
    {
        public RdbCompareActivityBuilder(IActivityBuilderServices<RdbCompareActivity> builderServices) : base(builderServices)
        {
            Validations.AddType<RdbCompareActivityFieldsValidation>();
            Validations.AddType<RdbCompareActivityCredentialShouldBeValidWhenUsingFixedDatabaseValidation>();
        }

        public override Core.Domain.Builders.IBuilder<RdbCompareActivity> Clone(RdbCompareActivity toClone)
        {
            base.Clone(toClone);
            return CopyFrom(toClone);
        }

        public override Core.Domain.Builders.IBuilder<RdbCompareActivity> Duplicate(RdbCompareActivity toDuplicate)
        {
            base.Duplicate(toDuplicate);
            return CopyFrom(toDuplicate);
        }

        /// <summary>
        /// The fields to ignore are copied into a new list, so the copy does not share it.
        /// </summary>
        private Core.Domain.Builders.IBuilder<RdbCompareActivity> CopyFrom(RdbCompareActivity toCopy)
        {
            return WithQuery(toCopy.Query)
                .WithMockValue(toCopy.MockValue)
                .WithUseContext(toCopy.UseContext)
                .WithFieldsToIgnore(toCopy.FieldsToIgnore?.ToList());
        }

        public RdbCompareActivityBuilder WithQuery(string query)
        {
            Instance.Query = query;
            return this;
        }

        public RdbCompareActivityBuilder WithMockValue(string mockValue)
        {
            Instance.MockValue = mockValue;
            return this;
        }

        /// <summary>
        /// Keeps a recorded mock; with none, stores the placeholder that makes the engine ask for
        /// the mock to be recorded again.
        /// </summary>
        public RdbCompareActivityBuilder WithEmptyMockIfNecessary()
        {
            if (string.IsNullOrWhiteSpace(Instance.MockValue))
            {
                Instance.MockValue = RdbCompareActivityEngine.EMPTY_MOCK_VALUE;
            }
            return this;
        }

        public RdbCompareActivityBuilder WithUseContext(bool useContext)
        {
            Instance.UseContext = useContext;
            return this;
        }

        public RdbCompareActivityBuilder WithFieldsToIgnore(ICollection<string> fieldsToIgnore)
        {
            Instance.FieldsToIgnore = fieldsToIgnore;
            return this;
        }
    }
}
