/*
 * Tests crop view models over the application's event aggregator and the shared command mediator,
 * both one per process. The aggregator has no synchronization context, so Publish calls
 * subscribers at once on the test thread and asserts can follow directly. Subscriptions are never
 * removed, so each test counts with its own local list or counter. Hints go to the host
 * HintExecutor, and the straighten angle comes from AutoHorizon, which returns the opposite of
 * HorizonTilt.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Common.Crop.Models;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.CropEvents;
using Common.Infrastructure.Logics;
using Common.Infrastructure.Mediators;
using Host;
using Luminar.Instruments.Models;
using Luminar.Instruments.ViewModels.Crop;
using Prism.Events;
using Xunit;

namespace Instruments.Tests
{
    public class CropTests
    {
        /// <summary>
        /// Static, so every test and every view model built here share this aggregator.
        /// </summary>
        private static readonly IEventAggregator Events = EventContainer.EventInstance.EventAggregator;
        private readonly AutoHorizon _autoHorizon = new AutoHorizon();
        private readonly HintExecutor _hints = new HintExecutor();

        [Fact]
        public void CropModeRequestGoesToTheCropToolAndTheConfirmedModeSetsTheLock()
        {
            var requested = new List<CropMode>();
            // requested.Add records each requested mode as it is published.
            Events.GetEvent<CropModeChangingEvent>().Subscribe(requested.Add, ThreadOption.UIThread, false);
            var viewModel = new CropModeViewModel(new CropImageModel(_autoHorizon), _hints);
            var changes = 0;
            viewModel.CropModeValueChanged += () => changes++;
            // A new view model starts at Original.
            Assert.Equal(CropModeEnum.Original, viewModel.CropMode);

            // The path that SetCropMode takes once it has the mode.
            var request = new CropMode(CropModeEnum._16_9, double.NaN, double.NaN);
            new CropModeModel(new CropImageModel(_autoHorizon)).CropModeChanging(request);
            // The same CropMode instance arrives on the changing event.
            Assert.Same(request, Assert.Single(requested));

            // Only the confirmed change event updates the view model.
            Events.GetEvent<CropModeChangedEvent>().Publish(request);
            Assert.Equal(CropModeEnum._16_9, viewModel.CropMode);
            // A fixed ratio such as 16:9 locks the crop size, and Source unlocks it.
            Assert.True(viewModel.IsLockCropSize);

            Events.GetEvent<CropModeChangedEvent>().Publish(new CropMode(CropModeEnum.Source, double.NaN, double.NaN));
            Assert.Equal(CropModeEnum.Source, viewModel.CropMode);
            Assert.False(viewModel.IsLockCropSize);
            // Two confirmed changes raise CropModeValueChanged twice.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void RotateCropComesFromTheCommandAndTheSharedCommand()
        {
            var rotations = 0;
            Events.GetEvent<RotateCropEvent>().Subscribe(_ => rotations++, ThreadOption.UIThread, false);
            var viewModel = new CropModeViewModel(new CropImageModel(_autoHorizon), _hints);

            viewModel.RotateCropCommand.Execute();
            // The mediator's shared rotate command publishes the same event, so both paths count.
            CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>().ModesCommands.CropAspectRotate.Execute();

            Assert.Equal(2, rotations);
        }

        [Fact]
        public void FlipAndRotateRunTheSharedCommandsAndHintOnlyWhenTheyRan()
        {
            // These commands are shared across tests, so the test sets every action it relies on,
            // including a null reset.
            var imageCommands = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>().ImageCommands;
            var done = new List<string>();
            imageCommands.FlipHorizontal.ActionExecute = () => done.Add("flip horizontal");
            imageCommands.FlipVertical.ActionExecute = () => done.Add("flip vertical");
            // FlipVertical cannot execute, so its action never runs and "flip vertical" is absent
            // from done.
            imageCommands.FlipVertical.ActionCanExecute = () => false;
            imageCommands.RotateLeft.ActionExecute = () => done.Add("rotate left");
            imageCommands.ResetFlipRotate.ActionExecute = null;
            var viewModel = new FlipRotateButtonsViewModel(_hints);

            viewModel.FlipHorizontalCommand.Execute();
            viewModel.FlipVerticalCommand.Execute();
            viewModel.RotateCommand.Execute();
            // With a null reset action this call adds nothing; after the action is set, the second
            // call runs it.
            viewModel.RaiseResetFlipRotate();
            imageCommands.ResetFlipRotate.ActionExecute = () => done.Add("reset");
            viewModel.RaiseResetFlipRotate();

            Assert.Equal(new[] { "flip horizontal", "rotate left", "reset" }, done);
            // Three actions ran, but the test expects only two Crop hints.
            Assert.Equal(new[] { FilterType.Crop, FilterType.Crop }, _hints.Hints);
        }

        [Fact]
        public void AutoStraightenKeepsTheEnginesAngleHintsAndSendsAnalytics()
        {
            var trace = new StringWriter();
            // The trace listener captures the analytics line, since the Analytics class writes
            // each event to Trace.
            var listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            _autoHorizon.HorizonTilt = 2.5;
            var cropImageModel = new CropImageModel(_autoHorizon);

            new StraightenButtonsViewModel(cropImageModel, _hints).HorizontalAICommand.Execute();
            // Removed at once, so other tests' trace output is not captured.
            Trace.Listeners.Remove(listener);

            // With a tilt of 2.5, AutoHorizon returns -2.5, and the model keeps it unchanged.
            Assert.Equal(-2.5, cropImageModel.StraightenAngle);
            Assert.Equal(FilterType.Crop, Assert.Single(_hints.Hints));
            Assert.Contains("StraightenAutoHorizon", trace.ToString());
        }
    }
}
