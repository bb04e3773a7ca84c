namespace WatiN.Extensions
{
    /// <summary>
    /// Specifies the type of the supported browsers.
    /// </summary>
    public enum BrowserType
    {
        IE,
        FireFox
    }

    /// <summary>
    /// Settings provides support for setting some of the WatiN Settings like: Assert, WaintTimeouts.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// These field initialisers repeat the values in Reset, so a new default has to be changed
        /// in both places to stay consistent.
        /// </summary>
        private static bool assert = true;
        private static BrowserType defaultBrowser = BrowserType.IE;
        /// <summary>
        /// Timeout values are kept as plain integers with no range check here, so zero or negative
        /// values pass through unchanged.
        /// </summary>
        private static int waitUntilEnabledTimeout = 2500;
        private static int waitUntilVisibleTimeout = 2500;
        private static int waitTimeout = 2500;
        private static int waitUntilExistsTimeout = 2500;
        /// <summary>
        /// Upper bound on how many parent elements count as the scope when checking visibility.
        /// </summary>
        private static int maxVisibilitySearchScope = 5;

        /// <summary>
        /// Gets or sets a value indicating whether to assert if Get Element method fails to find element.
        /// </summary>
        /// <value><c>true</c> if [unit test mode]; otherwise, <c>false</c>.</value>
        public static bool Assert
        {
            // Static and shared by all tests in the process, so a test that changes it affects
            // every test that runs after it until Reset is called.
            get { return assert; }
            set { assert = value; }
        }

        /// <summary>
        /// Gets/Sets the type of the default browser.
        /// </summary>
        /// <value>The type of the default browser.</value>
        public static BrowserType DefaultBrowser
        {
            get { return defaultBrowser; }
            set { defaultBrowser = value; }
        }

        /// <summary>
        /// Gets or sets the wait until enabled timeout.
        /// </summary>
        /// <value>The wait until enabled timeout.</value>
        public static int WaitUntilEnabledTimeout
        {
            get { return waitUntilEnabledTimeout; }
            set { waitUntilEnabledTimeout = value; }
        }

        /// <summary>
        /// Gets or sets the wait until visible timeout.
        /// </summary>
        /// <value>The wait until visible timeout.</value>
        public static int WaitUntilVisibleTimeout
        {
            get { return waitUntilVisibleTimeout; }
            set { waitUntilVisibleTimeout = value; }
        }

        /// <summary>
        /// Gets or sets the wait timeout.
        /// </summary>
        /// <value>The wait timeout.</value>
        public static int WaitTimeout
        {
            get { return waitTimeout; }
            set { waitTimeout = value; }
        }

        /// <summary>
        /// Gets or sets the wait until exists timeout.
        /// </summary>
        /// <value>The wait until exists timeout.</value>
        public static int WaitUntilExistsTimeout
        {
            get { return waitUntilExistsTimeout; }
            set { waitUntilExistsTimeout = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [create IE in new process].
        /// </summary>
        /// <value><c>true</c> if [create IE in new process]; otherwise, <c>false</c>.</value>
        public static bool CreateIEInNewProcess { get; set; }

        /// <summary>
        /// Gets or sets the max number of the parent elements to serve as a visibility search scope.
        /// </summary>
        /// <value>The max visibility search scope.</value>
        public static int MaxVisibilitySearchScope
        {
            get { return maxVisibilitySearchScope; }
            set { maxVisibilitySearchScope = value; }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public static void Reset()
        {
            // Restores every setting to its initial value, so tests that change settings can call
            // this to avoid leaking changes into later tests.
            Assert = true;
            DefaultBrowser = BrowserType.IE;
            WaitUntilEnabledTimeout = 2500;
            WaitUntilVisibleTimeout = 2500;
            WaitTimeout = 2500;
            WaitUntilExistsTimeout = 2500;
            CreateIEInNewProcess = false;
            MaxVisibilitySearchScope = 5;
        }
    }
}
