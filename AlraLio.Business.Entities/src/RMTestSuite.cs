namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Activity that represents a reflectionMachine test
    /// </summary>
    public class RMTestSuite : ActivityEntityBase
    {
        /// <summary>
        /// Assembly where the test(s) are defined
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Class that contains the test(s)
        /// </summary>
        public string TestSuiteClassName { get; set; }
    }
}
