/*
 * Reads and writes string values in the INI file at path through the Win32 profile-string
 * functions in kernel32.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace AlmeRen
{
	public class ini
	{
		/// <summary>
		/// Full path of the INI file, passed unchanged to every call.
		/// </summary>
		public string path;

		[DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		public ini(string INIPath)
		{
			this.path = INIPath;
		}

		public void IniWriteValue(string Section, string Key, string Value)
		{
			ini.WritePrivateProfileString(Section, Key, Value, this.path);
		}

		public string IniReadValue(string Section, string Key)
		{
			// Values longer than 254 characters are truncated; a missing key or file yields the
			// empty default.
			StringBuilder buffer = new StringBuilder(255);
			ini.GetPrivateProfileString(Section, Key, "", buffer, 255, this.path);
			return buffer.ToString();
		}
	}
}
