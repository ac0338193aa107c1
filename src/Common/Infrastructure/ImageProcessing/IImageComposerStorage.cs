using System.Collections.Generic;

namespace Common.Infrastructure.ImageProcessing
{
    /// <summary>
    /// The editor's image composers; the current layer of the current one holds the parameters of the current edit.
    /// </summary>
    public interface IImageComposerStorage
    {
        IImageComposer CurrentImageComposer { get; }
    }

    public interface IImageComposer
    {
        IImageComposerLayer CurrentLayer { get; }
    }

    public interface IImageComposerLayer
    {
        /// <summary>
        /// The parameters of each filter of the current edit, by filter name.
        /// </summary>
        IDictionary<string, IEnumerable<IEditParameter>> GetParametersForCurrentEdit();
    }

    public interface IEditParameter
    {
        string GetName();

        float GetValue();
    }
}
