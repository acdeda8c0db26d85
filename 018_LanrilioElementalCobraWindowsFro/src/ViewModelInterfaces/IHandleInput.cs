/*
 * Prompts for input with a title, a message and button labels, then runs the given callbacks.
 */
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces
{
    public interface IHandleInput
    {
        void GetInput(string title, string message, string okText, Action action = null);
        /// <summary>
        /// The overloads add a cancel button, then an alternative one; optional callbacks default
        /// to null.
        /// </summary>
        void GetInput(string title, string message, string okText, string cancelText, Action action, Action cancelAction = null);
        void GetInput(string title, string message, string okText, string alternativeText, string cancelText, Action action,
            Action alternativeAction);
        /// <summary>
        /// String overloads hand a string to action, and the optional canExecute predicate receives
        /// a string too.
        /// </summary>
        void GetInput(string title, string message, string okText, string cancelText, Action<string> action,
                     Func<string, bool> canExecute = null);
        /// <summary>
        /// The only overload that accepts presetInput.
        /// </summary>
        void GetInput(string title, string message, string okText, string alternativeText, string cancelText, string presetInput,
            Action<string> action, Action<string> alternativeAction, Func<string, bool> canExecute = null);
    }
}
