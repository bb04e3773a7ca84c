using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using WatiN.Core;
using WatiN.Core.Constraints;
using WatiN.Core.UtilityClasses;
using Xunit;

namespace WatiN.Extensions
{
    public static class ElementExtensions
    {
        /// <summary>
        /// Check the element visibility using the 'style' display property of the element and of its parents up to Settings.MaxVisibilitySearchScope levels
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="assert">Should this method be used to assert visibility</param>
        /// <param name="assertExpectedValue">true - verify assertion that element is visible. false - verify assertion that element is not visible. Used only when 'assert' parameter is true</param>
        public static bool IsVisible<TElement>(this TElement element, bool assert = false, bool assertExpectedValue = true) where TElement : Element
        {
            // Only the inline style's display value is read, so an element hidden by a stylesheet
            // rule or another CSS property still counts as visible.
            var visible = element.Style.Display.ToLower() != "none";
            // The parent walk runs only when the element itself is visible and the scope is
            // positive; a scope of zero or less checks the element alone.
            if (visible && Settings.MaxVisibilitySearchScope > 0) // check parent hierarchy
            {
                Element parent = element.Parent;
                for (int i = 0; i < Settings.MaxVisibilitySearchScope; i++)
                {
                    // Stops at the first hidden ancestor or at the document root, so at most
                    // MaxVisibilitySearchScope parents are read.
                    if (visible && parent != null)
                    {
                        visible = parent.Style.Display.ToLower() != "none";
                        parent = parent.Parent;
                    }
                    else
                        break;
                }
            }
            // With assert on, a mismatch fails the test through xUnit; the result is still
            // returned when the assertion passes.
            if (assert)
                Assert.True(assertExpectedValue == visible, string.Format("Element of type '{0}' is {1}visible", typeof(TElement).Name, assertExpectedValue ? "not " : string.Empty));
            return visible;
        }

        /// <summary>
        /// Reads Enabled once; with assert on, fails the test when the state differs from
        /// assertExpectedValue.
        /// </summary>
        public static bool IsEnabled<TElement>(this TElement element, bool assert = false, bool assertExpectedValue = true) where TElement : Element
        {
            bool enabled = element.Enabled;
            if (assert)
                Assert.True(assertExpectedValue == enabled, string.Format("Element of type '{0}' is {1}enabled", typeof(TElement).Name, assertExpectedValue ? "not " : string.Empty));
            return enabled;
        }
        /// <summary>
        /// Runs the action only when the condition holds for the element at call time; the
        /// expression is compiled on every call.
        /// </summary>
        public static void Action<TElement>(this TElement element, Action<TElement> action, Expression<Func<TElement, bool>> condition) where TElement : Element
        {
            Func<TElement, bool> conditionMethod = condition.Compile();
            bool conditionResult = conditionMethod(element);
            if (conditionResult)
                action(element);
        }
        /// <summary>
        /// Wait until the element will exist or Settings.WaitUntilExistsTimeout milliseconds will be passed
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="throwExceptionAfterTimeout">Whether to throw a TimeoutException when timeout occurrs</param>
        public static bool WaitUntilExists<TElement>(this TElement element, bool throwExceptionAfterTimeout) where TElement : Element
        {
            return WaitUntilExists(element, Settings.WaitUntilExistsTimeout, throwExceptionAfterTimeout);
        }

