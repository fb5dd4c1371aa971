using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Domain.Activities.WinForms.ValueObjects
{
    /// <summary>
    /// Valor que contém as configurações de um timer estático
    /// </summary>
    public class WinFormsStaticTimer : IWinFormsTimerInput
    {
        ///<inheritdoc />
        public int Value { get; set; }

        ///<inheritdoc />
        public WinFormsStaticTimer() { }

        ///<inheritdoc />
        public WinFormsStaticTimer(int value) : this()
        {
            // Holds the value fixed; every read of Value returns the same number.
            Value = value;
        }
    }
}
