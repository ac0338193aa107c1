using Common.Infrastructure.DataModels;
using Common.Infrastructure.Events.CropEvents;
using Common.Infrastructure.Logics;
using Prism.Events;

namespace Common.Crop.Models
{
    /// <summary>
    /// The crop of the current image: passes the panel's requests to the crop tool on the application event
    /// aggregator and keeps the straighten angle.
    /// </summary>
    public class CropImageModel
    {
        private readonly IAutoHorizonProvider _autoHorizonProvider;
        private readonly IEventAggregator _eventAggregator = EventContainer.EventInstance.EventAggregator;

        public CropImageModel(IAutoHorizonProvider autoHorizonProvider)
        {
            _autoHorizonProvider = autoHorizonProvider;
        }

        public double StraightenAngle { get; private set; }

        public void RaiseCropModeChangingEvent(CropMode cropMode)
        {
            _eventAggregator.GetEvent<CropModeChangingEvent>().Publish(cropMode);
        }

        public void RaiseRotateCrop()
        {
            _eventAggregator.GetEvent<RotateCropEvent>().Publish(null);
        }

        /// <summary>
        /// Asks the engine for the horizon angle and keeps it as the straighten angle.
        /// </summary>
        public double GetAutoHorizonAngle()
        {
            StraightenAngle = _autoHorizonProvider.GetAutoHorizonAngle();
            return StraightenAngle;
        }
    }
}
