/*
 * Immutable result of an activity test, holding a flag, a required description and optional JSON
 * data. Both constructors accept only the Success, Error or Skipped flags and a non-null message;
 * the three-argument overload runs that check first and then stores the JSON.
 */
using System;
using System.Linq;

namespace AlraLio.Engine.Activities.ActivityTests
{
    public class ActivityTestResult : IActivityTestResult
    {        
        public ActivityTestResultFlag Result { get; private set; }
        public bool IsSuccess => Result == ActivityTestResultFlag.Success;
        public string Description { get;  private set; }
        public string DataJson { get; private set; }
        
        public ActivityTestResult(ActivityTestResultFlag result, string message)
        {
            // Any other flag value throws InvalidOperationException before any property is set.
            if (!new[] 
                { ActivityTestResultFlag.Success, 
                  ActivityTestResultFlag.Error, 
                  ActivityTestResultFlag.Skipped
                }.Contains(result))
                throw new InvalidOperationException("Flag inválida para um resultado de teste");

            Result = result;            
            Description = message ?? throw new ArgumentNullException(nameof(message));
        }

        public ActivityTestResult(ActivityTestResultFlag result, string message, string dataJson) : this(result, message)
        {
            DataJson = dataJson;
        }
    }
}
