// Plays the editor's part: creates the engine (the stand-ins in stubs/Host), the shared commands' actions and the
// panels' view models, runs each job on a couple of inputs and prints what the library gave back.
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Core.Events.DocumentEvents;
using Common.Core.Interfaces;
using Common.Core.Models.History;
using Common.Crop.Models;
using Common.Filters.Interfaces;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.CropEvents;
using Common.Infrastructure.Images;
using Common.Infrastructure.Logics;
using Common.Infrastructure.Mediators;
using Host;
using Luminar.Filters.Edits;
using Luminar.Filters.Models;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Instruments.Models;
using Luminar.Instruments.ViewModels;
using Luminar.Instruments.ViewModels.Crop;
using Luminar.Instruments.ViewModels.DodgeBurn;
using Prism.Events;
using Unity;

// One aggregator serves the whole example: CropImageModel reads the same EventContainer instance,
// so its crop requests reach the subscriptions set up here.
var events = EventContainer.EventInstance.EventAggregator;
var hints = new HintExecutor();
var autoHorizon = new AutoHorizon { HorizonTilt = 3.2 };
// autoHorizon is the provider that CropImageModel.GetAutoHorizonAngle calls, and its result
// becomes the model's StraightenAngle.
var cropImageModel = new CropImageModel(autoHorizon);

// Crop aspect: the crop tool confirms the aspects that the panel asks for.
events.GetEvent<CropModeChangingEvent>().Subscribe(mode => events.GetEvent<CropModeChangedEvent>().Publish(mode), ThreadOption.UIThread, false);
events.GetEvent<RotateCropEvent>().Subscribe(_ => Console.WriteLine("crop tool: rotate crop aspect"), ThreadOption.UIThread, false);
var cropMode = new CropModeViewModel(cropImageModel, hints);
foreach (var mode in new[] { CropModeEnum._16_9, CropModeEnum.Source })
{
    // The ratios are NaN because neither mode is Custom; the subscription above answers each
    // CropModeChangingEvent with a CropModeChangedEvent carrying the same CropMode.
    new CropModeModel(cropImageModel).CropModeChanging(new CropMode(mode, double.NaN, double.NaN));
    Console.WriteLine($"crop aspect: {cropMode.CropMode}, locked: {cropMode.IsLockCropSize}");
}
cropMode.RotateCropCommand.Execute();
// Execute calls ActionExecute without checking CanExecute, and this file never sets this action,
// so it has to be set by the time this line runs.
CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>().ModesCommands.CropAspectRotate.Execute();

// Flip and rotate: the editor sets the shared image commands' actions.
var imageCommands = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>().ImageCommands;
// turns counts quarter turns, kept in 0..3; mirrored tracks the horizontal flip.
var turns = 0;
var mirrored = false;
imageCommands.FlipHorizontal.ActionExecute = () => mirrored = !mirrored;
// A left turn is three quarter turns the other way: from 0 it gives 3, printed as 270 degrees, and
// from 3 it gives (3 + 3) % 4 = 2.
imageCommands.RotateLeft.ActionExecute = () => turns = (turns + 3) % 4;
// Reset clears both counters in one tuple assignment.
imageCommands.ResetFlipRotate.ActionExecute = () => (turns, mirrored) = (0, false);
var flipRotate = new FlipRotateButtonsViewModel(hints);
flipRotate.FlipHorizontalCommand.Execute();
flipRotate.RotateCommand.Execute();
flipRotate.FlipVerticalCommand.Execute();
Console.WriteLine($"flip/rotate: mirrored {mirrored}, {turns * 90} degrees; hints {hints.Hints.Count}");
flipRotate.RaiseResetFlipRotate();
Console.WriteLine($"flip/rotate reset: mirrored {mirrored}, {turns * 90} degrees");

// Auto-straighten.
new StraightenButtonsViewModel(cropImageModel, hints).HorizontalAICommand.Execute();
// StraightenAngle stays 0 until GetAutoHorizonAngle is called, since only that method sets it.
Console.WriteLine($"auto-straighten: horizon tilt {autoHorizon.HorizonTilt}, straighten angle {cropImageModel.StraightenAngle}");

// Perspective sliders and upright, on a document with a lens correction filter.
var vertical = new EffectDTO("Vertical", 0, 0);
var upright = new EffectDTO("AutoCameraTransformCorrectionOn", 0, 0);
var lensCorrection = new FilterDTO(2, FilterType.LensCorrection,
    new[] { vertical, new EffectDTO("Horizontal", 0, 0), new EffectDTO("Aspect", 0, 0), upright });
