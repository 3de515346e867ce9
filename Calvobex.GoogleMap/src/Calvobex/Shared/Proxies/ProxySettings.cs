using System;

namespace Calvobex.Shared.Proxies
{
    /// <summary>
    /// Proxy server settings.
    /// </summary>
    public class ProxySettings
    {
        #region Fields

        /// <summary>
        /// Host server.
        /// </summary>
        private readonly rusjo<string> host;

        /// <summary>
        /// Port.
        /// </summary>
        private readonly rusjo<int> port;

        /// <summary>
        /// User name for proxy authentication.
        /// </summary>
        private readonly rusjo<string> userName;

        /// <summary>
        /// User password for proxy authentication.
        /// </summary>
        private readonly rusjo<string> password;

        #endregion

        #region Constructors

        /// <summary>
        /// Proxy server settings.
        /// </summary>
        public ProxySettings()
        {
            // Default settings hold an empty host and a port of -1, so a caller can tell that no
            // proxy has been set.
            this.host = new rusjo<string>(String.Empty);
            this.port = new rusjo<int>(-1);
            this.userName = new rusjo<string>(String.Empty);
            this.password = new rusjo<string>(String.Empty);
        }

        /// <summary>
        /// Proxy server settings.
        /// </summary>

        public ProxySettings(string host, int port)
        {
            // Only host and port are given here; user name and password start empty, meaning no
            // authentication.
            this.host = new rusjo<string>(host);
            this.port = new rusjo<int>(port);
            this.userName = new rusjo<string>(String.Empty);
            this.password = new rusjo<string>(String.Empty);
        }

        /// <summary>
        /// Proxy server settings.
        /// </summary>
        public ProxySettings(string host, int port, string userName, string password)
        {
            this.host = new rusjo<string>(host);
            this.port = new rusjo<int>(port);
            this.userName = new rusjo<string>(userName);
            this.password = new rusjo<string>(password);
        }

        /// <summary>
        /// Proxy server settings form source proxy server settings.
        /// </summary>
        public ProxySettings(ProxySettings proxySettings)
        {
            // Each field gets its own new holder built from the source's current values, so later
            // setters on this copy write to its own holders, not the source's.
            this.host = new rusjo<string>(proxySettings.Host);
            this.port = new rusjo<int>(proxySettings.Port);
            this.userName = new rusjo<string>(proxySettings.UserName);
            this.password = new rusjo<string>(proxySettings.Password);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Host server.
        /// </summary>
        public string Host
        {
            // The getter returns the held field, which relies on a conversion from the holder type
            // to string.
            get => this.host;

            // Setting writes into the existing holder rather than replacing it, which lets the
            // field stay readonly.
            set => this.host.Value = value;
        }

        /// <summary>
        /// Port.
        /// </summary>
        public int Port
        {
            // The port is stored as given; nothing here checks its range, so -1 or other values
            // pass through.
            get => this.port;

            set => this.port.Value = value;
        }

        /// <summary>
        /// User name for proxy authentication.
        /// </summary>
        public string UserName
        {
            get => this.userName;

            set => this.userName.Value = value;
        }

        /// <summary>
        /// User password for proxy authentication.
        /// </summary>
        public string Password
        {
            get => this.password;

            set => this.password.Value = value;
        }
        #endregion
    }
}
