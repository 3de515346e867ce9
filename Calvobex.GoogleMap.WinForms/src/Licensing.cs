// The licence server's side of the licence check (key parsing, server answers, registration).
// No key format is known here and none is made: every key and every server answer is refused, so
// the licence check stays in force.
using System;
using System.Threading;

/// <summary>
/// Reads licence keys and the licence server's answers. Stand-in: the key and answer formats are
/// not known, so every key and answer is refused (throws), which the callers treat as unlicensed.
/// </summary>
internal class RemoteResponseReader : MarkerCodec
{
    protected internal override StateBase FromCode(byte code)
    {
        // The same kinds as ReportDispatcher.WalkEntries: 1 standard, 2 compact, 3 integer value.
        switch (code)
        {
            case 1:
                return new StandardRecord();
            case 2:
                return new CompactRecord();
            case 3:
                return new IntegerValueRecord();
            default:
                throw new FormatException("Unknown record kind " + code + ".");
        }
    }

    internal override StateBase ParseValue(string value)
    {
        throw new FormatException("Licence key refused.");
    }

    internal (DateTime Stamp, PaletteOption Level) ReadContentRecord(string response)
    {
        throw new FormatException("Licence server answer refused.");
    }
}

/// <summary>
/// Describes this installation for a registration request. Stand-in: makes no request key, so
/// registration stops at the form with its error status.
/// </summary>
internal class CacheLoader
{
    internal string DescribeTask(CacheEntry entry)
    {
        return string.Empty;
    }
}

/// <summary>
/// One registration request's time stamp.
/// </summary>
internal class CacheEntry
{
    internal DateTime Created { get; set; }
}

internal static class TaskFactory
{
    internal static CacheEntry CreateTask()
    {
        return new CacheEntry { Created = DateTime.UtcNow };
    }
}

/// <summary>
/// Sends a registration to the licence server. Stand-in for the server: every registration is
/// refused through <see cref="ErrorHandler"/>.
/// </summary>
internal class RegistrationClient
{
    internal GridSizeCallback CompletedHandler { get; set; }

    internal GridSizeCallback ErrorHandler { get; set; }

    internal void QueueRegistration(string email, string customerName, string key, string details)
    {
        ProcessItem(email, customerName, key, details);
    }

    internal void ProcessItem(string email, string customerName, string key, string details)
    {
        ErrorHandler?.Invoke(default(GridSizeOption));
    }

    internal void TryComplete()
    {
    }
}

/// <summary>
/// Calls <see cref="TickHandler"/> every 100 ms from <see cref="CheckReady"/> until
/// <see cref="TryComplete"/>.
/// </summary>
internal class TimerWorker
{
    private Timer timer;

    internal ActionCallback TickHandler { get; set; }

    internal void CheckReady()
    {
        TryComplete();
        timer = new Timer(state => TickHandler?.Invoke(), null, 0, 100);
    }

    internal void TryComplete()
    {
        timer?.Dispose();
        timer = null;
    }
}
