/*
 * Holds one email's sender, reply address, recipient, subject and body as strings. They are set
 * once in the constructor, and afterwards only ReplyTo can change.
 */
namespace FenviTec.Common.Mail
{
    public class EmailMessage : Message
    {
        private string from;
        private string replyTo;
        private string to;
        private string subject;
        private string body;

        public EmailMessage(string from, string replyTo, string to, string subject, string body)
        {
            this.from = from;
            this.replyTo = replyTo;
            this.to = to;
            this.subject = subject;
            this.body = body;
        }

        public string From
        {
            get { return from; }
        }

        public string ReplyTo
        {
            get { return replyTo; }
            // A caller can set the reply address after construction. MailMessageHelper uses From
            // instead when this is null or empty.
            set { replyTo = value; }
        }

        public string To
        {
            get { return to; }
        }

        public string Subject
        {
            get { return subject; }
        }

        public string Body
        {
            get { return body; }
        }
    }
}
