/*
 * Finds whether the product is installed for all users or only this user by looking for its
 * registry key, first machine-wide and then per user. The constructor picks the key path once and
 * adds Wow6432Node when the first processor does not look like x86.
 */
using System;
using Microsoft.Win32;

namespace Polenter.ElvaVia.Utils
{
	public class InstallModeValidator
	{
		public InstallModeValidator()
		{
			if (is64BitSystem())
			{
				RegistryPath = @"SOFTWARE\Wow6432Node\Polenter\ElvaVia";
			}
			else
			{
				RegistryPath = @"Software\Polenter\ElvaVia";
			}
		}

		private static bool is64BitSystem()
		{
			RegistryKey hklm = Registry.LocalMachine;
			string subKeyPath = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";
			using (RegistryKey identifier = hklm.OpenSubKey(subKeyPath))
			{
				if (identifier == null)
				{ return false; }

				string identStr = identifier.GetValue("Identifier", "").ToString();
				// Any identifier without "x86", such as one starting "Intel64", counts as 64-bit.
				// A missing value reads as "" and also counts as 64-bit.
				bool result = !identStr.Contains("x86");
				return result;
			}
		}

		public InstallMode GetModeFromRegistry()
		{
			return GetModeFromRegistry(RegistryPath);
		}

		public InstallMode GetModeFromRegistry(string subKey)
		{
			using (RegistryKey allUsers = Registry.LocalMachine.OpenSubKey(subKey))
			{
				// The machine-wide key is checked first, so a machine with both keys reports
				// AllUsers.
				if (allUsers != null)
				{
					return InstallMode.AllUsers;
				}
			}

			// The current-user hive has no Wow6432Node: 32-bit programs share its software keys.
			using (RegistryKey currentUser = Registry.CurrentUser.OpenSubKey(subKey.Replace(@"Wow6432Node\", string.Empty)))
			{
				if (currentUser != null)
				{
					return InstallMode.ThisUser;
				}
			}

			return InstallMode.Unknown;
		}

		private readonly string RegistryPath;
	}
}
