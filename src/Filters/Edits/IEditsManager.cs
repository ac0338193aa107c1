namespace Luminar.Filters.Edits
{
    /// <summary>
    /// The editor's edits engine, handed in by the editor: applies an effect parameter of a filter to the current
    /// image, as a preview while the user drags or as the committed value.
    /// </summary>
    public interface IEditsManager
    {
        void SetEffectParameter(string filterName, string paramName, float value, bool isPreview);
    }
}
