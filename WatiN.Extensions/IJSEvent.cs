namespace WatiN.Extensions
{
    /// <summary>
    /// JSEvent provides support for complex JS event execution, by allowing custom JS code to be added.
    /// The methods takes into account the browser.
    /// </summary>
    public interface IJSEvent
    {
        /// <summary>
        /// Script text used when the event targets an element by its id.
        /// </summary>
        string ById { get; }
        string ByClass { get; }
        /// <summary>
        /// Script text used when the event is fired with caller-supplied parameters.
        /// </summary>
        string ByParameters { get; }
    }
}
