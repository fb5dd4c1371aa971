/*
 * Holds script text, a context-connection flag, an environment variable name with its use flag,
 * and a conditional behavior object that starts null.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Rdb
{
    public class RdbScriptActivityDto : RdbActivityDto
    {
        public string Script { get; set; }

        public bool UseContextConnection { get; set; }

        public ActivityConditionalBehaviorDto OnZeroOrLessAffectedRowsBehavior { get; set; }

        public string EnvironmentVariableName { get; set; }

        public bool UseEnvironmentVariable { get; set; }
    }
}
