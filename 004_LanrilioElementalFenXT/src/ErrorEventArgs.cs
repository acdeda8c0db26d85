/*
 * Immutable payload for ErrorEventHandler, holding a message and a flag marking the error as
 * critical, both fixed at construction.
 */
namespace Lanrilio.Elemental.FenXT
{
    public class ErrorEventArgs
    {
        #region Properties

        public string Message { get; }

        public bool IsCritical { get; }

        #endregion

        #region Constructors

        public ErrorEventArgs(string message, bool isCritical)
        {
            Message = message;
            IsCritical = isCritical;
        }

        #endregion
    }
}
