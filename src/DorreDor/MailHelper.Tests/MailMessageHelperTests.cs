/*
 * Tests MailMessageHelper against a local netDumbster SMTP server and against clients that cannot
 * deliver. Successful sends are checked by reading back what the server received. Failures are
 * checked through the false result, the start of ErrorMessage and, for port 587, the client's
 * EnableSsl flag after the call.
 */
using System.Linq;
using System.Net.Mail;
using netDumbster.smtp;
using Xunit;

namespace FenviTec.Common.Mail
{
    public class MailMessageHelperTests
    {
        [Fact]
        public void SendsMessagesWithReplyToOrSender()
        {
            using (SimpleSmtpServer server = SimpleSmtpServer.Start())
            {
                MailMessageHelper mailMessageHelper =
                    new MailMessageHelper(new SmtpClient("localhost", server.Configuration.Port));

                Assert.True(mailMessageHelper.IsSendEmail(
                    new EmailMessage("alice@example.org", "reply@example.org", "bob@example.org", "First", "Hi Bob")));
                // An empty reply-to still yields a reply-to header; the second AssertReceived
                // expects it to equal the sender.
                Assert.True(mailMessageHelper.IsSendEmail(
                    new EmailMessage("carol@example.org", "", "dave@example.org", "Second", "Hi Dave")));

                AssertReceived(server, "First", "alice@example.org", "reply@example.org", "bob@example.org", "Hi Bob");
                AssertReceived(server, "Second", "carol@example.org", "carol@example.org", "dave@example.org", "Hi Dave");
            }
        }

        private static void AssertReceived(SimpleSmtpServer server, string subject, string from, string replyTo,
            string to, string body)
        {
            // Single by subject needs each message sent in a test to have its own subject.
            SmtpMessage smtpMessage = server.ReceivedEmail.Single(message => message.Subject == subject);
            Assert.Equal(from, smtpMessage.FromAddress.Address);
            Assert.Equal(replyTo, smtpMessage.ReplyToAddresses.Single().Address);
            Assert.Equal(to, smtpMessage.ToAddresses.Single().Address);
            // Trim makes the body comparison ignore whitespace around the received text.
            Assert.Equal(body, smtpMessage.MessageParts[0].BodyData.Trim());
        }

        [Fact]
        public void FailsWithoutHost()
        {
            // The client has no host, so the send fails and the error must begin with the host
            // message.
            MailMessageHelper mailMessageHelper = new MailMessageHelper(new SmtpClient());

            Assert.False(mailMessageHelper.IsSendEmail(
                new EmailMessage("alice@example.org", "", "bob@example.org", "Hello", "Hi Bob")));
            Assert.StartsWith("No host defined.", mailMessageHelper.ErrorMessage);
        }

        [Fact]
        public void TurnsOnSslForPort587AndReportsSmtpFailure()
        {
            // The send is expected to fail, yet the final assert shows the helper set EnableSsl on
            // this client for port 587.
            SmtpClient smtpClient = new SmtpClient("localhost", 587);
            MailMessageHelper mailMessageHelper = new MailMessageHelper(smtpClient);

            Assert.False(mailMessageHelper.IsSendEmail(
                new EmailMessage("alice@example.org", "", "bob@example.org", "Hello", "Hi Bob")));
            Assert.StartsWith("Could not send message. Error: ", mailMessageHelper.ErrorMessage);
            Assert.True(smtpClient.EnableSsl);
        }
    }
}
