/*
 * Hands out the negative ids -1, -2, -3… from a static counter that all instances share; at
 * long.MaxValue the counter restarts from 0.
 */
namespace AlraLio.Core.Domain.Identity
{
    public class VirtualIdentityGen : IIdentityGen
    {
        private static long _count;

        public long Next()
        {
            return NextId();
        }

        public static long NextId()
        {
            if (_count == long.MaxValue)
            {
                _count = 0;
            }

            return ++_count * -1;
        }
    }
}
