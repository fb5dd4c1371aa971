/*
 * Wraps an IdGen IdGenerator behind IIdentityGen, so Next returns that generator's next id. The
 * parameterless New derives the generator id from the current process id modulo 1024.
 */
using System;
using System.Diagnostics;
using IdGen;

namespace AlraLio.Core.Domain.Identity
{
    public class SnowflakeIdentityGen : IIdentityGen
    {
        private readonly IdGenerator _idGenerator;

        public SnowflakeIdentityGen(IdGenerator idGenerator)
        {
            _idGenerator = idGenerator ?? throw new ArgumentNullException(nameof(idGenerator));
        }

        public static SnowflakeIdentityGen New()
        {
            return New(Process.GetCurrentProcess().Id % 1024);
        }

        public static SnowflakeIdentityGen New(int diff)
        {
            // Only values above 1024 are rejected here; any other value goes to IdGenerator
            // unchanged.
            if (diff > 1024)
            {
                throw new InvalidOperationException("O diff de identificação deve ser entre 1 e 1024");
            }

            return new SnowflakeIdentityGen(new IdGenerator(diff));
        }

        public long Next()
        {
            return _idGenerator.CreateId();
        }
    }
}
