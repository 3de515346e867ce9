/*
 * Holds proxy connection settings (host, port, user name, password). Each setting sits in its own
 * ThreadSafeValue, so single reads and writes are locked independently. An unset instance uses
 * empty strings and port -1, and IsDefined uses these to tell configured settings from empty ones.
 * The copy constructor builds new wrappers, so later changes to either instance do not affect the
 * other.
 */
using System.Diagnostics.CodeAnalysis;

namespace Calvobex.GoogleMap.Proxies
{
    [ExcludeFromCodeCoverage]
    internal class ProxySettings
    {
        #region Attributes

        private readonly ThreadSafeValue<string> host;
        private readonly ThreadSafeValue<int> port;
        private readonly ThreadSafeValue<string> userName;
        private readonly ThreadSafeValue<string> password;

        #endregion // Attributes

        #region Constructors

        internal ProxySettings()
        {
            this.host = new ThreadSafeValue<string>(string.Empty);
            // -1 is the sentinel that IsDefined treats as "no port".
            this.port = new ThreadSafeValue<int>(-1);
            this.userName = new ThreadSafeValue<string>(string.Empty);
            this.password = new ThreadSafeValue<string>(string.Empty);
        }

        /// <summary>
        /// Unlike the setters, the constructors store host, userName and password unchanged, so
        /// null can get in here.
        /// </summary>
        internal ProxySettings(string host, int port)
        {
            this.host = new ThreadSafeValue<string>(host);
            this.port = new ThreadSafeValue<int>(port);
            this.userName = new ThreadSafeValue<string>(string.Empty);
            this.password = new ThreadSafeValue<string>(string.Empty);
        }

        internal ProxySettings(string host, int port, string userName, string password)
        {
            this.host = new ThreadSafeValue<string>(host);
            this.port = new ThreadSafeValue<int>(port);
            this.userName = new ThreadSafeValue<string>(userName);
            this.password = new ThreadSafeValue<string>(password);
        }

        internal ProxySettings(ProxySettings proxySettings)
        {
            // Each property is read under its own lock, not as one snapshot. A concurrent change
            // to the source can therefore yield a copy that mixes old and new values.
            this.host = new ThreadSafeValue<string>(proxySettings.Host);
            this.port = new ThreadSafeValue<int>(proxySettings.Port);
            this.userName = new ThreadSafeValue<string>(proxySettings.UserName);
            this.password = new ThreadSafeValue<string>(proxySettings.Password);
        }

        #endregion // Constructors

        #region Properties

        internal string Host
        {
            get => this.host.Value;
            // Null is stored as an empty string, so a host set through this property never reads
            // back as null.
            set => this.host.Value = value ?? string.Empty;
        }

        internal int Port
        {
            get => this.port.Value;
            set => this.port.Value = value;
        }

        internal string UserName
        {
            get => this.userName.Value;
            set => this.userName.Value = value ?? string.Empty;
        }

        internal string Password
        {
            get => this.password.Value;
            set => this.password.Value = value ?? string.Empty;
        }

        #endregion // Properties

        #region Methods

        internal bool IsHostDefined()
        {
            // The null check comes first because a constructor can store a null host, which the
            // setter would have turned into an empty string.
            return this.Host != null && this.Host.HasText();
        }

        internal bool IsDefined()
        {
            // Only -1 counts as missing; 0 and any other port pass.
            return this.IsHostDefined() && this.Port != -1;
        }

        #endregion // Methods
    }
}
