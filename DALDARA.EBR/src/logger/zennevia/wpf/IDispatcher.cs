using System;

namespace logger.zennevia.wpf
{
    /// <summary>
    /// Runs an action on the thread that owns the view model, handed to background tasks.
    /// </summary>
    public interface IDispatcher
    {
        void Invoke(Action action);
    }
}
