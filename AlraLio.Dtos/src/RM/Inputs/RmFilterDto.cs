namespace AlraLio.Dtos.RM.Inputs
{
    /// <summary>
    /// One condition of a DataServer records filter; LogicalOperator (AND/OR) joins it to the
    /// previous one.
    /// </summary>
    public class RmFilterDto
    {
        public string Property { get; set; }
        public string Operator { get; set; }
        public string Value { get; set; }
        public string LogicalOperator { get; set; }
    }
}