        /// <summary>
        /// Wait until the element will exist or 'timeoutInMilliseconds' milliseconds will be passed
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="timeoutInMilliseconds">Number of milliseconds to wait for element existence</param>
        /// <param name="throwExceptionAfterTimeout">Whether to throw a TimeoutException when timeout occurrs</param>
        public static bool WaitUntilExists<TElement>(this TElement element, int timeoutInMilliseconds = 1000, bool throwExceptionAfterTimeout = true) where TElement : Element
        {
            // The element is always checked at least once, even with a zero timeout, since the
            // timer is tested only after the first pass.
            SimpleTimer timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));
            do
            {
                if (element.Exists)
                    return true;
                // Polls every 100 ms, so a 1000 ms timeout gives about ten checks, and the real
                // wait can run up to one sleep past the timeout.
                Thread.Sleep(100); // do wait
            }
            while (!timer.Elapsed);
            // The message names the base Element type, not TElement.
            if (throwExceptionAfterTimeout)
                throw new TimeoutException(string.Format("Element of type '{0}' did not exist within the given amount of time ({1} milliseconds)", typeof(Element).Name, timeoutInMilliseconds));
            return false;
        }

        /// <summary>
        /// Wait until the element will be enabled or Settings.WaitUntilEnabledTimeout milliseconds will be passed
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        public static bool WaitUntilEnabled<TElement>(this TElement element) where TElement : Element
        {
            // Always throws on timeout; use the overload taking a flag to get false instead.
            return WaitUntilEnabled(element, Settings.WaitUntilEnabledTimeout, true);
        }

        /// <summary>
        /// Wait until the element will be enabled or Settings.WaitUntilEnabledTimeout milliseconds will be passed
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="throwExceptionAfterTimeout">Whether to throw a TimeoutException when timeout occurrs</param>
        public static bool WaitUntilEnabled<TElement>(this TElement element, bool throwExceptionAfterTimeout) where TElement : Element
        {
            return WaitUntilEnabled(element, Settings.WaitUntilEnabledTimeout, throwExceptionAfterTimeout);
        }

        /// <summary>
        /// Wait until the element will be enabled or 'timeoutInMilliseconds' milliseconds will be passed
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="timeoutInMilliseconds">Number of milliseconds to wait for element being enabled</param>
        /// <param name="throwExceptionAfterTimeout">Whether to throw a TimeoutException when timeout occurrs</param>
        public static bool WaitUntilEnabled<TElement>(this TElement element, int timeoutInMilliseconds = 1000, bool throwExceptionAfterTimeout = true) where TElement : Element
        {
            // Same polling scheme as WaitUntilExists: check first, then sleep 100 ms until the
            // timer elapses.
            SimpleTimer timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));
            do
            {
                if (element.Enabled)
                    return true;
                Thread.Sleep(100); // do wait
            }
            while (!timer.Elapsed);
            if (throwExceptionAfterTimeout)
                throw new TimeoutException(string.Format("Element of type '{0}' was not enabled within the given amount of time ({1} milliseconds)", typeof(Element).Name, timeoutInMilliseconds));
            return false;
        }

        /// <summary>
        /// Wait some amount of milliseconds. Not the best approach but useful sometimes
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="timeoutInMilliseconds">How many milliseconds to wait</param>
        public static bool Wait<TElement>(this TElement element, int timeoutInMilliseconds) where TElement : Element
        {
            // Sleeps in 100 ms steps, so the time is rounded up to a whole step; with 250 ms it
            // sleeps about 300 ms, and with zero or less it still sleeps once.
            SimpleTimer timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));
            do Thread.Sleep(100);
            while (!timer.Elapsed);
            // Always returns true so it can be used inside boolean expressions.
            return true;
        }

        /// <summary>
        /// Wait until condition will be met. Uses simple while cycle with Thread sleep
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="condition">The condition to wait for. Should be lambda expression</param>
        public static bool Wait<TElement>(this TElement element, Expression<Func<TElement, bool>> condition) where TElement : Element
        {
            return Wait(element, condition, Settings.WaitTimeout, true);
        }

        /// <summary>
        /// Wait until condition will be met. Uses simple while cycle with Thread sleep
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="condition">The condition to wait for. Should be lambda expression</param>
        /// <param name="throwExceptionAfterTimeout">Whether to throw a TimeoutException when timeout occurred</param>
        public static bool Wait<TElement>(this TElement element, Expression<Func<TElement, bool>> condition, bool throwExceptionAfterTimeout) where TElement : Element
        {
            return Wait(element, condition, Settings.WaitTimeout, throwExceptionAfterTimeout);
        }

        /// <summary>
        /// Wait until condition will be met. Uses simple while cycle with Thread sleep
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="condition">The condition to wait for. Should be lambda expression</param>
        /// <param name="timeoutInMilliseconds">Number of milliseconds to wait for condition content</param>
        /// <param name="throwExceptionAfterTimeout">Whether to throw a TimeoutException when timeout occurrs</param>
        public static bool Wait<TElement>(this TElement element, Expression<Func<TElement, bool>> condition, int timeoutInMilliseconds = 1000, bool throwExceptionAfterTimeout = true) where TElement : Element
        {
            // Compiled once before the loop so each poll only invokes the delegate.
            var conditionMethod = condition.Compile();
            SimpleTimer timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));
            do
            {
                var result = conditionMethod(element);
                if (result)
                    return true;
                Thread.Sleep(100); // do wait
            }
            while (!timer.Elapsed);
            if (throwExceptionAfterTimeout)
                throw new TimeoutException(string.Format("Element of type '{0}' was not meeting condition specified within the given amount of time ({1} milliseconds)", typeof(Element).Name, timeoutInMilliseconds));
            return false;
        }

        /// <summary>
        /// Wait until the element will be visible or Settings.WaitUntilVisibleTimeout milliseconds will be passed
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        public static bool WaitUntilVisible<TElement>(this TElement element) where TElement : Element
        {
            // Always throws on timeout; use the overload taking a flag to get false instead.
            return WaitUntilVisible(element, Settings.WaitUntilVisibleTimeout, true);
        }

        /// <summary>
        /// Wait until the element will be visible or Settings.WaitUntilVisibleTimeout milliseconds will be passed
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="throwExceptionAfterTimeout">Whether to throw a TimeoutException when timeout occurs</param>
        public static bool WaitUntilVisible<TElement>(this TElement element, bool throwExceptionAfterTimeout) where TElement : Element
        {
            return WaitUntilVisible(element, Settings.WaitUntilVisibleTimeout, throwExceptionAfterTimeout);
        }

        /// <summary>
        /// Wait until the element will be visible or 'timeoutInMilliseconds' milliseconds will be passed
        /// </summary>
        /// <typeparam name="TElement">Any element type which derives from WatiN.Core.Element</typeparam>
        /// <param name="element">WatiN element object</param>
        /// <param name="timeoutInMilliseconds">Number of milliseconds to wait for the element to be visible</param>
        /// <param name="throwExceptionAfterTimeout">Whether to throw a TimeoutException when timeout occurs</param>
        public static bool WaitUntilVisible<TElement>(this TElement element, int timeoutInMilliseconds = 1000, bool throwExceptionAfterTimeout = true) where TElement : Element
        {
            SimpleTimer timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));
            do
            {
                // Uses IsVisible with default arguments, so the parent scope from Settings applies
                // and no assertion is made.
                if (element.IsVisible())
                    return true;
                Thread.Sleep(100); // do wait
            }
            while (!timer.Elapsed);
            if (throwExceptionAfterTimeout)
                throw new TimeoutException(string.Format("Element of type '{0}' was not visible within the given amount of time ({1} milliseconds)", typeof(Element).Name, timeoutInMilliseconds));
            return false;
        }
    }
}
