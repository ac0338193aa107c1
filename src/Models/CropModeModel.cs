/*
 * Connects the crop-mode view model to CropImageModel in both directions. Requests to change the
 * mode or rotate the crop are passed straight to CropImageModel. Confirmed changes arrive as
 * CropModeChangedEvent from the Prism event aggregator and are relayed on the UI thread to the
 * CropModeChanged delegate.
 */
using Common.Crop.Models;
using Common.Infrastructure.Logics;
using Prism.Events;
using System;
using Common.Infrastructure.Events.CropEvents;
using Common.Infrastructure.DataModels;

namespace Luminar.Instruments.Models
{
    public class CropModeModel
    {
        private readonly CropImageModel _cropImageModel;
        protected readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// The owner assigns this public delegate field after construction, so it can be null when
        /// an event arrives; the invoke in OnCropModeChangedEvent then drops that notification.
        /// </summary>
        public Action<CropMode> CropModeChanged;

        public CropModeModel(CropImageModel cropImageModel)
        {
            _cropImageModel = cropImageModel;
            // The aggregator comes from the shared EventContainer, not the constructor, so every
            // instance listens on the same event bus.
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            Init();
        }

        public void CropModeChanging(CropMode cropMode)
        {
            _cropImageModel.RaiseCropModeChangingEvent(cropMode);
        }

        public void RotateCrop()
        {
            _cropImageModel.RaiseRotateCrop();
        }

        private void Init()
        {
            // Delivery is marshalled to the UI thread. With keepSubscriberReferenceAlive set to
            // false, Prism holds this subscriber weakly, so notifications stop once the model is
            // collected.
            _eventAggregator.GetEvent<CropModeChangedEvent>().Subscribe(OnCropModeChangedEvent, ThreadOption.UIThread, false);
        }

        private void OnCropModeChangedEvent(CropMode cropMode)
        {
            CropModeChanged?.Invoke(cropMode);
        }
    }
}
