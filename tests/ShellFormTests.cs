/*
 * Shows a ShellForm and checks that its first control is a WebView2 whose text matches
 * www/index.html beside the test binaries, with browser features switched off.
 */
using System;
using System.IO;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

namespace Pvizo.Tests
{
    public class ShellFormTests
    {
        [Fact]
        public void ShowsBundledPageWithBrowserFeaturesOff()
        {
            using (var form = new ShellForm())
            {
                form.Show();
                // The cast throws, failing the test, if the first control is not a WebView2.
                var view = (WebView2)form.Controls[0];
                // Resolved from the base directory, so index.html must sit in the output folder.
                string page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www", "index.html");
                Assert.Equal(File.ReadAllText(page), view.Text);
                var settings = view.CoreWebView2.Settings;
                Assert.False(settings.AreDevToolsEnabled);
                Assert.False(settings.IsStatusBarEnabled);
                Assert.False(settings.AreBrowserAcceleratorKeysEnabled);
                Assert.False(settings.IsZoomControlEnabled);
                Assert.False(settings.IsSwipeNavigationEnabled);
            }
        }
    }
}
