/*
 * Declares the handler signature receiving a sender and SMTP info arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void SmtpInfoUpdateHandler(object sender, SmtpInfoEventArgs e);
}
