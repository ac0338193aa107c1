/*
 * Drives each button view model through its commands and checks the text, flags, actions run and
 * property-change notifications in order. Watch hooks PropertyChanged so every raised property
 * name is appended to _notified, and each action appends a tag to _done. Both lists start empty
 * because xUnit creates a new test class for each test.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Luminar.Instruments.ViewModels;
using Xunit;

namespace Instruments.Tests
{
    public class ButtonTests
    {
        private readonly List<string> _done = new List<string>();
        private readonly List<string> _notified = new List<string>();

        private T Watch<T>(T viewModel) where T : INotifyPropertyChanged
        {
            viewModel.PropertyChanged += (sender, args) => _notified.Add(args.PropertyName);
            return viewModel;
        }

        [Fact]
        public void EraseShowsProgressUntilFinishedAndIsGatedByItsPredicate()
        {
            var canErase = true;
            // canErase is captured by the predicate, so changing it later gates the same button
            // without rebuilding it.
            var button = Watch(new EraseButtonViewModel("Erase", () => _done.Add("erase"), () => canErase));

            button.ButtonCommand.Execute();
            Assert.Equal(("Erasing...", true), (button.ButtonText, button.IsRemoving));
            Assert.Equal(new[] { "erase" }, _done);

            button.OnEraseFinished();
            Assert.Equal(("Erase", false), (button.ButtonText, button.IsRemoving));
            // Start and finish each raise IsRemoving then ButtonText, four notifications in all.
            Assert.Equal(new[] { "IsRemoving", "ButtonText", "IsRemoving", "ButtonText" }, _notified);

            canErase = false;
            // CanExecute reads the predicate again on each call, so it now gives false.
            Assert.False(button.ButtonCommand.CanExecute());
        }

        [Fact]
        public void RemoveDustRunsThenShowsProgressThenDone()
        {
            var button = Watch(new RemoveDustButtonViewModel("Remove Dust Spots", () => _done.Add("dust")));

            // The action runs first, and the button then shows progress until OnEraseFinished.
            button.ButtonCommand.Execute();
            Assert.Equal(new[] { "dust" }, _done);
            Assert.Equal(("Removing...", true), (button.ButtonText, button.IsRemoving));

            button.OnEraseFinished();
            // Finishing shows the done text and sets IsCommandExecutedOnce, unlike the erase
            // button, which returns to its plain text.
            Assert.Equal(("Dust Spots Removed", true, false), (button.ButtonText, button.IsCommandExecutedOnce, button.IsRemoving));
            Assert.Contains("IsCommandExecutedOnce", _notified);

            // Init sets the state from its argument: false gives the start text, and true gives
            // the done text again.
            button.Init(false);
            Assert.Equal(("Remove Dust Spots", false), (button.ButtonText, button.IsCommandExecutedOnce));
            button.Init(true);
            Assert.Equal("Dust Spots Removed", button.ButtonText);
        }

        [Fact]
        public void RemoveWiresRunsThenShowsProgressThenDone()
        {
            var button = Watch(new RemoveWiresButtonViewModel("Remove Powerlines", () => _done.Add("wires")));

            button.ButtonCommand.Execute();
            Assert.Equal(("Removing...", true), (button.ButtonText, button.IsRemoving));
            button.OnEraseFinished();
            Assert.Equal(("Powerlines Removed", true, false), (button.ButtonText, button.IsCommandExecutedOnce, button.IsRemoving));
            // Clean resets text and flag without running the action, so _done still holds one
            // entry.
            button.Clean();
            Assert.Equal(("Remove Powerlines", false), (button.ButtonText, button.IsCommandExecutedOnce));
            Assert.Equal(new[] { "wires" }, _done);
        }

        [Fact]
        public void CleanAndExecuteButtonsRunTheirActionWhenEnabled()
        {
            new InstrumentCleanButtonViewModel("Clean", () => _done.Add("clean")).ButtonCommand.Execute();
            // Built without a predicate, this button stays executable.
            var always = new InstrumentExecuteButtonViewModel("Apply", () => _done.Add("apply"), "applyButton");
            always.ButtonCommand.Execute();

            Assert.Equal(new[] { "clean", "apply" }, _done);
            Assert.True(always.ButtonCommand.CanExecute());
            // With a predicate that returns false, the command cannot run.
            Assert.False(new InstrumentExecuteButtonViewModel("Apply", () => { }, () => false).ButtonCommand.CanExecute());
        }

        [Fact]
        public void ToggleChecksThenUnchecks()
        {
            var toggle = Watch(new InstrumentToggleButtonViewModel("Mask", () => _done.Add("check"), () => _done.Add("uncheck")));

            // The same command alternates: the first Execute checks and runs the first action, the
            // second unchecks and runs the other.
            toggle.CheckCommand.Execute();
            Assert.True(toggle.IsChecked);
            toggle.CheckCommand.Execute();

            Assert.False(toggle.IsChecked);
            Assert.Equal(new[] { "check", "uncheck" }, _done);
            // Each toggle raises IsChecked once.
            Assert.Equal(new[] { "IsChecked", "IsChecked" }, _notified);
        }

        [Fact]
        public void TwoButtonsRunTheirOwnActionAndANullOneDoesNothing()
        {
            // The second action is null, so executing its command must do nothing and not throw.
            var buttons = new InstrumentTwoButtonsViewModel("Undo", () => _done.Add("first"), "undo", "Redo", null, "redo");

            buttons.SecondButtonCommand.Execute();
            buttons.FirstButtonCommand.Execute();

            Assert.Equal(new[] { "first" }, _done);
        }
    }
}
