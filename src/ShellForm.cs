using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Pvizo
{
    // Desktop host for P-VIZO: a WinForms window containing one WebView2
    // control that renders the static app bundled under www\.  Requests to
    // open new windows are swallowed, so everything stays inside this window.
    internal sealed class ShellForm : Form
    {
        readonly WebView2 view = new WebView2();

        public ShellForm()
        {
            Text = "دستیار آنالیز کیت‌های رنگ‌سنجی بصری P-VIZO - نسخه 1.00";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(1280, 820);
            MinimumSize = new Size(980, 640);
            BackColor = Color.FromArgb(7, 2, 4);
            view.Dock = DockStyle.Fill;
            view.DefaultBackgroundColor = BackColor;
            view.AllowExternalDrop = false;
            Controls.Add(view);
            try
            {
                // If icon extraction throws, the default form icon stays.
                Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch (Exception)
            {
            }
            Load += OnLoad;
        }

        /// <summary>
        /// As an async void handler, its awaits resume on the UI thread, so the view can be touched
        /// after them.
        /// </summary>
        async void OnLoad(object sender, EventArgs e)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            string www = Path.Combine(root, "www");
            if (!File.Exists(Path.Combine(www, "index.html")))
            {
                MessageBox.Show("پوشهٔ محتوای برنامه کنار فایل اجرایی پیدا نشد.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            try
            {
                // Throws when no runtime is installed, so that case gets its own message.
                CoreWebView2Environment.GetAvailableBrowserVersionString(null, null);
            }
            catch (Exception)
            {
                MessageBox.Show("موتور نمایش وب‌ویو ویندوز روی این دستگاه در دسترس نیست.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            try
            {
                string data = Path.Combine(root, "data");
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(data);
                var env = await CoreWebView2Environment.CreateAsync(null, data, null);
                // CoreWebView2 stays null until this completes, so the settings and handlers below
                // depend on it.
                await view.EnsureCoreWebView2Async(env);
                var settings = view.CoreWebView2.Settings;
                settings.AreDevToolsEnabled = false;
                settings.IsStatusBarEnabled = false;
                settings.AreBrowserAcceleratorKeysEnabled = false;
                settings.IsZoomControlEnabled = false;
                settings.IsSwipeNavigationEnabled = false;
                // Setting Handled without supplying a NewWindow cancels the request.
                view.CoreWebView2.NewWindowRequested += (s, args) => { args.Handled = true; };
                view.CoreWebView2.SetVirtualHostNameToFolderMapping(
                    "app.pvizo", www, CoreWebView2HostResourceAccessKind.Allow);
                view.CoreWebView2.Navigate("https://app.pvizo/index.html");
            }
            catch (Exception ex)
            {
                MessageBox.Show("برنامه نتوانست پنجرهٔ نمایش را بسازد." + Environment.NewLine + ex.Message,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }
    }
}
