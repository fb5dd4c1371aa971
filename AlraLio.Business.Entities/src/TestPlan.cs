/*
 * Activity whose content is a graph of test project nodes starting at Root. It can be linked to a
 * test case and a dashboard item.
 */
namespace AlraLio.Business.Entities
{
    public class TestPlan : ActivityEntityBase
    {
        public int RootId { get; set; }
        public virtual TestProjectNode Root { get; set; }

        public int? TestCaseId { get; set; }
        public virtual TestCase TestCase { get; set; }

        /// <summary>
        /// IsDirty is nullable but starts as false. The Mark methods set it only to true or false.
        /// </summary>
        public bool? IsDirty { get; set; } = false;
        public bool HasWinForms { get; set; } = false;

        public virtual QualityDashboardItem QualityDashboardItem { get; set; }

        public void MarkTestPlanAsDirty() =>
            this.IsDirty = true;

        public void MarkTestPlanAsNotDirty() =>
            this.IsDirty = false;

        /// <summary>
        /// These helpers only flip HasWinForms; nothing else changes.
        /// </summary>
        public void TagAsWinFormsTestPlan() =>
            this.HasWinForms = true;

        public void TagAsNotWinFormsTestPlan() =>
            this.HasWinForms = false;
    }
}
