// Replacement for the WatiN library's utility classes, logger and exceptions that this
// project calls.
using System;
using System.Threading;

namespace WatiN.Core.UtilityClasses
{
    public delegate T DoFunc<T>();

    public class SimpleTimer
    {
        private readonly DateTime end;

        public SimpleTimer(TimeSpan timeout)
        {
            end = DateTime.Now + timeout;
        }

        public bool Elapsed
        {
            get { return DateTime.Now >= end; }
        }
    }

    public static class UtilityClass
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Calls func until it returns without throwing, at most numberOfTries times, sleeping
        /// between tries; the last failure is thrown.
        /// </summary>
        public static T TryFuncFailOver<T>(DoFunc<T> func, int numberOfTries, int sleepTime)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    return func();
                }
                catch (Exception)
                {
                    if (attempt >= numberOfTries) throw;
                    Thread.Sleep(sleepTime);
                }
            }
        }
    }
}

namespace WatiN.Core.Logging
{
    public static class Logger
    {
        public static void LogDebug(string message, params object[] args)
        {
            System.Diagnostics.Debug.WriteLine(string.Format(message, args));
        }
    }
}

namespace WatiN.Core.Native.InternetExplorer.IEUtils
{
    public static class IEVariableNameHelper
    {
        private static int last;

        public static string CreateVariableName()
        {
            return "watin" + Interlocked.Increment(ref last);
        }
    }
}

namespace WatiN.Core.Interfaces
{
    /// <summary>
    /// What a constraint reads: an element, a frame or a dialog window.
    /// </summary>
    public interface IAttributeBag
    {
        string GetAttributeValue(string attributeName);
    }
}

namespace WatiN.Core.Exceptions
{
    public class WatiNException : Exception
    {
        public WatiNException(string message) : base(message)
        {
        }
    }

    public class ElementNotFoundException : WatiNException
    {
        public ElementNotFoundException(string message) : base(message)
        {
        }
    }
}
