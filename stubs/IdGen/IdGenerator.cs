// Stand-in for the IdGen package (not served here): a snowflake id generator with the members
// AlraLio.Core calls. Layout: 41 bits of milliseconds since 2015-01-01 UTC, 10 bits of
// generator id, 12 bits of sequence within the same millisecond.
using System;

namespace IdGen
{
    public class IdGenerator
    {
        private const int GeneratorBits = 10;
        private const int SequenceBits = 12;
        private static readonly DateTime Epoch = new DateTime(2015, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly int _generatorId;
        private readonly object _lock = new object();
        private long _lastTick = -1;
        private int _sequence;

        public IdGenerator(int generatorId)
        {
            if (generatorId < 0 || generatorId >= 1 << GeneratorBits)
                throw new ArgumentOutOfRangeException(nameof(generatorId), $"GeneratorId must be from 0 to {(1 << GeneratorBits) - 1}.");
            _generatorId = generatorId;
        }

        public long CreateId()
        {
            lock (_lock)
            {
                var tick = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
                if (tick < _lastTick)
                    throw new InvalidOperationException("Clock moved backwards.");
                if (tick == _lastTick)
                {
                    _sequence = (_sequence + 1) & ((1 << SequenceBits) - 1);
                    if (_sequence == 0)
                    {
                        // When all 4096 sequence values of one millisecond are used, this stub
                        // waits for the next millisecond, while IdGen by default throws a
                        // SequenceOverflowException.
                        while (tick <= _lastTick)
                            tick = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
                    }
                }
                else
                {
                    _sequence = 0;
                }
                _lastTick = tick;
                return (tick << (GeneratorBits + SequenceBits)) | ((long)_generatorId << SequenceBits) | (long)_sequence;
            }
        }
    }
}
