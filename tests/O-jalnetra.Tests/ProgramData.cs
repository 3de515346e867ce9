using System;
using System.IO;
using WinFormsGraphicsDevice.Class.Database;
using Xunit;

namespace OJalnetra.Tests
{
    // The program keeps its database under LocalApplicationData, which Mono takes from XDG_DATA_HOME, a
    // process-wide setting: the tests that touch it run one after another.
    [CollectionDefinition("database", DisableParallelization = true)]
    public class DatabaseCollection { }

    /// <summary>A fresh data folder with the database made from the shipped schema, as the start does.</summary>
    public abstract class ProgramData : IDisposable
    {
        protected readonly string home = Path.Combine(Path.GetTempPath(), "ojalnetra-" + Guid.NewGuid().ToString("N"));

        protected ProgramData()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            DatabaseCommands.prepareDatabase();
        }

        public virtual void Dispose() => Directory.Delete(home, true);
    }
}
