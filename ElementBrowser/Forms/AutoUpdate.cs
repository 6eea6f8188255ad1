namespace ElementBrowser
{
    /// <summary>
    /// The update check; the browser creates it at start and calls nothing on it.
    /// </summary>
    public class AutoUpdate
    {
    }
}
