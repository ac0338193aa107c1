namespace Common.Core.Models.History
{
    /// <summary>
    /// The editor's undo history, handed in by the editor.
    /// </summary>
    public interface INewHistoryService
    {
    }
}
