/*
 * Configures per-process settings for the running executable in the current user's registry.
 * ApplyRegistrySettings takes the executable's file name and calls SetFeatureValue once per
 * feature, each storing a uint under that name in a subkey built from a shared prefix. The first
 * feature's value comes from GetBrowserEmulationValue, which maps a version read from the local
 * machine hive to one of several values. The other features receive one of two fixed values.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

internal static class RegistryHelper
{
	/// <summary>
	/// CreateSubKey opens the key or creates it if absent, so calling again simply overwrites the
	/// value named after the process. The key is disposed after each write.
	/// </summary>
	private static void SetFeatureValue(string featureName, string processName, uint value)
	{
		using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(StringLookup2.hyx("", 58313) + featureName, (RegistryKeyPermissionCheck)NumericHelper.hyp(3)))
		{
			registryKey.SetValue(processName, (object)value, (RegistryValueKind)NumericHelper.hyp(4));
		}
	}

	/// <summary>
	/// Reads a version string from the local machine hive and picks a result from the number parsed
	/// out of one part of that string.
	/// </summary>
	private static uint GetBrowserEmulationValue()
	{
		int version;
		using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(StringLookup2.hyx("", 61198), (RegistryKeyPermissionCheck)NumericHelper.hyp(0), (System.Security.AccessControl.RegistryRights)NumericHelper.hyp(0)))
		{
			object value = registryKey.GetValue(StringLookup2.hyx("", 59767));
			if (value == null)
			{
				// The second value name is used only when the first one is missing. An
				// ApplicationException is thrown if neither exists.
				value = registryKey.GetValue(StringLookup2.hyx("", 60266));
				if (value == null)
				{
					throw new System.ApplicationException(StringLookup2.hyx("", 59305));
				}
			}
			string text = value.ToString();
			char[] separators = new char[NumericHelper.hyp(0)];
			separators[NumericHelper.hyp(1)] = (char)NumericHelper.hyp(60);
			// The TryParse result is ignored. On failure version stays 0, so the switch below
			// leaves the default result.
			int.TryParse(text.Split(separators)[NumericHelper.hyp(1)], out version);
		}
		uint result = (uint)NumericHelper.hyp(549);
		// Subtracting the offset maps four consecutive versions to cases 0 through 3. Any other
		// version keeps the default assigned above.
		switch (version - NumericHelper.hyp(15))
		{
		case 0:
			result = (uint)NumericHelper.hyp(550);
			break;
		case 1:
			result = (uint)NumericHelper.hyp(551);
			break;
		case 2:
			result = (uint)NumericHelper.hyp(552);
			break;
		case 3:
			result = (uint)NumericHelper.hyp(553);
			break;
		}
		return result;
	}

	internal static void ApplyRegistrySettings()
	{
		uint off = (uint)NumericHelper.hyp(0);
		uint on = (uint)NumericHelper.hyp(1);
		// Values are keyed by file name alone, such as "App.exe", so copies of the executable in
		// different folders share these settings.
		string text = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
		SetFeatureValue(StringLookup2.hyx("", 59529), text, GetBrowserEmulationValue());
		SetFeatureValue(StringLookup2.hyx("", 60792), text, on);
		SetFeatureValue(StringLookup2.hyx("", 60276), text, off);
		SetFeatureValue(StringLookup2.hyx("", 57361), text, off);
		SetFeatureValue(StringLookup2.hyx("", 59764), text, on);
		SetFeatureValue(StringLookup2.hyx("", 62091), text, on);
		SetFeatureValue(StringLookup2.hyx("", 63554), text, off);
		SetFeatureValue(StringLookup2.hyx("", 58562), text, on);
		SetFeatureValue(StringLookup2.hyx("", 59580), text, off);
		SetFeatureValue(StringLookup2.hyx("", 57812), text, off);
		SetFeatureValue(StringLookup2.hyx("", 61441), text, on);
		SetFeatureValue(StringLookup2.hyx("", 60197), text, off);
		SetFeatureValue(StringLookup2.hyx("", 59456), text, off);
		SetFeatureValue(StringLookup2.hyx("", 59182), text, on);
		SetFeatureValue(StringLookup2.hyx("", 61087), text, on);
		SetFeatureValue(StringLookup2.hyx("", 60063), text, off);
		SetFeatureValue(StringLookup2.hyx("", 61543), text, off);
		SetFeatureValue(StringLookup2.hyx("", 62040), text, off);
		SetFeatureValue(StringLookup2.hyx("", 59440), text, off);
		SetFeatureValue(StringLookup2.hyx("", 62433), text, off);
		SetFeatureValue(StringLookup2.hyx("", 60926), text, off);
		SetFeatureValue(StringLookup2.hyx("", 62463), text, on);
		SetFeatureValue(StringLookup2.hyx("", 58327), text, off);
		SetFeatureValue(StringLookup2.hyx("", 59207), text, off);
	}
}
/// <summary>
/// Mutable wrapper around one string. The Text property stores any value as given, including null.
/// </summary>
internal class TextHolder
{
	private string text;

	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	public TextHolder(string text)
	{
		this.text = text;
	}
}