var opacity = new EffectDTO("Opacity", 1, 1);
// Lens correction sits under Distortion as a sub-filter, so FindFilter on the group, which scans
// only top-level filters, won't find it, while ImageDocument.SetEffectValue, which also scans one
// level of sub-filters, will.
var distortion = new FilterDTO(1, FilterType.Distortion, new[] { opacity }, new[] { lensCorrection });
// Layer 1's group holds only Distortion; effect reports carry layer id 1 and the filter's own id,
// 1 or 2.
var document = new ImageDocument(new ImageLayer(1, new FiltersGroupDTO(distortion)));
var storage = new ComposerStorage();
var editsManager = new EditsManager(document, storage);
var container = new UnityContainer();
// These registrations let Resolve below build LensCorrectionModel, supplying these instances for
// its constructor's parameters.
container.RegisterInstance(events);
container.RegisterInstance<IEditsManager>(editsManager);
container.RegisterInstance<IEffectsFactory>(new EffectsFactory());
container.RegisterInstance<INewHistoryService>(new HistoryService());
container.RegisterInstance<IMaskManager>(new MaskManager());
var lensCorrectionModel = container.Resolve<LensCorrectionModel>();
var imageTransform = new ImageTransformViewModel(lensCorrectionModel, hints);
// Announces the document as the current one on the shared aggregator.
events.GetEvent<NewDocumentCreated>().Publish(document);
var verticalSlider = (SliderViewModel)imageTransform.Items[0];
foreach (var value in new[] { 15.0, -40.0 })
{
    // The setter hands the value to the effect model, which only when it differs sends it to the
    // edits manager as a committed change under the filter type's description; SliderViewModel
    // then runs its hooked action either way.
    verticalSlider.Value = value;
    Console.WriteLine($"vertical slider {value}: document's Vertical {vertical.Value}, changed {lensCorrectionModel.IsChanged()}");
}
var uprightCheckBox = new UprightCheckBoxViewModel(lensCorrectionModel.UprightToggleButtonModel, hints);
uprightCheckBox.UpdateValueCommand.Execute(1);
Console.WriteLine($"upright: document's value {upright.Value}");
lensCorrectionModel.Reset();
Console.WriteLine($"reset: document's Vertical {vertical.Value}, slider {verticalSlider.Value}, changed {lensCorrectionModel.IsChanged()}");

// Buttons.
var dust = new RemoveDustButtonViewModel("Remove Dust Spots", () => Console.WriteLine("engine: removing dust"));
dust.ButtonCommand.Execute();
Console.WriteLine($"dust button: {dust.ButtonText}");
dust.OnEraseFinished();
Console.WriteLine($"dust button: {dust.ButtonText}");
var erase = new EraseButtonViewModel("Erase", () => Console.WriteLine("engine: erasing"));
erase.ButtonCommand.Execute();
Console.WriteLine($"erase button: {erase.ButtonText}, removing {erase.IsRemoving}");
var toggle = new InstrumentToggleButtonViewModel("Show Mask", () => Console.WriteLine("engine: mask shown"), () => Console.WriteLine("engine: mask hidden"));
toggle.CheckCommand.Execute();
toggle.CheckCommand.Execute();

// Amount sliders.
storage.Store("Distortion", "Amount", 60);
// The loader is wrapped in Lazy, so it runs only on the first GetAsync, and every later call gets
// the same task.
var presetAmount = new PresetAmountViewModel(editsManager, new LazyImageControl(() => Task.FromResult<IImageControl>(new ImageControl("preset"))),
    FilterType.Distortion, storage);
Console.WriteLine($"preset amount: starts at {presetAmount.Amount}");
presetAmount.Amount = 85;
presetAmount.PreviewAmountCommand.Execute();
presetAmount.AmountCommand.Execute();
Console.WriteLine($"preset amount: preview {editsManager.PreviewValues["Distortion/Amount"]}, stored {storage.GetParametersForCurrentEdit()["Distortion"].First().GetValue()}");
var dodgeBurn = new DodgeBurnAmountViewModel();
// FilterModel keeps only the filter and the edits manager, so the null filters group and the other
// arguments don't affect it; effect changes go out under the Distortion type's description.
var distortionModel = new FilterModel(null, distortion, document, new EffectsFactory(), editsManager, new MaskManager());
foreach (var value in new[] { 0.8, 0.35 })
{
    // A fresh model each pass reads opacity.Value at construction, so it starts from whatever the
    // previous pass left in the document.
    var opacityModel = new OpacityModel(distortionModel, opacity, new HistoryService());
    dodgeBurn.UpdateSlider(opacityModel);
    dodgeBurn.AmountSlider.Value = value;
    Console.WriteLine($"dodge & burn amount {value}: model {opacityModel.Value}, document's Opacity {opacity.Value}");
}
