// Stand-in for the Xam.Plugins.Messaging plugin (Plugin.Messaging): the e-mail the app would hand
// to the device's mail composer is printed instead.
using System;
using System.Collections.Generic;

namespace Plugin.Messaging
{
    public interface IEmailMessage
    {
        IList<string> Recipients { get; }
        string Subject { get; }
        string Message { get; }
    }

    class EmailMessage : IEmailMessage
    {
        public IList<string> Recipients { get; } = new List<string>();
        public string Subject { get; set; } = "";
        public string Message { get; set; } = "";
    }

    public class EmailMessageBuilder
    {
        readonly EmailMessage email = new EmailMessage();

        public EmailMessageBuilder To(string to)
        {
            email.Recipients.Add(to);
            return this;
        }

        public EmailMessageBuilder Subject(string subject)
        {
            email.Subject = subject;
            return this;
        }

        public EmailMessageBuilder Body(string body)
        {
            email.Message = body;
            return this;
        }

        public IEmailMessage Build()
        {
            return email;
        }
    }

    public interface IEmailTask
    {
        bool CanSendEmail { get; }
        void SendEmail(IEmailMessage email);
    }

    public interface IMessaging
    {
        IEmailTask EmailMessenger { get; }
    }

    public static class CrossMessaging
    {
        public static IMessaging Current { get; } = new ConsoleMessaging();
    }

    class ConsoleMessaging : IMessaging, IEmailTask
    {
        public IEmailTask EmailMessenger => this;

        /// <summary>
        /// Always true here, whereas the plugin's value depends on the device and can be false.
        /// </summary>
        public bool CanSendEmail => true;

        public void SendEmail(IEmailMessage email)
        {
            Console.WriteLine("[Device] e-mail to " + string.Join(", ", email.Recipients) + ", subject: " + email.Subject);
            if (email.Message.Length > 0)
                Console.WriteLine(email.Message);
        }
    }
}
