/*
 * Checks who receives a schedule's notifications. Recipients are required whenever
 * NotificationCondition is anything other than None. Every mail-address recipient must also hold a
 * non-blank address that passes the data-annotations EmailAddressAttribute. Only recipients of
 * type ScheduleMailAddressNotification are inspected for addresses, and both checks return true
 * when their rule holds.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using ValidationResult = AlraLio.Core.Domain.Validation.ValidationResult;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleNotificationTargetsValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rNotEmptyNotificationTargetsWhenConditionIsNotNone = new ValidationItem(nameof(instance.NotificationTargets), NotEmptyNotificationTargetsWhenConditionIsNotNone(instance), $"Os destinatários são obrigatórios quando marcado para enviar notificações");
            var rInvalidMailAddressNotification = new ValidationItem(nameof(instance.NotificationTargets), InvalidMailAddressNotification(instance), $"Há emails inválidos para as notificações");
            return new ValidationResult(rNotEmptyNotificationTargetsWhenConditionIsNotNone, rInvalidMailAddressNotification);
        }

        private static bool NotEmptyNotificationTargetsWhenConditionIsNotNone(Schedule schedule)
        {
            // When the condition is None, any targets list is accepted, including a null or empty
            // one.
            if (schedule.NotificationCondition != ValueObjects.ScheduleNotificationCondidtion.None)
            {
                return ((schedule.NotificationTargets != null) && (schedule.NotificationTargets.Any()));
            }
            return true;
        }

        private static bool InvalidMailAddressNotification(Schedule schedule)
        {
            // Null targets pass here; whether recipients are required is decided only by the
            // condition check.
            if (schedule.NotificationTargets == null)
            {
                return true;
            }

            var mailNotifications = schedule.NotificationTargets.OfType<ScheduleMailAddressNotification>();
            // One attribute instance is created per call and reused for every address.
            var emailAdderssAttr = new EmailAddressAttribute();
            foreach (var mailNotification in mailNotifications)
            {
                // The blank check rejects null, empty and whitespace-only addresses before the
                // format check runs. The first bad address ends the loop with false.
                if ((string.IsNullOrWhiteSpace(mailNotification.MailAddress)) ||
                    (!emailAdderssAttr.IsValid(mailNotification.MailAddress)))
                {
                    return false;
                };
            }
            return true;
        }
    }
}
