// Stand-in for GeckoFX's GeckoWebBrowser and AutoJSContext: each browser is one headless
// Chromium process driven over the DevTools protocol. Every host name but localhost maps to
// nothing, so no page leaves this machine.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Gecko
{
    /// <summary>
    /// A browser engine without a window. Close or Dispose ends the process and deletes its profile;
    /// for an attached window, it closes that window.
    /// </summary>
    public class GeckoWebBrowser : IDisposable
    {
        private const string Chromium = "/usr/bin/chromium";
        private readonly Process process;
        private readonly string profile;
        private int loads;
        private string webSocketUrl;

        public GeckoWebBrowser()
        {
            profile = Path.Combine(Path.GetTempPath(), "gecko-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(profile);
            var info = new ProcessStartInfo(Chromium, "--headless --no-sandbox --disable-gpu --disable-background-networking --disable-component-update --disable-sync --no-first-run --allow-file-access-from-files --remote-debugging-port=0 --user-data-dir=" + profile + " \"--host-resolver-rules=MAP * ~NOTFOUND, EXCLUDE localhost\" about:blank")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };
            var listening = new ManualResetEventSlim();
            string endpoint = null;
            process = Process.Start(info);
            process.ErrorDataReceived += (sender, e) =>
            {
                const string marker = "DevTools listening on ";
                if (endpoint == null && e.Data != null && e.Data.StartsWith(marker))
                {
                    endpoint = e.Data.Substring(marker.Length).Trim();
                    listening.Set();
                }
            };
            process.OutputDataReceived += (sender, e) => { };
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            if (!listening.Wait(TimeSpan.FromSeconds(30)))
            {
                Dispose();
                throw new InvalidOperationException("Chromium did not start its DevTools endpoint");
            }
            var port = new Uri(endpoint).Port;
            JArray targets;
            using (var web = new WebClient { Proxy = null })
                targets = JArray.Parse(web.DownloadString("http://127.0.0.1:" + port + "/json/list"));
            var page = targets.First(t => (string)t["type"] == "page");
            Connect((string)page["webSocketDebuggerUrl"]);
        }

        /// <summary>
        /// Attaches to a page target that another browser's page opened; the process stays the other's.
        /// </summary>
        public GeckoWebBrowser(string webSocketUrl)
        {
            Connect(webSocketUrl);
        }

        private void Connect(string webSocketUrl)
        {
            this.webSocketUrl = webSocketUrl;
            DevTools = new DevToolsClient(webSocketUrl);
            DevTools.EventReceived += (method, parameters) =>
            {
                if (method == "Page.loadEventFired") Interlocked.Increment(ref loads);
            };
            DevTools.Send("Page.enable");
            DevTools.Send("Emulation.setFocusEmulationEnabled", new { enabled = true });
            DevTools.Send("Page.setInterceptFileChooserDialog", new { enabled = true });
        }

        /// <summary>
        /// The protocol connection of this browser's page, for the dialogs and windows it opens.
        /// </summary>
        public DevToolsClient DevTools { get; private set; }

        /// <summary>
        /// The windows that this browser's page opened and that are still open, each attached anew.
        /// </summary>
        public IEnumerable<GeckoWebBrowser> OpenedWindows
        {
            get
            {
                var slash = webSocketUrl.LastIndexOf('/') + 1;
                var targetId = webSocketUrl.Substring(slash);
                return DevTools.Send("Target.getTargets")["targetInfos"]
                    .Where(t => (string)t["type"] == "page" && (string)t["openerId"] == targetId)
                    .Select(t => new GeckoWebBrowser(webSocketUrl.Substring(0, slash) + (string)t["targetId"]))
                    .ToList();
            }
        }

        public object JSContext
        {
            get { return this; }
        }

        public GeckoDocument Document
        {
            get { return (GeckoDocument)GeckoNode.Wrap(DevTools, Evaluate("document", false)); }
        }

        public bool IsBusy
        {
            get { return (string)Evaluate("document.readyState", true)["value"] != "complete"; }
        }

        public void Navigate(string url)
        {
            var before = loads;
            var result = DevTools.Send("Page.navigate", new { url });
            if (result["loaderId"] == null) return;
            var timer = Stopwatch.StartNew();
            while ((loads == before || IsBusy) && timer.Elapsed < TimeSpan.FromSeconds(30))
                Thread.Sleep(20);
        }

        internal JObject Evaluate(string expression, bool byValue)
        {
            var result = DevTools.Send("Runtime.evaluate", new { expression, returnByValue = byValue, userGesture = true, awaitPromise = false });
            if (result["exceptionDetails"] != null) throw new InvalidOperationException(GeckoNode.Describe(result));
            return (JObject)result["result"];
        }

        public void Dispose()
        {
            if (DevTools != null)
            {
                try { DevTools.Send(process != null ? "Browser.close" : "Page.close"); } catch (Exception) { }
                DevTools.Dispose();
            }
            if (process == null) return;
            if (!process.WaitForExit(5000)) process.Kill();
            process.WaitForExit();
            try { Directory.Delete(profile, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Runs script in the global scope of a browser's page.
    /// </summary>
    public class AutoJSContext : IDisposable
    {
        private readonly GeckoWebBrowser browser;

        public AutoJSContext(object context)
        {
            browser = (GeckoWebBrowser)context;
        }

        /// <summary>
        /// The result is the script's completion value as JavaScript's String would write it; a
        /// script that throws raises InvalidOperationException with the page's message.
        /// </summary>
        public bool EvaluateScript(string script, out string result)
        {
            var value = browser.Evaluate(script, false);
            var primitive = value["value"];
            var type = (string)value["type"];
            if (value["objectId"] != null) result = (string)new GeckoNode(browser.DevTools, (string)value["objectId"]).Value("return String(this);");
            else if (type == "undefined") result = "undefined";
            else if (type == "number" || primitive == null || primitive.Type == JTokenType.Null) result = (string)value["description"] ?? "null";
            else if (type == "boolean") result = (bool)primitive ? "true" : "false";
            else result = Convert.ToString(((JValue)primitive).Value, System.Globalization.CultureInfo.InvariantCulture);
            return true;
        }

        public void Dispose()
        {
        }
    }
}
