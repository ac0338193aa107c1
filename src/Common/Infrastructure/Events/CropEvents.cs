using Common.Infrastructure.DataModels;
using Prism.Events;

namespace Common.Infrastructure.Events.CropEvents
{
    /// <summary>
    /// The crop panel asks the crop tool for a new aspect.
    /// </summary>
    public class CropModeChangingEvent : PubSubEvent<CropMode>
    {
    }

    /// <summary>
    /// The crop tool confirms the aspect that it now uses.
    /// </summary>
    public class CropModeChangedEvent : PubSubEvent<CropMode>
    {
    }

    /// <summary>
    /// The crop panel asks the crop tool to swap the aspect's width and height; the payload is unused.
    /// </summary>
    public class RotateCropEvent : PubSubEvent<object>
    {
    }
}
