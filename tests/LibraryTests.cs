/*
 * Checks helpers of the shared library. WebTests runs Http against a small HttpListener on a free
 * loopback port and checks that Link.Open logs a failure rather than throwing. NotifierTests shows
 * a TaskbarNotifier with each animation and checks where it appears, how it fades out and how a
 * click reaches the object under it. The notifier tests poll its State with Ui.WaitFor, since
 * showing and hiding go on over time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Landevik.Common.Net;
using Landevik.Common.Plugins;
using Landevik.Common.UI.Notifier;
using Landevik.Common.UI.Notifier.Animations;
using Landevik.Common.UI.Notifier.Objects;
using Xunit;

namespace Landevik.Tests
{
    public class WebTests : PluginTest
    {
        /// <summary>
        /// Serves "hello" at /page.txt and 404 elsewhere on a loopback port, for count requests.
        /// </summary>
        private static string Serve(int count, Action<string> userAgent)
        {
            // Binding port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            HttpListener server = new HttpListener();
            server.Prefixes.Add(prefix);
            server.Start();
            // The thread answers exactly count requests, then stops the server; as a background
            // thread it doesn't keep the process alive if fewer requests come.
            new Thread(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    HttpListenerContext c = server.GetContext();
                    userAgent(c.Request.UserAgent);
                    c.Response.StatusCode = c.Request.Url.AbsolutePath == "/page.txt" ? 200 : 404;
                    byte[] body = Encoding.ASCII.GetBytes(c.Response.StatusCode == 200 ? "hello" : "missing");
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
                server.Stop();
            }) { IsBackground = true }.Start();
            return prefix;
        }

        [Fact]
        public void HttpLoadsAndDownloadsAPageAndFailsOnAMissingOne()
        {
            string agent = null;
            // Three requests are made below: load, download and the missing page; agent holds the
            // user agent of the last one.
            string site = Serve(3, a => agent = a);
            string file = AbstractDotNetPlugin.PLUGIN_DIRECTORY + "web" + Path.DirectorySeparatorChar + "page.txt";

            Assert.Equal("hello", new Http(site + "page.txt").Load());
            Assert.True(new Http(site + "page.txt").Download(file));
            Assert.Equal("hello", File.ReadAllText(file));
            // A 404 makes Load return null instead of throwing.
            Assert.Null(new Http(site + "missing.txt").Load());
            Assert.Contains("/Alarm/", agent);
        }

        [Fact]
        public void LinkThatCantBeOpenedIsLoggedNotThrown()
        {
            using (RecordingLog log = new RecordingLog())
            {
                // An address without a scheme can't be opened here; a Link::Open warning is
                // expected instead of an exception.
                Link.Open("someone@example.org");
                Assert.True(log.Has("Link::Open Warning"));
            }
        }
    }

    public class NotifierTests
    {
        /// <summary>
        /// A fixed 40 by 12 object, always visible and with nothing to update, so only its
        /// DisplayArea and click action matter.
        /// </summary>
        private class Label : ANotifierObject
        {
            public override bool Visible { get { return true; } }
            public override void DrawObject(Graphics grfx) { grfx.DrawString("label", SystemFonts.DefaultFont, Brushes.Black, DisplayArea.Location); }
            public override SizeF GetSize(Graphics grfx) { return new SizeF(40, 12); }
            protected override void UpdateInformation(IInformationUpdater handler) { }
        }

        private class Notifier : TaskbarNotifier
        {
            public void ClickAt(int x, int y)
            {
                // Move, down and click are sent in the order a real left click produces them.
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                OnMouseMove(e);
                OnMouseDown(e);
                OnMouseClick(e);
            }
        }

        public static readonly TheoryData<AAnimation> Animations = new TheoryData<AAnimation> { new NoneAnimation(), new UpDownAnimation(), new FadeAnimation() };

        [Theory]
        [MemberData(nameof(Animations))]
        public void AppearsAtTheLowerRightStaysAndHides(AAnimation animation)
        {
            using (Notifier notifier = new Notifier { Background = new Bitmap(120, 60) })
            {
                notifier.Show(animation, 300, 300, 300);
                Assert.True(Ui.WaitFor(() => notifier.State == TaskbarNotifier.TaskbarStates.visible));
                // Bounds, work area and opacity are read while the notifier is visible, before
                // waiting for it to hide.
                Rectangle shown = notifier.Bounds;
                Rectangle area = notifier.WorkArea;
                double opacity = notifier.Opacity;
                Assert.True(Ui.WaitFor(() => notifier.State == TaskbarNotifier.TaskbarStates.hidden));

                Assert.Equal(new Size(120, 60), shown.Size);
                // The right edge must lie within 17 px of the work area's right edge.
                Assert.InRange(shown.Right, area.Right - 17, area.Right);
                // Mono keeps a window at least 2 px high, so UpDown, growing from a 0 px strip,
                // ends up to 2 px lower here.
                Assert.InRange(shown.Bottom, area.Bottom - 1, area.Bottom + 2);
                Assert.Equal(1.0, opacity);
                Assert.False(notifier.Visible);
            }
        }

        [Fact]
        public void FadeOutStartsFromTheShownOpacity()
        {
            using (Notifier notifier = new Notifier { Background = new Bitmap(120, 60) })
            {
                double fading = 0;
                notifier.Show(new FadeAnimation(), 0, 0, 500);
                Assert.True(Ui.WaitFor(() =>
                {
                    // Only opacities seen while disappearing count, keeping the highest.
                    if (notifier.State == TaskbarNotifier.TaskbarStates.disappearing)
                        fading = Math.Max(fading, notifier.Opacity);
                    return notifier.State == TaskbarNotifier.TaskbarStates.hidden;
                }));

                // At least 0.5 means the fade out starts near the shown opacity rather than from
                // zero.
                Assert.InRange(fading, 0.5, 1.0);
            }
        }

        [Fact]
        public void ClickOnAClickableObjectReachesItsHandlerWithTheAction()
        {
            using (Notifier notifier = new Notifier { Background = new Bitmap(120, 60) })
            {
                Label label = new Label { DisplayArea = new Rectangle(10, 10, 100, 20), OnClickAction = "open" };
                string clicked = null;
                label.Click += (task, action) => clicked = action;
                notifier.Objects.Add(label);

                notifier.Show(new NoneAnimation(), 0, 5000, 0);
                Assert.True(Ui.WaitFor(() => notifier.State == TaskbarNotifier.TaskbarStates.visible));
                // Refresh draws the objects before the clicks are sent.
                notifier.Refresh();

                // (100, 50) lies outside the label's area, which spans 10 to 110 across and 10 to
                // 30 down, so nothing is clicked; (20, 15) lies inside.
                notifier.ClickAt(100, 50);
                Assert.Null(clicked);
                notifier.ClickAt(20, 15);
                Assert.Equal("open", clicked);
            }
        }
    }
}
