namespace Common.Core.Interfaces
{
    /// <summary>
    /// The editor's masks of the filters, handed in by the editor.
    /// </summary>
    public interface IMaskManager
    {
    }
}
