namespace logger.zennevia.wpf
{
    /// <summary>
    /// Stands for one running background task in the GlobalBusyTracker.
    /// </summary>
    public class BackgroundTaskToken
    {
        public BackgroundTaskToken(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
