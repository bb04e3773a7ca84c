using System;
using System.Linq.Expressions;
using System.Threading;

using WatiN.Core;
using WatiN.Core.UtilityClasses;

using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace WatiN.Extensions
{
    /// <summary>
    /// Represents extension methods for an <see cref="Element"/>.
    /// </summary>
    public static class ElementExtensions
    {
        #region IsVisible

        /// <summary>
        /// Checks if an object is visible or invisible.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="assert">If true, check that element is in the expected state.  
        ///                      If false, an exception will be thrown if element is not in the expected state.</param>
        /// <returns>True if visible, false otherwise.</returns> 
        public static bool IsVisible<TElement>(
            this TElement element,
            bool assert = false,
            bool assertExpectedValue = true)
            where TElement : Element
        {
            // Only the inline style's display is read, so a stylesheet rule that hides the element
            // still counts as visible.
            var elementIsVisible = element.Style.Display.ToLower() != "none";

            // A MaxVisibilitySearchScope of zero or less turns the ancestor walk off, so only the
            // element's own style decides.
            if (elementIsVisible && Settings.MaxVisibilitySearchScope > 0)
            {
                var parent = element.Parent;

                // At most MaxVisibilitySearchScope ancestors are checked; with 3, a hidden
                // great-great-grandparent is not seen.
                for (int currentLoopIndex = 0; currentLoopIndex < Settings.MaxVisibilitySearchScope; currentLoopIndex++)
                {
                    // Stops at the first hidden ancestor or at the document root.
                    if (elementIsVisible == false || parent == null)
                    {
                        break;
                    }

                    elementIsVisible = parent.Style.Display.ToLower() != "none";
                    parent = parent.Parent;
                }
            }

            if (assert)
            {
                // The message wording flips on the expected value: expecting false reads "is
                // visible", expecting true reads "is not visible".
                Assert.AreEqual(
                    assertExpectedValue,
                    elementIsVisible,
                    string.Format(
                    "Element of type '{0}' is {1}visible",
                    typeof(TElement).Name,
                    assertExpectedValue == false ? string.Empty : "not "));
            }

            return elementIsVisible;
        }

        #endregion

        #region IsEnabled

        /// <summary>
        /// Checks if an object is enabled or disabled.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="assert">If true, check that element is in the expected state.  
        ///                      If false, an exception will be thrown if element is not in the expected state.</param>
        /// <returns>True if enabled, false otherwise.</returns> 
        public static bool IsEnabled<TElement>(
            this TElement element,
            bool assert = false,
            bool assertExpectedValue = true)
            where TElement : Element
        {
            // Read once with no waiting; WaitUntilEnabled is the polling form.
            var elementIsEnabled = element.Enabled;

            if (assert)
            {
                // The message wording flips on the expected value in the same way as IsVisible.
                Assert.AreEqual(
                    assertExpectedValue,
                    elementIsEnabled,
                    string.Format(
                    "Element of type '{0}' is {1}enabled",
                    typeof(TElement).Name,
                    assertExpectedValue == false ? string.Empty : "not "));
            }

            return elementIsEnabled;
        }

        #endregion

        #region Action

        /// <summary>
        /// Performs an action if a condition is met.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="action">The action to perform if the condition is met.</param>
        /// <param name="condition">The condition that determines if the action should be performed.</param>
        public static void Action<TElement>(
            this TElement element,
            Action<TElement> action,
            Expression<Func<TElement, bool>> condition)
            where TElement : Element
        {
            // The expression is compiled on every call, which costs time if this is called in a
            // loop.
            Func<TElement, bool> conditionCompiled = condition.Compile();

            bool conditionIsMet = conditionCompiled.Invoke(element);

            // When the condition is false the action is skipped without any signal to the caller.
            if (conditionIsMet)
            {
                action.Invoke(element);
            }
        }

        #endregion

        #region WaitUntilExists

        /// <summary>
        /// Waits until the Exists property evaluates to true.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="throwExceptionAfterTimeout">True to throw an exception if the element doesn't exist after timeout, false otherwise.</param>
        /// <returns>True if Exists is successful, false otherwise.</returns> 
        public static bool WaitUntilExists<TElement>(
            this TElement element,
            bool throwExceptionAfterTimeout)
            where TElement : Element
        {
            // The overload taking only the flag uses Settings.WaitUntilExistsTimeout, not the 1000
            // ms default below.
            return element.WaitUntilExists(Settings.WaitUntilExistsTimeout, throwExceptionAfterTimeout);
        }

        /// <summary>
        /// Waits until the Exists property evaluates to true.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="timeoutInMilliseconds">The amount of time in milliseconds to wait.</param>
        /// <param name="throwExceptionAfterTimeout">True to throw an exception if the element doesn't exist after timeout, false otherwise.</param>
        /// <returns>True if Exists is successful, false otherwise.</returns> 
        public static bool WaitUntilExists<TElement>(
            this TElement element,
            int timeoutInMilliseconds = 1000,
            bool throwExceptionAfterTimeout = true)
            where TElement : Element
        {
            // A negative timeout makes the TimeSpan negative; the do-while still checks once
            // before testing the timer.
            var timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));

            // do-while means Exists is checked at least once even with a zero timeout.
            do
            {
                if (element.Exists)
                {
                    return true;
                }

                // Polls every 100 ms, so the real wait can run up to about 100 ms past the
                // timeout.
                Thread.Sleep(100);
            }
            while (!timer.Elapsed);

            if (throwExceptionAfterTimeout)
            {
                // The message names the base Element type, not TElement.
                throw new TimeoutException(
                    string.Format(
                        "Element of type '{0}' did not exist within the given amount of time ({1} milliseconds)",
                        typeof(Element).Name,
                        timeoutInMilliseconds));
            }

            return false;
        }

        #endregion

        #region WaitUntilEnabled

        /// <summary>
        /// Waits until the Enabled property evaluates to true.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <returns>True if Enabled is successful, false otherwise.</returns> 
        public static bool WaitUntilEnabled<TElement>(
            this TElement element)
            where TElement : Element
        {
            // Uses Settings.WaitUntilEnabledTimeout and always throws on timeout.
            return element.WaitUntilEnabled(Settings.WaitUntilEnabledTimeout, true);
        }

        /// <summary>
        /// Waits until the Enabled property evaluates to true.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="throwExceptionAfterTimeout">True to throw an exception if the element isn't enabled after timeout, false otherwise.</param>
        /// <returns>True if Enabled is successful, false otherwise.</returns> 
        public static bool WaitUntilEnabled<TElement>(
            this TElement element,
            bool throwExceptionAfterTimeout)
            where TElement : Element
        {
            return element.WaitUntilEnabled(Settings.WaitUntilEnabledTimeout, throwExceptionAfterTimeout);
        }

        /// <summary>
        /// Waits until the Enabled property evaluates to true.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="timeoutInMilliseconds">The amount of time in milliseconds to wait.</param>
        /// <param name="throwExceptionAfterTimeout">True to throw an exception if the element doesn't exist after timeout, false otherwise.</param>
        /// <returns>True if Enabled is successful, false otherwise.</returns> 
        public static bool WaitUntilEnabled<TElement>(
            this TElement element,
            int timeoutInMilliseconds = 1000,
            bool throwExceptionAfterTimeout = true)
            where TElement : Element
        {
            // A zero timeout still checks Enabled once, because the loop is a do-while.
            var timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));

            do
            {
                if (element.Enabled)
                {
                    return true;
                }

                // Polls every 100 ms, so the real wait can run up to about 100 ms past the
                // timeout.
                Thread.Sleep(100);
            }
            while (!timer.Elapsed);

            if (throwExceptionAfterTimeout)
            {
                // The message names the base Element type, not TElement.
                throw new TimeoutException(
                    string.Format(
                        "Element of type '{0}' was not enabled within the given amount of time ({1} milliseconds)",
                        typeof(Element).Name,
                        timeoutInMilliseconds));
            }

            return false;
        }

        #endregion

        #region Wait

        /// <summary>
        /// Waits a certain amount of time.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="timeoutInMilliseconds">The amount of time in milliseconds to wait.</param>
        /// <returns>True</returns> 
        public static bool Wait<TElement>(
            this TElement element,
            int timeoutInMilliseconds)
            where TElement : Element
        {
            // Sleeps in 100 ms steps until the timer ends, so the wait is rounded up to the next
            // 100 ms: 250 becomes about 300, and 0 still sleeps 100.
            var timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));

            do
            {
                Thread.Sleep(100);
            }
            while (!timer.Elapsed);

            // Always true; the element is never used here.
            return true;
        }

        /// <summary>
        /// Waits until the condition evaluates to true.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="condition">The condition that determines when the element is in the expected state.</param>
        /// <returns>True if the condition yields true, false otherwise.</returns> 
        public static bool Wait<TElement>(
            this TElement element,
            Expression<Func<TElement, bool>> condition)
            where TElement : Element
        {
            // Uses Settings.WaitTimeout and always throws on timeout.
            return element.Wait<TElement>(
                condition,
                Settings.WaitTimeout,
                true);
        }

        /// <summary>
        /// Waits until the condition evaluates to true.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="condition">The condition that determines when the element is in the expected state.</param>
        /// <param name="throwExceptionAfterTimeout">True to throw an exception if the condition isn't met after timeout, false otherwise.</param>
        /// <returns>True if the condition yields true, false otherwise.</returns> 
        public static bool Wait<TElement>(
            this TElement element,
            Expression<Func<TElement, bool>> condition,
            bool throwExceptionAfterTimeout)
            where TElement : Element
        {
            return element.Wait<TElement>(
                condition,
                Settings.WaitTimeout,
                throwExceptionAfterTimeout);
        }

        /// <summary>
        /// Waits until the condition evaluates to true.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="condition">The condition that determines when the element is in the expected state.</param>
        /// <param name="timeoutInMilliseconds">The amount of time in milliseconds to wait.</param>
        /// <param name="throwExceptionAfterTimeout">True to throw an exception if the condition isn't met after timeout, false otherwise.</param>
        /// <returns>True if the condition yields true, false otherwise.</returns> 
        public static bool Wait<TElement>(
            this TElement element,
            Expression<Func<TElement, bool>> condition,
            int timeoutInMilliseconds = 1000,
            bool throwExceptionAfterTimeout = true)
            where TElement : Element
        {
            // Compiled once before the loop, so each poll only invokes the delegate.
            Func<TElement, bool> conditionCompiled = condition.Compile();

            var timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));

            // The condition is tested at least once, so a zero timeout still gives one check.
            do
            {
                // An exception thrown by the condition is not caught, so it ends the wait at once.
                bool conditionIsMet = conditionCompiled.Invoke(element);

                if (conditionIsMet)
                {
                    return true;
                }

                Thread.Sleep(100);
            }
            while (!timer.Elapsed);

            if (throwExceptionAfterTimeout)
            {
                // The message names the base Element type, not TElement.
                throw new TimeoutException(
                    string.Format(
                        "Element of type '{0}' was not meeting condition specified within the given amount of time ({1} milliseconds)",
                        typeof(Element).Name,
                        timeoutInMilliseconds));
            }

            return false;
        }

        #endregion

        #region WaitUntilVisible

        /// <summary>
        /// Waits until the element becomes visible.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <returns>True if element becomes visible, false otherwise.</returns>
        public static bool WaitUntilVisible<TElement>(
            this TElement element)
            where TElement : Element
        {
            // Uses Settings.WaitUntilVisibleTimeout and always throws on timeout.
            return element.WaitUntilVisible<TElement>(
                Settings.WaitUntilVisibleTimeout,
                true);
        }

        /// <summary>
        /// Waits until the element becomes visible.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="throwExceptionAfterTimeout">True to throw an exception if the element isn't visible after timeout, false otherwise.</param>
        /// <returns>True if element becomes visible, false otherwise.</returns>
        public static bool WaitUntilVisible<TElement>(
            this TElement element,
            bool throwExceptionAfterTimeout)
            where TElement : Element
        {
            return element.WaitUntilVisible<TElement>(
                Settings.WaitUntilVisibleTimeout,
                throwExceptionAfterTimeout);
        }

        /// <summary>
        /// Waits until the element becomes visible.  An exception will be thrown if timeout.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="element">An element.</param>
        /// <param name="timeoutInMilliseconds">The amount of time in milliseconds to wait.</param>
        /// <param name="throwExceptionAfterTimeout">True to throw an exception if the element isn't visible after timeout, false otherwise.</param>
        /// <returns>True if element becomes visible, false otherwise.</returns>
        public static bool WaitUntilVisible<TElement>(
            this TElement element,
            int timeoutInMilliseconds = 1000,
            bool throwExceptionAfterTimeout = true)
            where TElement : Element
        {
            var timer = new SimpleTimer(new TimeSpan(0, 0, 0, 0, timeoutInMilliseconds));

            do
            {
                // IsVisible is called with assert off, so a hidden element only makes the loop go
                // on; the ancestor depth still follows Settings.MaxVisibilitySearchScope.
                if (element.IsVisible())
                {
                    return true;
                }

                // Polls every 100 ms, so the real wait can run up to about 100 ms past the
                // timeout.
                Thread.Sleep(100);
            }
            while (!timer.Elapsed);

            if (throwExceptionAfterTimeout)
            {
                // The message names the base Element type, not TElement.
                throw new TimeoutException(
                    string.Format(
                        "Element of type '{0}' was not visible within the given amount of time ({1} milliseconds)",
                        typeof(Element).Name,
                        timeoutInMilliseconds));
            }

            return false;
        }

        #endregion
    }
}
