/*
 * Sends one email built from command-line arguments and reports the outcome as printed text and
 * exit code 0 or 1.
 */
using System;
using System.Net.Mail;

namespace FenviTec.Common.Mail
{
    public class Program
    {
        public static int Main(string[] args)
        {
            MailMessageHelper mailMessageHelper = new MailMessageHelper(new SmtpClient());
            // Needs five arguments (sender, reply-to, recipient, subject, body); fewer throw
            // IndexOutOfRangeException.
            EmailMessage emailMessage = new EmailMessage(args[0], args[1], args[2], args[3], args[4]);

            if (mailMessageHelper.IsSendEmail(emailMessage))
            {
                Console.WriteLine("Sent");
                return 0;
            }

            Console.WriteLine(mailMessageHelper.ErrorMessage);
            return 1;
        }
    }
}
