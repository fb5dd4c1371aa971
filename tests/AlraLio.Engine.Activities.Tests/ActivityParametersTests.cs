/*
 * Tests that activity metadata and parameters come from attributes on an activity class and its
 * abstract base. They also check that parameter lookups fall back to declared defaults and to a
 * parent context, and that nested JSON is flattened into dotted paths. A last test checks that an
 * engine registered as scoped runs through the executor. StartActivity inherits Timeout and the
 * alias resource dependency from BaseActivity, and StartActivityEngine marks the context's status
 * completed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using AlraLio.Engine.Activities.Context;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Servers;
using AlraLio.Engine.Activities.Services;
using Xunit;

namespace AlraLio.Engine.Activities.Tests
{
    public interface IAliasResource { }

    /// <summary>
    /// The default is 6 * 60 = 360, which the defaults test reads back under the lowercase name
    /// "timeout".
    /// </summary>
    [ActivityNumericParameter("Timeout", "Timeout", defaultValue: 6 * 60)]
    [ActivityResourceDependency(typeof(IAliasResource), description: "Recurso de alias")]
    public abstract class BaseActivity : IActivity
    {
        public long Id => 1;
        public string Version => "3";
    }

    [ActivityType(id: "Test.Start", name: "Inicia")]
    [FixedActivity]
    [ActivityBooleanParameter(name: "TF.DebugMode", alias: "Depurar", defaultValue: false, canEdit: false)]
    [ActivityStringParameter("Alias", "Nome do alias", Required = true)]
    public class StartActivity : BaseActivity { }

    public class StartActivityEngine : IActivityEngine<StartActivity>
    {
        public void Execute(IActivityContext<StartActivity> context) => context.Status.SetCompleted("iniciada");
    }

    public class ActivityParametersTests
    {
        /// <summary>
        /// Builds a root context for a new StartActivity on server "srv", holding only the
        /// parameter values passed in.
        /// </summary>
        private static ActivityContext<StartActivity> Context(params ParameterValue[] parameters) =>
            new ActivityContext<StartActivity>(new StartActivity(), new EnvironmentSettingsInput(), new ServerInput("srv"), parameters: parameters);

        [Fact]
        public void Meta_reads_the_attributes_of_the_activity_and_its_bases()
        {
            var meta = ActivityMetaResolver.Instance.GetMeta(typeof(StartActivity));

            Assert.Equal("Test.Start", meta.Type);
            Assert.Equal("Inicia", meta.Name);
            Assert.True(meta.IsFixedActivity);
            // Distinct and OrderBy make the check ignore duplicates and the order in which the
            // class and its base declare parameters.
            Assert.Equal(new[] { "Alias", "TF.DebugMode", "Timeout" }, meta.Parameters.Select(x => x.Name).Distinct().OrderBy(x => x));
            Assert.False(meta.ResourceDependency.First().Required);
            Assert.Throws<InvalidOperationException>(() => ActivityMetaResolver.Instance.GetMeta(typeof(string)));
        }

        [Fact]
        public void Parameters_fall_back_to_declared_defaults_and_required_ones_have_none()
        {
            var context = Context(new ParameterValue("Alias", "corpore"));
            // The child is given only Timeout, so the Alias it returns must come from the parent
            // context.
            var child = context.CreateChild(new StartActivity(), parameters: new[] { new ParameterValue("Timeout", "10") });

            Assert.Equal(360, context.Parameters.Get<int>("timeout"));
            Assert.False(context.Parameters.IsDebugMode());
            Assert.Equal(10, child.Parameters.Get<int>("Timeout"));
            Assert.Equal("corpore", child.Parameters.Get<string>("Alias"));

            // With no values supplied, the required Alias has no default, and the lookup is
            // expected to throw.
            Assert.Throws<IndexOutOfRangeException>(() => Context().Parameters.Get<string>("Alias"));
            Assert.DoesNotContain(ParametersResolver.Instance.GetDefaults(typeof(StartActivity)), x => x.Name == "Alias");
        }

        [Fact]
        public void A_nodes_parameters_json_with_arrays_is_read_as_dotted_paths()
        {
            // Array elements get an index suffix such as hosts[0], and an object inside an array
            // stays as a JSON string, which is why its port is parsed again.
            var parsed = JsonParameters.Parse("{\"db\":{\"hosts\":[\"h1\",{\"port\":1}]},\"tags\":[\"t\"]}").ToDictionary(x => x.Name, x => x.ValueString);

            Assert.Equal("h1", parsed["db.hosts[0]"]);
            Assert.Equal("t", parsed["tags[0]"]);
            Assert.Equal(1, (int)JObject.Parse(parsed["db.hosts[1]"])["port"]);
        }

        [Fact]
        public async Task A_plan_runs_an_engine_registered_as_scoped_in_its_own_scope()
        {
            // With validateScopes on, resolving a scoped service from the root provider throws, so
            // the executor is taken from a scope.
            using var services = new ServiceCollection().AddEngineActivities().AddScoped<StartActivityEngine>().BuildServiceProvider(validateScopes: true);
            using var scope = services.CreateScope();
            var plan = scope.ServiceProvider.GetRequiredService<IActivityExecutor>().Prepare(new StartActivity(), new EnvironmentSettingsInput(), new ServerInput("srv"));

            await plan.ExecuteAsync();

            Assert.True(plan.Context.Status.IsCompleted);
        }
    }
}
