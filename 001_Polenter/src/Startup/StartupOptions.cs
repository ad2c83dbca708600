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

    /// <summary>
    /// What the program does when it starts, and the folder its pickers open in
    /// </summary>
    internal abstract class StartupOption
    {
        public string DefaultUIPath { get; set; }
    }

    /// <summary>
    /// Startup that lets the user pick a folder to add
    /// </summary>
    internal class OpenFolderStartup : StartupOption
    {
    }

    /// <summary>
    /// Startup that adds the file or folder given on the command line
    /// </summary>
    internal class AddFavoriteStartup : StartupOption
    {
        public string AddFileFolder { get; set; }
    }
}
