/*
 * Web-facing shapes of a test plan graph. TestPlanWeb has a Root node, and each TestProjectNodeWeb
 * points to following nodes through TestProjectEdgeWeb, which carries a status condition, an
 * optional C# code property and a target given as a node, an id and a guid. Nodes list the
 * resources they need, offer and use, and ResourceWeb refers back to nodes by Guid. ActivityWeb
 * repeats the base activity fields and their defaults.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Common.Contracts.WebDtos
{

    public class ActivityWeb
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// These defaults match those in ActivityEntityBaseDto.
        /// </summary>
        public bool IsDefaultVersion { get; set; } = true;
        public bool IsExecutable { get; set; } = false;
        public int AccountId { get; set; }
        public int ProductId { get; set; } = 9;
        public bool ExecuteIC { get; set; } = false;
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
    }

    public class TestPlanWeb : ActivityWeb
    {
        public int RootId { get; set; }
        public TestProjectNodeWeb Root { get; set; }
        public int? TestCaseId { get; set; }
        public bool IsDirty { get; set; }
        public bool HasWinForms { get; set; }
    }



    public class TestProjectNodeWeb
    {
        #region Private fields

        /// <summary>
        /// Backing field for Guid, filled on first read when empty.
        /// </summary>
        private string _guid;

        #endregion Private fields

        #region Public Properties

        public int Id { get; set; }
        /// <summary>
        /// The first read of an unset node creates a new GUID, and later reads return the same
        /// value. Setting null or empty makes the next read generate a different GUID.
        /// </summary>
        public string Guid { get { if (string.IsNullOrEmpty(_guid)) _guid = System.Guid.NewGuid().ToString(); return _guid; } set { _guid = value; } }
        public string[] NeedsResources { get; set; }
        public string[] OffersResources { get; set; }
        public int ActivityId { get; set; }
        public string ActivityName { get; set; }
        public string ActivityType { get; set; }
        public NodePropertyWeb NodeProperty { get; set; }
        public List<ResourceWeb> UsedResources { get; set; }
        public List<TestProjectEdgeWeb> TestProjectEdges { get; set; }

        #endregion Public Properties
    }

    public class TestProjectEdgeWeb
    {
        #region Public properties

        public int Id { get; set; }
        /// <summary>
        /// Status that the source node's result must have for this edge to be followed.
        /// </summary>
        public TestStatusEnum Condition { get; set; }
        public EdgePropertyWeb EdgeProperty { get; set; }

        public int TargetId { get; set; }
        public TestProjectNodeWeb Target { get; set; }
        /// <summary>
        /// Marks an edge that loops back into the graph. TargetGuid can name the target when its Id
        /// is not assigned yet.
        /// </summary>
        public bool IsCyclic { get; set; }
        public string TargetGuid { get; set; }

        #endregion

    }

    public class NodePropertyWeb
    {
        #region Public Properties

        public int Id { get; set; }
        public bool IgnoreResult { get; set; }
        /// <summary>
        /// Resource data kept as a JSON string.
        /// </summary>
        public string JsonResource { get; set; }

        #endregion Public Properties
    }

    public class EdgePropertyWeb
    {
        #region Public Properties

        public int Id { get; set; }
        public string CSharpCode { get; set; }

        #endregion Public Properties
    }

    public class ResourceWeb
    {
        #region Public Properties

        public int Id { get; set; }
        public string Guid { get; set; }
        public string ActivityName { get; set; }

        #endregion Public Properties
    }
}
