/*
 * Pairs a progress percentage with a count of executed activities so that both can be stored
 * together and read back.
 */
namespace AlraLio.Business.Contracts
{
    public class PercentageManager
    {
        public PercentageManager(int percentage, int qtdActivities)
        {
            Percentage = percentage;
            QtdActivities = qtdActivities;
        }

        public int Percentage { get; set; }
        public int QtdActivities { get; set; }
    }
}
