using System;
using System.Runtime.Serialization;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Common.Utils;
using AlraLio.Core.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace AlraLio.Business.Contracts
{
    /// <summary>
    /// Belongs to scope of machine server. It will host all infos about activity running in one particular machine.
    /// </summary>
    [DataContract]
    public class ActivityManagerData : DataContractBase
    {
        /// <summary>
        /// Backing field for Id; an empty value is replaced lazily by a new GUID.
        /// </summary>
        private string _id;

        [DataMember]
        public string Id
        {
            get
            {
                // Reading Id assigns a GUID once, so the value stays stable across later reads and
                // is serialized with the data.
                if (string.IsNullOrEmpty(_id))
                    _id = Guid.NewGuid().ToString();
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [DataMember]
        public int ScheduleId { get; set; }

        [DataMember]
        public int AccountId { get; set; }

        /// <summary>
        /// Time when activity was fired for running.
        /// </summary>
        [DataMember]
        public DateTime StartedAt { get; set; }

        /// <summary>
        /// The id of the activity that is being executed.
        /// </summary>
        [DataMember]
        public int ActivityId { get; set; }

        /// <summary>
        /// Determine if a (sub-)activity will be executed in parall track
        /// </summary>
        [DataMember]
        public bool IsParallel { get; set; }

        /// <summary>
        /// Backing field for Activities, created on first access so callers never see null.
        /// </summary>
        private AlraLioQueue<AlraLioActionBase> _activities;

        [DataMember]
        public AlraLioQueue<AlraLioActionBase> Activities
        {
            get
            {
                if (_activities == null)
                    _activities = new AlraLioQueue<AlraLioActionBase>();
                return _activities;
            }
            set
            {
                _activities = value;
            }
        }

        [DataMember]
        public ActivityStatusEnum ActivityStatus { get; set; }

        [DataMember]
        public bool IsRunningUnderSchedule { get; set; }

        [DataMember]
        public bool IsCodeCoverage { get; set; }

        [DataMember]
        public ProductVersionDto ProductVersion { get; set; }

        [DataMember]
        public ProductDto Product { get; set; }
        
        /// <summary>
        /// These members carry no DataMember attribute and are left out of data-contract
        /// serialization; they only hold state on the machine server.
        /// </summary>
        public int ActivityRunningNow { get; set; }

        public float CurrentActivityPercentage { get; set; }

        /// <summary>
        /// Callback channel for reporting back; it is never sent over the wire.
        /// </summary>
        public IMachineServerManagerServiceCallback ServiceCallback { get; set; }
    }
}
