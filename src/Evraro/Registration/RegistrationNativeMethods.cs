/*
 * Calls two Win32 functions through P/Invoke: one gives a shell folder's path from its CSIDL
 * number, the other gives a volume's serial number as a decimal string.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Evraro.Registration
{
	public enum CSIDL
	{
		CSIDL_COMMON_DOCUMENTS = 0x002E
	}

	public static class RegistrationNativeMethods
	{
		[DllImport("shfolder.dll",CharSet = CharSet.Auto)]
		internal static extern int SHGetFolderPath(
			IntPtr hwndOwner, 
			int nFolder, 
			IntPtr hToken,
			int dwFlags, 
			StringBuilder lpszPath);
			
		[DllImport("kernel32.dll")]
		private static extern long GetVolumeInformation(
			string PathName, 
			StringBuilder VolumeNameBuffer, 
			UInt32 VolumeNameSize , 
			ref UInt32 VolumeSerialNumber , 
			ref UInt32 MaximumComponentLength , 
			ref UInt32 FileSystemFlags , 
			StringBuilder FileSystemNameBuffer , 
			UInt32 FileSystemNameSize );
			
		public static string GetSHFolder(CSIDL folderId)
		{			
			// 260 characters is the Windows MAX_PATH length this call writes into.
			StringBuilder folder = new StringBuilder(260);
			SHGetFolderPath(
				IntPtr.Zero, 
				int.Parse(Enum.Format (typeof (CSIDL), folderId, "d")),
				IntPtr.Zero,
				0, 
				folder);
			
			return folder.ToString();
		}
			
		public static string GetVolumeSerial(string strDriveLetter)
		{
			UInt32 serNum = 0;
			UInt32 maxCompLen = 0;
			StringBuilder VolLabel = new StringBuilder(256);
			UInt32 VolFlags = 0;
			StringBuilder FSName = new StringBuilder(256);
			// Turns a letter such as "C" into the root path "C:\". The serial is returned in
			// decimal and stays 0 if the call does not set it.
			strDriveLetter += @":\";
			long Ret = GetVolumeInformation(strDriveLetter, VolLabel, (UInt32)VolLabel.Capacity, ref serNum, ref maxCompLen, ref VolFlags, FSName, (UInt32) FSName.Capacity);
			
			return Convert.ToString(serNum);
		}
	}
}
