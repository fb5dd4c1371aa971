using System;
using System.Collections.Generic;
using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Domain.Activities.WinForms.ValueObjects
{
    /// <summary>
    /// Valor que contém as configurações de um timer
    /// </summary>
    public class WinFormsTimer : IWinFormsTimerInput
    {
        /// <summary>
        /// Built lazily from Strategy and Params on the first read of Value and reused afterwards.
        /// </summary>
        private IWinFormsTimerInput _timer;

        /// <summary>
        /// Nome do parâmetro de valo estático
        /// </summary>
        public const string StaticValue = "staticValue";
        
        /// <summary>
        /// Nome do parâmetro de valor mínimo aleatório 
        /// </summary>
        public const string RandomMinValue = "randomMinValue";
        
        /// <summary>
        /// Nome do parâmetro de valor máximo aleatório
        /// </summary>
        public const string RandomMaxValue = "randomMaxValue";

        ///<inheritdoc />
        public WinFormsTimer(int staticValue) : this()
        {
            Static(staticValue);
        }

        ///<inheritdoc />
        public WinFormsTimer(int randomMinValue, int randomMaxValue): this()
        {
            Random(randomMinValue, randomMaxValue);
        }
        
        /// <summary>
        /// Parâmetros do timer
        /// </summary>
        public IDictionary<string, int> Params { get; set; } = new Dictionary<string, int>();

        ///<inheritdoc />
        public WinFormsTimer() { }
        
        /// <summary>
        /// Estratégia de timer
        /// </summary>
        public WinFormsTimerStrategy Strategy { get; set; }

        ///<inheritdoc />
        public int Value => GetTimer().Value;

        private IWinFormsTimerInput GetTimer()
        {
            // Once cached, later calls to Static or Random do not change Value, since the cache is
            // never reset.
            return _timer ?? (_timer = Strategy switch
            {
                WinFormsTimerStrategy.Static => new WinFormsStaticTimer(Params[StaticValue]),
                WinFormsTimerStrategy.Random => new WinFormsRandomTimer(Params[RandomMinValue], Params[RandomMaxValue]),
                _ => _timer
            });
        }

        /// <summary>
        /// Define as configurações do timer estático
        /// </summary>
        /// <param name="value"></param>
        public void Static(int value)
        {
            Strategy = WinFormsTimerStrategy.Static;
            // The random keys, if present, remain in Params; only Strategy decides which are read.
            Params[StaticValue] = value;
        }
        
        /// <summary>
        /// Define as configurações de tempo de espera aleatório
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public void Random(int minValue, int maxValue)
        {
            Strategy = WinFormsTimerStrategy.Random;
            Params[RandomMinValue] = minValue;
            // Both bounds are stored; the random timer treats the maximum as exclusive.
            Params[RandomMaxValue] = maxValue;
        }
    }
}
