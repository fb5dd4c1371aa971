/*
 * Timer input whose Value is redrawn on every read, from minValue inclusive up to maxValue
 * exclusive, using one Random created per instance.
 */
using System;
using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Domain.Activities.WinForms.ValueObjects
{
    /// <summary>
    /// Valor que contém as configurações de um timer aleatório
    /// </summary>
    public class WinFormsRandomTimer : IWinFormsTimerInput
    {
        private readonly Random _random;
        private readonly int _minValue;
        private readonly int _maxValue;
        
        /// <inheritdoc />
        public WinFormsRandomTimer(int minValue, int maxValue)
        {
            // Bounds are not checked here; Random.Next throws on the first read if minValue
            // exceeds maxValue, and returns minValue when they are equal.
            _minValue = minValue;
            _maxValue = maxValue;
            _random = new Random();
        }
        
        ///<inheritdoc />
        public int Value => _random.Next(_minValue, _maxValue);
    }
}
