/*
 * Drives the crop aspect picker. A choice arrives through CropModeCommand and becomes a CropMode,
 * with ratios from a custom-aspect dialog when Custom is picked, which is sent to CropModeModel.
 * The displayed CropMode changes only when the model relays CropModeChangedEvent back into
 * CropModeChanged. That round trip also records the last confirmed mode, which a cancelled custom
 * dialog restores. Rotation requests from RotateCropCommand or the shared CropAspectRotate
 * mediator command go straight to the model.
 */
using Common.Crop.Models;
using Common.Crop.Views;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Mediators;
using Luminar.Filters.ViewModels.Base;
using Luminar.Instruments.Models;
using Luminar.Core.Interfaces.Tutorial;
using System;
using System.Collections.Generic;
using System.Windows;
using Common.Localizer.Helpers;
using JetBrains.Annotations;
using Prism.Commands;

namespace Luminar.Instruments.ViewModels.Crop
{
    public class CropModeViewModel : BaseFilterItem
    {
        [NotNull]
        private readonly IHintExecutor _hintExecutor;
        private List<CropModeEnum> _cropModesList;
        private double _cropRatioWidth;
        private double _cropRatioHeight;
        /// <summary>
        /// Holds the last mode confirmed by CropModeChanged, or Original after construction. It is
        /// restored when the custom-aspect dialog is cancelled.
        /// </summary>
        private CropModeEnum _cropModePrevious;
        private CropModeEnum _cropMode;
        private bool _isLockCropSize;
        /// <summary>
        /// This is true only while the CropMode setter raises its change notification.
        /// CropModeCommandExecute ignores any command execution during that window, so a
        /// programmatic mode update is not sent back to the model as a new request.
        /// </summary>
        private bool _isCropModeAutoChange;
        private CropModeModel _model;

        private DelegateCommand<CropModeEnum?> _cropModeCommand;
        private DelegateCommand _rotateCropCommand;

        private const string _caption = "Aspect: ";

        public string Caption { get; private set; }

        public List<CropModeEnum> CropModesList => _cropModesList;

        public CropModeEnum CropMode
        {
            get => _cropMode;
            set
            {
                if (_cropMode != value)
                {
                    _cropMode = value;
                    _isCropModeAutoChange = true;
                    RaisePropertyChanged();
                    _isCropModeAutoChange = false;
                    // Size locking follows the mode: every mode except Source locks it.
                    IsLockCropSize = CropMode != CropModeEnum.Source;
                }
            }
        }

        public bool IsLockCropSize
        {
            get => _isLockCropSize;
            set => SetProperty(ref _isLockCropSize, value);
        }

        public double CropRatioWidth
        {
            get => _cropRatioWidth;
            set => SetProperty(ref _cropRatioWidth, value);
        }

        public double CropRatioHeight
        {
            get => _cropRatioHeight;
            set => SetProperty(ref _cropRatioHeight, value);
        }

        public event System.Action CropModeValueChanged;

        [NotNull]
        public DelegateCommand<CropModeEnum?> CropModeCommand => _cropModeCommand
            ?? (_cropModeCommand = new DelegateCommand<CropModeEnum?>(CropModeCommandExecute));

        [NotNull]
        public DelegateCommand RotateCropCommand => _rotateCropCommand
                                                    ?? (_rotateCropCommand = new DelegateCommand(RotateCropCommandExecute));

        public CropModeViewModel(CropImageModel cropImageModel, [NotNull] IHintExecutor hintExecutor)
        {
            _hintExecutor = hintExecutor;
            _model = new CropModeModel(cropImageModel);
            // Until this assignment runs, CropModeModel has no delegate and silently drops any
            // confirmed change.
            _model.CropModeChanged = CropModeChanged;
            CropMode = CropModeEnum.Original;
            _cropModePrevious = CropMode;
            _cropModesList = new List<CropModeEnum>()
            {
                CropModeEnum.Source,
                CropModeEnum.Original,
                CropModeEnum._1_1,
                CropModeEnum._1_7_3,
                CropModeEnum._5_4,
                CropModeEnum._4_5,
                CropModeEnum._5_7,
                CropModeEnum._4_3,
                CropModeEnum._16_9,
                CropModeEnum._3_2,
                CropModeEnum._7_5,
                CropModeEnum._6_4,
                CropModeEnum._6_6,
                CropModeEnum._6_7,
                CropModeEnum.Custom
            };
            Caption = _caption.Translate();
            // Lets the shared CropAspectRotate mediator command run the same rotation as
            // RotateCropCommand.
            CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>().ModesCommands.CropAspectRotate.ActionExecute =
                RotateCropCommandExecute;
        }

        private void CropModeCommandExecute(CropModeEnum? cropMode)
        {
            // Null parameters are ignored as well as echoes from the CropMode setter.
            if (_isCropModeAutoChange || !cropMode.HasValue)
            {
                return;
            }
            SetCropMode(cropMode.Value, false);
        }

        private void SetCropMode(CropModeEnum cropMode, bool isSilent = true)
        {
            // Re-selecting the current mode does nothing, except for Custom. Custom is let through
            // so the dialog can be reopened to choose new ratios.
            if (cropMode == CropMode && cropMode != CropModeEnum.Custom)
            {
                return;
            }

            // NaN ratios go out with every mode except a confirmed non-silent Custom. A silent
            // Custom therefore also sends NaN without showing a dialog.
            var ratioWidth = double.NaN;
            var ratioHeight = double.NaN;

            if (cropMode == CropModeEnum.Custom && !isSilent)
            {
                // The dialog uses this view model as its DataContext, so it edits CropRatioWidth
                // and CropRatioHeight directly. Their values are read only after the dialog is
                // confirmed.
                var customAspectView = new CropCustomAspectView
                {
                    DataContext = this,
                    Owner = Application.Current.MainWindow
                };
                var result = customAspectView.ShowDialog();
                // A null or false dialog result means cancel. The picker is put back to the last
                // confirmed mode and nothing is sent to the model.
                if (!result.HasValue || result == false)
                {
                    CropMode = _cropModePrevious;
                    return;
                }

                ratioWidth = CropRatioWidth;
                ratioHeight = CropRatioHeight;
            }

            // CropMode is not set here. It updates only when the model answers through
            // CropModeChanged.
            var newCropMode = new CropMode(cropMode, ratioWidth, ratioHeight);
            _model.CropModeChanging(newCropMode);
            _hintExecutor.InstrumentChanged(FilterType.Crop);
        }

        private void RotateCropCommandExecute()
        {
            _model.RotateCrop();
        }

        /// <summary>
        /// Called through CropModeModel on the UI thread after a change is confirmed. It syncs the
        /// picker, remembers the mode for a later dialog cancel and notifies CropModeValueChanged
        /// listeners.
        /// </summary>
        private void CropModeChanged(CropMode cropMode)
        {
            CropMode = cropMode.Mode;
            _cropModePrevious = CropMode;
            CropModeValueChanged?.Invoke();
        }
    }
}
