/*
 * Carries every value that AliasFileManager.Create writes into one DbConfig element, with
 * required-field markers and starting values for the optional settings.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace AlraLio.Engine.Rm
{
    public class CreateAliasInput : ICreateAliasInput
    {
        /// <summary>
        /// Username and Password start from these constants, so an input built without them still
        /// writes credentials.
        /// </summary>
        public const string DEFAULT_USERNAME = "SYSDBA";
        public const string DEFAULT_PASSWORD = "masterkey";

        [Required]
        public string Alias { get; set; }

        /// <summary>
        /// DbType and DbProvider are virtual so a subclass can pin them. DbType 'SqlServer' keeps
        /// server and name separate in the file; any other value joins them with '/'.
        /// </summary>
        [Required]
        public virtual string DbType { get; set; }

        [Required]
        public virtual string DbProvider { get; set; }

        [Required]
        public string DbName { get; set; }

        [Required]
        public string FilePath { get; set; }

        [Required]
        public string DbServer { get; set; }

        [Required]
        public string Username { get; set; } = DEFAULT_USERNAME;

        [Required]
        public string Password { get; set; } = DEFAULT_PASSWORD;

        /// <summary>
        /// DefaultValue attributes only describe defaults. The real starting values come from the
        /// property initializers, which match them, so any change must update both.
        /// </summary>
        [DefaultValue(false)]
        public bool RunService { get; set; }

        [DefaultValue(false)]
        public bool JobServerEnabled { get; set; }

        [DefaultValue(3)]
        public int JobServerMaxThreads { get; set; } = 3;

        [DefaultValue(false)]
        public bool JobServerLocalOnly { get; set; }

        [DefaultValue(10)]
        public int JobServerPollingInterval { get; set; } = 10;

        [DefaultValue(false)]
        public bool ChartAlertEnabled { get; set; }

        [DefaultValue(20)]
        public int ChartAlertPollingInterval { get; set; } = 20;

        [DefaultValue(false)]
        public bool ChartHistoryEnabled { get; set; }

        [DefaultValue(20)]
        public int ChartHistoryPollingInterval { get; set; } = 20;

        [DefaultValue(false)]
        public bool RSSReaderMailEnabled { get; set; }

        [DefaultValue(10)]
        public int RSSReaderMailPollingInterval { get; set; } = 10;

        [DefaultValue(false)]
        public bool JobServerProcessPoolEnabled { get; set; }
    }
}
