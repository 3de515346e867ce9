/*
 * Runs a one-time, lock-guarded setup that unpacks the map resource for the current contract
 * version into an app-data folder, fixes the WebView2 folder path and reads a WebView2 version
 * string from the registry. Each static getter runs that setup before returning its cached value,
 * so the first read does the work and later reads only return results. An instance only builds a
 * unique user data folder under the cached WebView2 path, so the setup must have run before one is
 * created.
 */
using System;
using System.IO;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Calvobex.GoogleMap.WinForms.CalvobexGoogleMap.Dependency
{
	internal class CalvobexWebView2
	{
		/// <summary>
		/// Guards the one-time setup so that concurrent first readers run it only once.
		/// </summary>
		private static readonly object _syncRoot = new object();

		private static bool _isInstalled = false;

		private static string _detectVersion = null;

		private static string _googleMapPath = null;

		private static string _webViewPath = null;

		private readonly string _userDataFolder;

		internal static string GoogleMapPath
		{
			get
			{
				WebView2CheckInstall();

				return _googleMapPath;
			}
		}

		internal static string WebView2Path
		{
			get
			{
				WebView2CheckInstall();

				return _webViewPath;
			}
		}

		internal static string WebView2DetectedVersion
		{
			get
			{
				WebView2CheckInstall();

				return _detectVersion;
			}
		}

		internal string UserDataFolder
		{
			get
			{
				return _userDataFolder;
			}
		}


		/// <summary>
		/// Check WebView2 Runtime and prepare map data.
		/// </summary>
		internal static void WebView2CheckInstall()
		{
			lock (_syncRoot)
			{
				if (_isInstalled == true)
				{
					return;
				}

				// The flag is set only after the work below has completed, so other callers wait
				// for it and a run that throws is tried again on the next call.
				WebView2CheckInstallCore();
				_isInstalled = true;
			}
		}

		private static void WebView2CheckInstallCore()
		{

			// Check Google Map AppData
			string workingPath = CalvobexAppData.GetTemplatePath(Dependency.CalvobexAppData.template.google_map);

			_ = Calvobex.GoogleMap.CalvobexClasses.CalvobexGoogleMapApi.ContractVersion;

			// Unzip resource file
			string resourceFile = "GoogleMapV" + Calvobex.GoogleMap.CalvobexClasses.CalvobexGoogleMapApi.ContractVersion + "_{GUID}.zip";

			bool newDataAvailable = CalvobexAppData.ComparingWithResource(workingPath, resourceFile, policy: CalvobexAppData.COMPARE_POLICY.SKIP);

			CalvobexInterpreterAuto googleMapInspector = new CalvobexInterpreterAuto();

			// The map data is unpacked again when the first compare reports new data or the
			// inspector reports no startup; otherwise the first copy is kept.
			if (newDataAvailable == true || googleMapInspector.HasStartup() == false)
			{
				// Current contract version can be old or corrupted.
				// Finding match version
				_ = Calvobex.GoogleMap.CalvobexClasses.CalvobexGoogleMapApi.SetCloudSuitable();

				// Again, Unzip new resource file
				resourceFile = "GoogleMapV" + Calvobex.GoogleMap.CalvobexClasses.CalvobexGoogleMapApi.ContractVersion + "_{GUID}.zip";
				// The file name is rebuilt from ContractVersion after SetCloudSuitable, so this
				// compare uses whatever version that call leaves set; its result is not needed.
				CalvobexAppData.ComparingWithResource(workingPath, resourceFile, policy: CalvobexAppData.COMPARE_POLICY.SKIP);
			}

			_googleMapPath = workingPath;

			// Check WebView2 AppData
			workingPath = CalvobexAppData.GetTemplatePath(Dependency.CalvobexAppData.template.webview2);

			workingPath = Path.Combine(workingPath, "WebView2");

			_webViewPath = workingPath;

			// Check WebView2 Registry Information
			_detectVersion = String.Empty;
			if (Environment.Is64BitProcess == true)
			{
				// In a 64-bit process the four WOW6432Node keys are tried in order, and the first
				// non-null result ends the method and skips the keys below.
				_detectVersion = CalvobexRegForWebView2.MiOpenTheRegistry("SOFTWARE\\WOW6432Node\\Microsoft\\EdgeUpdate\\Clients\\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}");

				if (_detectVersion != null)
				{
					return;
				}

				if (_detectVersion == null)
				{
					_detectVersion = CalvobexRegForWebView2.MiOpenTheRegistry("SOFTWARE\\WOW6432Node\\Microsoft\\EdgeUpdate\\Clients\\{2CD8A007-E189-409D-A2C8-9AF4EF3C72AA}");
				}

				if (_detectVersion != null)
				{
					return;
				}

				if (_detectVersion == null)
				{
					_detectVersion = CalvobexRegForWebView2.MiOpenTheRegistry("SOFTWARE\\WOW6432Node\\Microsoft\\Office\\C2R.Universal");
				}

				if (_detectVersion != null)
				{
					return;
				}

				if (_detectVersion == null)
				{
					_detectVersion = CalvobexRegForWebView2.MiOpenTheRegistry("SOFTWARE\\WOW6432Node\\Microsoft\\Windows NT\\CurrentVersion\\WindowsUpdate");
				}

				if (_detectVersion != null)
				{ // Already installed.
					return;
				}

			}

			// A 32-bit process reaches here with String.Empty and a 64-bit one with null, so both
			// go on to the keys without WOW6432Node.
			if (String.IsNullOrEmpty(_detectVersion))
			{
				_detectVersion = CalvobexRegForWebView2.MiOpenTheRegistry("SOFTWARE\\Microsoft\\EdgeUpdate\\Clients\\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}");
			}

			if (_detectVersion != null)
			{
				return;
			}

			if (_detectVersion == null)
			{
				// If this last lookup also gives null, WebView2DetectedVersion returns null, not
				// an empty string.
				_detectVersion = CalvobexRegForWebView2.MiOpenTheRegistry("SOFTWARE\\Microsoft\\EdgeUpdate\\Clients\\{2CD8A007-E189-409D-A2C8-9AF4EF3C72AA}");
			}
		}

		internal CalvobexWebView2()
		{
			// Example: with the WebView2 path C:\Data\WebView2 this gives C:\Data\WebView2\User
			// Data\WebView_<new GUID>_GoogleMap, a new folder for each instance. If no static
			// getter or WebView2CheckInstall has run yet, _webViewPath is null and the path starts
			// at \User Data.
			_userDataFolder = _webViewPath + "\\User Data\\WebView_" + Guid.NewGuid().ToString() + "_GoogleMap";
		}
	}
}
