// Stand-in for Xamarin.Essentials' device actions (Launcher, Share, PhoneDialer): each prints what
// the device would open, share or dial.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine("[Device] open " + uri);
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Subject { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            // Subject is not printed, whereas the real share sheet can pass it on as a subject, as
            // in an e-mail.
            Console.WriteLine("[Device] share \"" + request.Title + "\": " + request.Text + " " + request.Uri);
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            Console.WriteLine("[Device] dial " + number);
        }
    }
}
