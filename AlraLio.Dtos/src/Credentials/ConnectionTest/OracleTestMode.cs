/*
 * Two modes, Container = 1 and Pluggable = 2. Zero, the enum default, names neither.
 */
namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    public enum OracleTestMode
    {
        Container = 1,
        Pluggable = 2
    }
}
