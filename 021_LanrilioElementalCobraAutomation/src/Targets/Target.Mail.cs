/*
 * Mails exported bytes as an attachment to a list of receivers, using the server, sender and
 * credentials from the automation service's SMTPInfo. Put checks its inputs and renders the
 * attachment name. It then builds the message in two guarded steps and sends it. Each failure ends
 * in its own Results value, carrying the server address (or attachment name) and the error message
 * as extras. Message and client are disposed on every way out of the using block, the early
 * returns included.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;

namespace Lanrilio.Elemental.Cobra.Automation.Targets
{
    public abstract partial class Target
    {
        /// <summary>
        /// Sends the data as a mail attachment to the receivers, through the automation service's
        /// SMTPInfo; subject, content and attachment name are token templates.
        /// </summary>
        [Serializable]
        public class Mail : Target
        {
            private static Logger logger = LogManager.GetCurrentClassLogger();

            /// <summary>
            /// Subject and attachment start from the same template, and the content starts empty.
            /// </summary>
            public Mail(string[] receivers)
            {
                Receivers = receivers;
                SubjectTemplate = "{SerialNumbers} #{ReadingNumber}";
                AttachmentTemplate = "{SerialNumbers} #{ReadingNumber}";
                ContentTemplate = string.Empty;
            }

            public string[] Receivers { get; set; }

            public string SubjectTemplate { get; set; }

            public string AttachmentTemplate { get; set; }

            public string ContentTemplate { get; set; }

            public override TargetTypes TargetType => TargetTypes.Mail;

            public override Target Clone()
            {
                // The receiver array is copied, so edits to a clone's list do not reach the
                // original; a null list stays null.
                return new Mail((string[])Receivers?.Clone())
                {
                    SubjectTemplate = SubjectTemplate,
                    AttachmentTemplate = AttachmentTemplate,
                    ContentTemplate = ContentTemplate
                };
            }

            /// <summary>
            /// Extra holds [0] the SMTP server address (the attachment name for
            /// InvalidAttachmentName) and [1] the error message.
            /// </summary>
            public override ActionResult Put(byte[] data, string dataFormat, AutomationService automationService, params Reading[] readings)
            {
                if (data == null)
                    return new ActionResult(false, Results.NoDataToSend);
                if (readings == null || readings.None())
                    return new ActionResult(false, Results.NoReadingsToSend);

                // A missing service and a service without mail settings both give NoMailSettings.
                var smtpInfo = automationService?.SMTPInfo;
                if (smtpInfo == null)
                    return new ActionResult(false, Results.NoMailSettings);

                // Built once for the log and the extras; for example, Server host with Port 587
                // gives host:587.
                var clientAddress = $"{smtpInfo.Server}:{smtpInfo.Port}";
                var attachmentName = render(AttachmentTemplate, readings, true, dataFormat);

                try
                {
                    using (var message = new MailMessage())
                    using (var client = new SmtpClient(smtpInfo.Server, smtpInfo.Port))
                    {
                        try
                        {
                            // The MemoryStream wraps data without copying it. Disposing the
                            // message disposes the attachment and its stream.
                            message.Attachments.Add(new Attachment(new MemoryStream(data), attachmentName));
                        }
                        catch (ArgumentException ex)
                        {
                            logger.Error(ex, $"Invalid attachment name '{attachmentName}'.");
                            // Here Extra [0] is the attachment name rather than the server
                            // address.
                            return new ActionResult(false, Results.InvalidAttachmentName, attachmentName, ex.Message);
                        }

                        try
                        {
                            message.From = new MailAddress(smtpInfo.SenderMail, smtpInfo.SenderName);
                            // Blank or whitespace entries are skipped. A null Receivers array
                            // makes Where throw ArgumentNullException, an ArgumentException, which
                            // this block reports as InvalidMessage.
                            foreach (var receiver in Receivers.Where(receiver => !string.IsNullOrWhiteSpace(receiver)))
                                message.To.Add(receiver);
                            // Subject and body are rendered with false and no data format, unlike
                            // the attachment name.
                            message.Subject = render(SubjectTemplate, readings, false);
                            message.Body = render(ContentTemplate, readings, false);
                        }
                        catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
                        {
                            logger.Error(ex, "Invalid mail message.");
                            return new ActionResult(false, Results.InvalidMessage, clientAddress, ex.Message);
                        }

                        // SSL follows IsSslAvailable. Credentials are set from SMTPInfo only when
                        // UsesCredentials is true; otherwise none are set here.
                        client.EnableSsl = smtpInfo.IsSslAvailable;
                        if (smtpInfo.UsesCredentials)
                            client.Credentials = new NetworkCredential(smtpInfo.UserName, smtpInfo.SecurePassword);

                        // If every receiver was blank, the message has no recipient and Send
                        // throws InvalidOperationException, which is reported below.
                        client.Send(message);
                    }

                    logger.Info($"Mail with '{attachmentName}' sent through {clientAddress}.");
                    // Success carries no extras.
                    return new ActionResult(true, Results.ExecutionSuccess);
                }
                catch (SmtpException ex)
                {
                    logger.Error(ex, $"SMTP error sending through {clientAddress}.");
                    return new ActionResult(false, Results.SmtpException, clientAddress, ex.Message);
                }
                catch (ObjectDisposedException ex)
                {
                    // ObjectDisposedException derives from InvalidOperationException, so this
                    // handler must come before the next one to be reached.
                    logger.Error(ex, $"Error sending through {clientAddress}.");
                    return new ActionResult(false, Results.ObjectDisposedException, clientAddress, ex.Message);
                }
                catch (InvalidOperationException ex)
                {
                    logger.Error(ex, $"Error sending through {clientAddress}.");
                    return new ActionResult(false, Results.InvalidOperationException, clientAddress, ex.Message);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Error sending through {clientAddress}.");
                    return new ActionResult(false, Results.ExecutionException, clientAddress, ex.Message);
                }
            }

            public enum Results
            {
                ExecutionSuccess,
                ExecutionException,
                NoDataToSend,
                NoReadingsToSend,
                NoMailSettings,
                InvalidAttachmentName,
                InvalidMessage,
                SmtpException,
                InvalidOperationException,
                ObjectDisposedException
            }
        }
    }
}
