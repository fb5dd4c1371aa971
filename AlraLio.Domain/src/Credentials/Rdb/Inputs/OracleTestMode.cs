namespace AlraLio.Domain.Credentials.Rdb.Inputs
{
    /// <summary>
    /// Chooses which Oracle target the connection test logs into.
    /// </summary>
    public enum OracleTestMode
    {
        Container = 1, // login como sysdba no CDB$ROOT
        Pluggable = 2  // conecta no PDB específico, usando sysdba (username e password)
    }
}
