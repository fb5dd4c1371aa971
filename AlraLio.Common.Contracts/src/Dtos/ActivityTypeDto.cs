namespace AlraLio.Common.Contracts.Dtos
{
    /// <summary>
    /// Every value is a power of two, with 4, 8 and 64 unused, so values can be combined bitwise
    /// even though there is no Flags attribute. No member is 0, so default(ActivityTypeDto) matches
    /// no activity type.
    /// </summary>
    public enum ActivityTypeDto
    {
        /// <summary>
        /// Activity di tipo alias, nullvalue
        /// </summary>
        Alias = 1,

        /// <summary>
        /// Activity di tipo C#
        /// </summary>
        CSharpCode = 2,

        /// <summary>
        /// Activity di tipo HTTP Client
        /// </summary>
        Http = 16,

        /// <summary>
        /// Activity di tipo FileCompare
        /// </summary>
        FileCompare = 32,

        /// <summary>
        /// Activity di tipo GraphProject
        /// </summary>
        GraphProject = 128,

        /// <summary>
        /// Activity Pattern RDBComparer
        /// </summary>
        RdbComparer = 256,

        /// <summary>
        /// Activity Pattern RDBRestore
        /// </summary>
        RdbRestore = 512,

        /// <summary>
        /// Activity di tipo RdbScriptTemplate
        /// </summary>
        RdbScript = 1024,

        /// <summary>
        /// Activity di tipo SoapClient
        /// </summary>
        Soap = 2048,

        /// <summary>
        /// Activity di tipo WinForms
        /// </summary>
        WinForms = 4096,

        /// <summary>
        /// Activity di tipo RMTestSuite
        /// </summary>
        RMTestSuite = 8192,

        /// <summary>
        /// Activity di tipo Web Automation Cypress
        /// </summary>
        WebAutomationCypress = 16384
    }
}
