// Stand-in for the update library AutoUpdate (Sparkle, not served by any registry): reads an appcast (RSS whose items
// carry an <enclosure url="..." sparkle:version="..."/>) from the URL it is given, a setting of the program, and raises
// updateDetected when the newest version there is newer than the running program's. With NextAction
// wait_for_close_event the download link is opened when the program closes (Dispose).
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace AutoUpdate
{
    public enum nNextUpdateAction
    {
        none,
        wait_for_close_event
    }

    public class UpdateDetectedEventArgs : EventArgs
    {
        public nNextUpdateAction NextAction { get; set; }
    }

    public class Sparkle : IDisposable
    {
        private static readonly XNamespace SparkleNs = "http://www.andymatuschak.org/xml-namespaces/sparkle";
        private readonly string _appcastUrl;
        private Uri _downloadLink;
        private nNextUpdateAction _nextAction;

        public Sparkle(string appcastUrl)
        {
            _appcastUrl = appcastUrl;
        }

        public event EventHandler<UpdateDetectedEventArgs> updateDetected;

        /// <summary>Reads the appcast in the background and raises updateDetected if it offers a newer version.</summary>
        public Task CheckForUpdateAsync()
        {
            return Task.Run(() => CheckForUpdate());
        }

        private void CheckForUpdate()
        {
            var newest = XDocument.Load(_appcastUrl).Descendants("enclosure")
                .Select(e => new { Version = new Version((string)e.Attribute(SparkleNs + "version")), Url = (string)e.Attribute("url") })
                .OrderByDescending(e => e.Version).FirstOrDefault();
            var running = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            if (newest == null || newest.Version <= running)
                return;
            var args = new UpdateDetectedEventArgs();
            var handler = updateDetected;
            if (handler != null)
                handler(this, args);
            _nextAction = args.NextAction;
            _downloadLink = new Uri(newest.Url, UriKind.Absolute);
        }

        public void Dispose()
        {
            if (_nextAction == nNextUpdateAction.wait_for_close_event && _downloadLink != null
                && (_downloadLink.Scheme == Uri.UriSchemeHttp || _downloadLink.Scheme == Uri.UriSchemeHttps))
                Process.Start(_downloadLink.AbsoluteUri);
            _nextAction = nNextUpdateAction.none;
        }
    }
}
