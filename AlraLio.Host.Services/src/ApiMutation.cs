/*
 * Builds the root mutation type by hanging each module's mutation type under its own field. Every
 * field resolves to an empty placeholder object, so resolution goes on into that module's nested
 * mutation fields.
 */
using GraphQL.Types;

namespace AlraLio.Host.Services
{
    public class ApiMutation : ObjectGraphType
    {
        public ApiMutation()
        {
            // The empty anonymous object only serves as a non-null source. A field that resolved
            // to null would end there, and its nested mutation fields would never run.
            this.Field<Mails.MailsMutation>("mails", resolve: context => new { });
            this.Field<Agents.AgentsMutation>("agents", resolve: context => new { });
            this.Field<Environments.EnvironmentsModuleMutation>("environments", resolve: context => new { });
            this.Field<Identity.IdentityModuleMutation>("identity", resolve: context => new { });
            this.Field<Activities.ActivitiesModuleMutation>("activities", resolve: context => new { });
            this.Field<Playback.PlaybackModuleMutation>("playback", resolve: context => new { });
            this.Field<Schedules.SchedulesModuleMutation>("schedules", resolve: ctx => new { });
            this.Field<Templates.TemplatesModuleMutation>("templates", resolve: ctx => new { });
            this.Field<Schedules.ReportsModuleMutation>("reports", resolve: ctx => new { });
            this.Field<Credentials.CredentialModuleMutation>("credentials", resolve: context => new { });
            // The builder form with Name and Resolve does the same as the named-argument form
            // above. Here new object() is the placeholder source.
            this.Field<Servers.ServersModuleMutation>().Name("servers").Resolve(_ => new object());
            this.Field<TestCases.TestCasesModuleMutation>().Name("testCases").Resolve(x => new object());
            this.Field<RM.RmModuleMutation>("rm", resolve: context => new { });
        }
    }
}
