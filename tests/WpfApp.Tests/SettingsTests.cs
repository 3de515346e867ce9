/*
 * Tests ConfigManager's saving and loading of settings. Each test points XDG_CONFIG_HOME at its
 * own new temporary folder, which .NET on Unix uses for SpecialFolder.ApplicationData, so the
 * config.json files never meet. The previous value is put back and the folder deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WpfApp.Util.Database;
using Xunit;

namespace WpfApp.Tests
{
    /// <summary>
    /// The settings are kept AES-encrypted in config.json under the user's application data
    /// folder, here a folder of the test's own.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder unique for each test instance.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "WpfAppTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The previous value may be null, and setting null in Dispose removes the variable again.
        /// </summary>
        private readonly string previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public SettingsTests()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousConfigHome);
            Directory.Delete(home, true);
        }

        private static string ConfigText() =>
            File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "WeldeTixSeveralHoles", "config.json"));

        [Fact]
        public void Saved_settings_are_read_back_and_are_not_plain_text_on_disk()
        {
            var settings = new Dictionary<string, string> { ["WpfApp.Model.Blast.Configuration.SurfaceConfiguration"] = "{\"ShowIsolines\":true}" };

            ConfigManager.SaveConfig(settings);

            Assert.Equal(settings, ConfigManager.LoadConfig());
            // The value's text must not appear in the file.
            Assert.DoesNotContain("ShowIsolines", ConfigText());
        }

        [Fact]
        public void Saving_no_settings_keeps_the_settings_saved_before()
        {
            ConfigManager.SaveConfig(new Dictionary<string, string> { ["key"] = "value" });

            // Saving an empty dictionary leaves the earlier file as it was.
            ConfigManager.SaveConfig(new Dictionary<string, string>());

            Assert.Equal("value", ConfigManager.LoadConfig()["key"]);
        }

        [Fact]
        public void Without_a_settings_file_the_settings_are_empty()
        {
            // With no file, LoadConfig returns an empty dictionary rather than null.
            Assert.Empty(ConfigManager.LoadConfig());
        }
    }
}
