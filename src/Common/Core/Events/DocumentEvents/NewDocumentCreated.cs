using Common.Core.Interfaces;
using Prism.Events;

namespace Common.Core.Events.DocumentEvents
{
    /// <summary>
    /// The editor created a document, which is now the current one.
    /// </summary>
    public class NewDocumentCreated : PubSubEvent<IImageDocument>
    {
    }
}
