/*
 * Builds a MailMessage from a Message and sends it through the SmtpClient passed to the
 * constructor, returning true on success. On false, ErrorMessage holds the reason: either no
 * client or host is set, or an SmtpException occurred.
 */
using System;
using System.Net.Configuration;
using System.Net.Mail;

namespace FenviTec.Common.Mail
{
    public class MailMessageHelper
    {
        private SmtpClient smtpClient;
        private string errorMessage;

        private readonly int sslPort = 587;
        /// <summary>
        /// SmtpClient.Timeout counts milliseconds, so this gives 36 seconds.
        /// </summary>
        private readonly int timeout = 36000;

        public MailMessageHelper(SmtpClient smtpClient)
        {
            this.smtpClient = smtpClient;
        }

        public bool IsSendEmail(Message emailMessage)
        {
            bool success = true;

            try
            {
                MailMessage mailMessage =
                    new MailMessage(emailMessage.From, emailMessage.To, emailMessage.Subject, emailMessage.Body);

                // For example, an empty ReplyTo with From "a@x" makes replies go to "a@x".
                if (!String.IsNullOrEmpty(emailMessage.ReplyTo))
                    mailMessage.ReplyTo = new MailAddress(emailMessage.ReplyTo);
                else
                    mailMessage.ReplyTo = new MailAddress(emailMessage.From);

                if (smtpClient != null && !String.IsNullOrEmpty(smtpClient.Host))
                {
                    // Only port 587 switches SSL on. On any other port, EnableSsl keeps whatever
                    // value the client already had.
                    if (smtpClient.Port == sslPort) smtpClient.EnableSsl = true;

                    smtpClient.Timeout = timeout;
                    smtpClient.Send(mailMessage);
                }
                else
                {
                    errorMessage =
                        "No host defined. Define host in config file in form: configuration/system.net/mailSettings/smtp/network @host @port @userName @password";
                    success = false;
                }
            }
            catch (SmtpException smtpException)
            {
                success = false;

                errorMessage = "Could not send message. Error: " + smtpException.GetBaseException().Message;
            }

            return success;
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }
    }
}
