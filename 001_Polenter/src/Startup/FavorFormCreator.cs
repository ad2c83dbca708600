namespace Startup
{
    /// <summary>
    /// Startup that opens the favorites organizer
    /// </summary>
    internal class DefaultStartup : StartupOption
    {
    }

    /// <summary>
    /// Startup that lets the user pick a file to add
    /// </summary>
    internal class OpenFileStartup : StartupOption
    {
    }
}
