/*
 * Checks that creating a schedule through the schedule manager fails with a build validation error
 * naming the single fault each case injects. Every case first creates an environment and a
 * file-compare activity in their own DI scopes, and only their Ids leave those scopes. It then
 * builds a schedule that would otherwise be valid, and a switch on the fault name adds the faulty
 * trigger or repeats the server. The "no trigger" case reaches the default arm, so that schedule
 * gets no trigger at all.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.IO.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Schedules.Builders;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Tests
{
    /// <summary>
    /// xUnit makes a new instance for every test and disposes it afterwards, so each test case gets
    /// its own fixture.
    /// </summary>
    public class ScheduleTriggerTests : IDisposable
    {
        private readonly DomainFixture _domain = new DomainFixture();

        public void Dispose() => _domain.Dispose();

        // Each case is a valid schedule but for the one fault named.
        [Theory]
        [InlineData("no trigger", "É necessário ao menos um gatilho")]
        [InlineData("one-shot in the past", "Data inválida para algum gatilho de uma vez")]
        [InlineData("daily with a negative interval", "Intervalo inválido para algum gatilho diário")]
        [InlineData("weekly without days", "Dias da semana inválidos para algum gatilho semanal")]
        [InlineData("period ending before it starts", "A data de início de vigência deve ser menor que a data fim")]
        [InlineData("the same server twice", "Há servidores repetidos")]
        public void A_schedule_with_a_faulty_trigger_or_server_is_refused(string fault, string message)
        {
            var environmentId = _domain.InScope(sp => sp.GetRequiredService<IManager<EnvironmentSettings, EnvironmentBuilder>>()
                .Create(b => b.SetDisplayName("homologation").SetWorkDirectory("/tmp").AddOwnerUserGroupPermissions(AllUserGroup.Id)).Id);
            var activityId = _domain.InScope(sp => sp.GetRequiredService<IActivityManager<FileCompareActivity, FileCompareActivityBuilder>>().Create(b =>
            {
                b.WithNewHeader(h => h.SetDisplayName("compare").AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                b.WithVersion("1.0").WithDescription("compare");
                b.WithLeftFilePath("/tmp/a").WithRightFilePath("/tmp/b");
            }).Id);
            // A period starting today with no end, shared by the daily and weekly cases so that
            // only the field named by the fault is wrong.
            var today = new ScheduleActivePeriod { StartAt = DateTime.Today };

            // The whole scoped Create call sits inside Assert.Throws, so the validation error must
            // surface from Create itself.
            var error = Assert.Throws<BuildValidationException>(() => _domain.InScope(sp => sp.GetRequiredService<IManager<Schedule, ScheduleBuilder>>().Create(b =>
            {
                // Every case gets one execution environment "srv01" backed by the environment
                // created above, plus the activity created above.
                b.SetEnabled(true).SetDisplayName("s").SetDescription("s").SetVersion("1.0").AddOwnerUserGroupPermissions(AllUserGroup.Id)
                    .AddExecutionEnvironment("srv01", environmentId).AddActivity(activityId, 0);
                // The discard exists only because a switch expression must yield a value; each arm
                // returns the builder. The duplicate-server arm adds a valid daily trigger first,
                // so "srv01" appearing twice is the only fault.
                _ = fault switch
                {
                    "one-shot in the past" => b.AddOnceTrigger(DateTime.Now.AddMinutes(-1)),
                    "daily with a negative interval" => b.AddDailyTrigger(TimeSpan.FromHours(8), -1, today),
                    "weekly without days" => b.AddWeeklyTrigger(TimeSpan.FromHours(8), new List<DayOfWeek>(), today),
                    "period ending before it starts" => b.AddDailyTrigger(TimeSpan.FromHours(8), 0, new ScheduleActivePeriod { StartAt = DateTime.Today, EndAt = DateTime.Today.AddDays(-1) }),
                    "the same server twice" => b.AddDailyTrigger(TimeSpan.FromHours(8), 0, today).AddExecutionEnvironment("srv01", environmentId),
                    _ => b
                };
            })));

            // Contains rather than Equal, so the message may list other text around the expected
            // phrase.
            Assert.Contains(message, error.Message);
        }
    }
}
