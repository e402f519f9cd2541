/*
 * Email fields read by MailMessageHelper; only ReplyTo is settable.
 */
namespace FenviTec.Common.Mail
{
    public interface Message
    {
        string From { get; }

        string ReplyTo { get; set; }

        string To { get; }

        string Subject { get; }

        string Body { get; }
    }
}
