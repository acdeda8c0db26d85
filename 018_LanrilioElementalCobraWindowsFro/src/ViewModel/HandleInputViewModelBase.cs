/*
 * Drives a single prompt that either asks for text or only asks for confirmation. Each GetInput
 * overload stores its callbacks as untyped objects, sets the texts shown, and turns on
 * IsGettingInput. GetsTextInput records whether the stored callbacks take a string. The submit,
 * alternative and cancel commands later cast the callbacks back according to GetsTextInput, run
 * them and close the prompt. Only one prompt's state is held, so calling GetInput again replaces
 * any pending callbacks.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    using System;

    using GalaSoft.MvvmLight.Command;

    using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
    using Lanrilio.Extentions;

    public abstract class HandleInputViewModelBase : LocalServiceViewModelBase, IHandleInput
    {
        private GalaSoft.MvvmLight.Command.RelayCommand submitInputCommand;

        private GalaSoft.MvvmLight.Command.RelayCommand alternativeInputCommand;

        private GalaSoft.MvvmLight.Command.RelayCommand cancelInputCommand;

        private bool isGettingInput;

        private bool isRequestingText;

        private string inputText;

        private string okText;

        private string alternativeText;

        private string message;

        private string title;

        private string cancelText;

        /// <summary>
        /// Holds either an Action&lt;string&gt; or an Action, and GetsTextInput says which. The
        /// commands cast on that basis, so every overload must set both consistently or the cast
        /// throws InvalidCastException.
        /// </summary>
        private object inputConfirmAction;

        private object inputCancelAction;

        private object inputAlternativeAction;

        /// <summary>
        /// Predicate for SubmitInputCommand; it stays null until the first GetInput call, which
        /// keeps submit disabled.
        /// </summary>
        private Func<string, bool> inputConfirmCanExecute;

        public HandleInputViewModelBase()
        {
        }

        public string InputText
        {
            // A null value is replaced by the empty string on read, so callbacks never receive
            // null text, even when the preset input was null.
            get => this.inputText ?? (this.inputText = string.Empty);

            set
            {
                this.inputText = value;
                this.RaisePropertyChanged(nameof(this.InputText));
                // Re-evaluates the confirm predicate against the new text so the submit button
                // enables or disables as the user types.
                this.SubmitInputCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Can execute only when a predicate is stored and accepts the current InputText; before
        /// any GetInput the null predicate yields false.
        /// </summary>
        public RelayCommand SubmitInputCommand => this.submitInputCommand ?? (this.submitInputCommand = new RelayCommand(this.submitInput, () => this.inputConfirmCanExecute?.Invoke(this.InputText) ?? false, false));

        public RelayCommand CancelInputCommand => this.cancelInputCommand ?? (this.cancelInputCommand = new RelayCommand(this.cancelInput, false));

        public RelayCommand AlternativeInputCommand => this.alternativeInputCommand ?? (this.alternativeInputCommand =
                                                           new RelayCommand(() =>
                                                           {
                                                               // Picks the delegate type the same way submit does;
                                                               // a null alternative callback is skipped by the
                                                               // null-conditional call.
                                                               if (this.GetsTextInput)
                                                               {
                                                                   ((Action<string>)this.inputAlternativeAction)?.Invoke(this.InputText);
                                                               }
                                                               else
                                                               {
                                                                   ((Action)this.inputAlternativeAction)?.Invoke();
                                                               }

                                                               // The prompt closes only after the alternative
                                                               // callback has run, whereas submit closes it before
                                                               // running its callback.
                                                               this.GetsTextInput = false;
                                                               this.IsGettingInput = false;
                                                           }, false));

        public virtual void GetInput(string title, string message, string okText, string cancelText, Action<string> action, Func<string, bool> canExecute = null)
        {
            this.inputConfirmAction = action;
            this.inputCancelAction = null;
            this.inputAlternativeAction = null;
            // Without a caller predicate, inputValid accepts any text, including the empty string.
            this.inputConfirmCanExecute = canExecute ?? this.inputValid;

            // Raised right after the predicate is replaced so the command re-queries it before the
            // prompt becomes visible.
            this.SubmitInputCommand.RaiseCanExecuteChanged();

            this.Title = title;
            this.OkText = okText;
            this.CancelText = cancelText;
            this.AlternativeText = null;
            this.Message = message;
            // Clears any text left over from an earlier prompt.
            this.InputText = string.Empty;
            this.IsGettingInput = true;
            // True tells submit and alternative to cast the stored callbacks to Action<string>.
            this.GetsTextInput = true;
        }

        public virtual void GetInput(string title, string message, string okText, string alternativeText, string cancelText, Action<string> action, Action<string> alternativeAction, Func<string, bool> canExecute = null)
        {
            this.inputConfirmAction = action;
            this.inputCancelAction = null;
            this.inputAlternativeAction = alternativeAction;
            this.inputConfirmCanExecute = canExecute ?? this.inputValid;

            this.SubmitInputCommand.RaiseCanExecuteChanged();

            this.Title = title;
            this.OkText = okText;
            this.CancelText = cancelText;
            // A non-null alternative text makes HasAlternativeAction true and offers the third
            // choice.
            this.AlternativeText = alternativeText;

            this.Message = message;
            this.InputText = string.Empty;
            this.IsGettingInput = true;
            this.GetsTextInput = true;
        }

        public virtual void GetInput(string title, string message, string okText, string alternativeText, string cancelText, string presetInput, Action<string> action, Action<string> alternativeAction, Func<string, bool> canExecute = null)
        {
            this.inputConfirmAction = action;
            this.inputCancelAction = null;
            this.inputAlternativeAction = alternativeAction;
            this.inputConfirmCanExecute = canExecute ?? this.inputValid;

            this.SubmitInputCommand.RaiseCanExecuteChanged();

            this.Title = title;
            this.OkText = okText;
            this.CancelText = cancelText;
            this.AlternativeText = alternativeText;

            this.Message = message;
            // The preset pre-fills the text; a null preset reads back as empty.
            this.InputText = presetInput;
            this.IsGettingInput = true;
            this.GetsTextInput = true;
        }

        public virtual void GetInput(string title, string message, string okText, Action action = null)
        {
            // The no-op default gives submit something to call in this OK-only prompt.
            this.inputConfirmAction = action ?? (() => { });
            this.inputCancelAction = null;
            this.inputAlternativeAction = null;
            this.inputConfirmCanExecute = this.inputValid;

            this.SubmitInputCommand.RaiseCanExecuteChanged();

            this.Title = title;
            this.OkText = okText;
            // A null cancel text makes IsCancelable false, so only OK is offered.
            this.CancelText = null;
            this.AlternativeText = null;

            this.Message = message;
            this.InputText = string.Empty;
            this.IsGettingInput = true;
            this.GetsTextInput = false;
        }

        public virtual void GetInput(string title, string message, string okText, string cancelText, Action action, Action cancelAction = null)
        {
            this.inputConfirmAction = action;
            this.inputCancelAction = cancelAction;
            this.inputAlternativeAction = null;
            // Confirmation prompts have no text to check, so submit is always enabled.
            this.inputConfirmCanExecute = s => true;

            this.SubmitInputCommand.RaiseCanExecuteChanged();

            this.Title = title;
            this.OkText = okText;
            this.CancelText = cancelText;
            this.AlternativeText = null;

            this.Message = message;
            // InputText is left as it was, because with GetsTextInput false no text is read.
            this.IsGettingInput = true;
            this.GetsTextInput = false;
            this.RaisePropertyChanged(nameof(this.GetsTextInput));
        }

        public void GetInput(string title, string message, string okText, string alternativeText, string cancelText, Action action, Action alternativeAction)
        {
            this.inputConfirmAction = action;
            this.inputCancelAction = null;
            this.inputAlternativeAction = alternativeAction;
            this.inputConfirmCanExecute = s => true;

            this.SubmitInputCommand.RaiseCanExecuteChanged();

            this.Title = title;
            this.OkText = okText;
            this.AlternativeText = alternativeText;

            this.CancelText = cancelText;

            this.Message = message;
            this.IsGettingInput = true;
            this.GetsTextInput = false;
            this.RaisePropertyChanged(nameof(this.GetsTextInput));
        }

        public bool IsGettingInput
        {
            get => this.isGettingInput;
            // Set with broadcast false raises PropertyChanged only when the value actually
            // changes.
            set => this.Set(nameof(this.IsGettingInput), ref this.isGettingInput, value, false);
        }

        public string OkText
        {
            get => this.okText;
            set => this.Set(nameof(this.OkText), ref this.okText, value, false);
        }

        public string AlternativeText
        {
            get => this.alternativeText;
            // The helper assigns and then raises both names, so HasAlternativeAction is refreshed
            // together with the text.
            set => this.set(() => this.alternativeText = value, nameof(this.AlternativeText), nameof(this.HasAlternativeAction));
        }

        /// <summary>
        /// Only null hides the alternative, while IsCancelable also treats empty or whitespace text
        /// as absent. Example: an AlternativeText of "" gives HasAlternativeAction true, but a
        /// CancelText of " " gives IsCancelable false.
        /// </summary>
        public bool HasAlternativeAction => this.AlternativeText != null;

        public string CancelText
        {
            get => this.cancelText;
            set => this.set(() => this.cancelText = value, nameof(this.CancelText), nameof(this.IsCancelable));
        }

        public string Message
        {
            get => this.message;
            set => this.Set(nameof(this.Message), ref this.message, value, false);
        }

        public string Title
        {
            get => this.title;
            set
            {
#pragma warning disable CS8603 // Mögliche Nullverweisrückgabe.
                this.Set(nameof(this.Title), ref this.title, value, false);
#pragma warning restore CS8603 // Mögliche Nullverweisrückgabe.
                // HasTitle is derived from Title, so its change is announced here.
                this.RaisePropertyChanged(nameof(this.HasTitle));
            }
        }

        public bool GetsTextInput
        {
            get => this.isRequestingText;
            set
            {
                // Setting the opposite value first makes the second Set always see a change, so
                // GetsTextInput raises PropertyChanged even when the new value equals the old one.
                this.Set(nameof(this.GetsTextInput), ref this.isRequestingText, !value, false);
                this.Set(nameof(this.GetsTextInput), ref this.isRequestingText, value, false);
            }
        }

        public bool HasTitle => string.IsNullOrWhiteSpace(this.Title) == false;

        public bool IsCancelable => string.IsNullOrWhiteSpace(this.CancelText) == false;

        private void submitInput()
        {
            // Both values are read before the reset because GetsTextInput turns false next, which
            // would send a text prompt down the no-argument branch. Closing first also means a
            // callback that opens a new prompt is not closed afterwards.
            var getsText = this.GetsTextInput;
            var confirmAction = this.inputConfirmAction;

            this.GetsTextInput = false;
            this.IsGettingInput = false;

            if (getsText)
            {
                ((Action<string>)confirmAction)?.Invoke(this.InputText);
            }
            else
            {
                ((Action)confirmAction)?.Invoke();
            }
        }

        private void cancelInput()
        {
            ((Action)this.inputCancelAction)?.Invoke();

            this.GetsTextInput = false;
            this.IsGettingInput = false;
        }

        /// <summary>
        /// Default predicate that accepts every input.
        /// </summary>
        private bool inputValid(string input)
        {
            return true;
        }

        /// <summary>
        /// Runs the assignment, then raises the listed property names through For, without checking
        /// whether the value changed.
        /// </summary>
        private void set(Action p, params string[] propertyNames)
        {
            p?.Invoke();
            propertyNames.For((name, _) => this.RaisePropertyChanged(name));
        }

        private void set<T>(ref T reference, T value, params string[] propertyNames)
        {
            reference = value;
            propertyNames.For((name, _) => this.RaisePropertyChanged(name));
        }
    }
}
