namespace Common.Filters.Interfaces
{
    /// <summary>
    /// The editor's factory of filter effects, handed in by the editor.
    /// </summary>
    public interface IEffectsFactory
    {
    }
}
