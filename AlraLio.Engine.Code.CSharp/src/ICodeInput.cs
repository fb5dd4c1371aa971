namespace AlraLio.Engine.Code
{
    /// <summary>
    /// Source text of a script in any language.
    /// </summary>
    public interface ICodeInput
    {
        string Source { get; }
    }
}
