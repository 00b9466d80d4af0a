/*
 * Wraps a native library, found through a per-user registry value, as a COM-visible class. The
 * constructor reads the library's path from the registry, checks that the file exists and is named
 * PrClient.dll, and loads it with LoadLibrary, throwing on any failure. Every public call first
 * rejects a disposed instance and then calls a DllImport entry point, which names only the file,
 * or reads the file's version resource. Dispose frees the loaded handle, after which those calls
 * throw ObjectDisposedException.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO;

namespace PrClientWrapper
{
	[ComVisible(true)]
	[GuidAttribute("B4F4EABF-D01E-4380-A103-836583D0AD01")]
	public class PrClient
	{
		const string PrClientDll = "PrClient.dll";
		const string PracticeRegistryKey = @"Software\MELRILIX INCORPORATED\ProSystem fx\Common";        
        /// <summary>
        /// Set to true only after the path check passes; it is reset to false just before each
        /// constructor exception is thrown.
        /// </summary>
        bool _isPracticeInstalled = false;
        string _dllLocation = string.Empty;
		/// <summary>
		/// Handle from LoadLibrary; it is non-zero for every instance whose constructor returned,
		/// and is cleared by Dispose.
		/// </summary>
		IntPtr _libraryHandle = IntPtr.Zero;
		bool _isDisposed = false;

		[DllImport(PrClientDll, EntryPoint = "SetInterfacingApplication")]
		private static extern void SetInterfacingApplicationD(
			char interfacingApplication,
			IntPtr interfacingHandle);
		[DllImport(PrClientDll, EntryPoint = "PracticeVersion")]
		private static extern string PracticeVersionD();
		[DllImport(PrClientDll, EntryPoint = "IsFirmUsingProjects")]
		private static extern int IsFirmUsingProjectsD();
		[DllImport(PrClientDll, EntryPoint = "EditProjectProfileEx")]
		private static extern int EditProjectProfileExD(
			string clientId, 
			string documentId,
			string shortDescription, 
			string linkDescription);
		[DllImport(PrClientDll, EntryPoint = "EditClientProfileEx")]		
		private static extern int EditClientProfileExD(
			string clientId, 
			string engagement, 
			string documentId, 
			string linkDescription);
		[DllImport(PrClientDll, EntryPoint = "LaunchInquiry")]
		private static extern int LaunchInquiryD(
			string documentId, 
			string clientId, 
			string engagement, 
			bool usePracticeClientId);
		[DllImport("kernel32"), PreserveSig]
		private static extern IntPtr LoadLibrary(
			[MarshalAs(UnmanagedType.LPStr)] string fileName);
		[DllImport("kernel32", SetLastError=true)]
		private static extern bool FreeLibrary(IntPtr hModule);

		/// <summary>
		/// Throws unless the registry points to an existing file named PrClient.dll that loads, so a
		/// constructed instance always reports it as installed.
		/// </summary>
		public PrClient()
		{
			InitializePrClient();
		}
		/// <summary>
		/// Check whether PrClient.dll is installed
		/// </summary>
		private void InitializePrClient()
		{

			// The key is under HKEY_CURRENT_USER, so each Windows user can point to a different
			// install. A missing key gives a null path.
			RegistryKey subKey = Registry.CurrentUser.OpenSubKey(PracticeRegistryKey);
            // A value that is present but not a string throws InvalidCastException here rather
            // than one of the messages below.
            _dllLocation = subKey != null ? (string)subKey.GetValue("TimeEntryDll") : null;

			// File.Exists returns false for a null path, so a missing key or value ends in the
			// "not installed" exception.
			if (File.Exists(_dllLocation))
			{
				// The name check ignores case: "prclient.DLL" passes, "PrClient2.dll" does not.
				if (Path.GetFileName(_dllLocation).ToUpper() == PrClientDll.ToUpper())
				{
					_isPracticeInstalled = true; 
					// Loading from the full registry path places the module in the process under
					// this file name.
					_libraryHandle =  LoadLibrary(_dllLocation);
					if (_libraryHandle == IntPtr.Zero)
					{
						_isPracticeInstalled = false;
						throw new ApplicationException("Practice installed. But the dll cannot be loaded");
					}
				}
				else
				{
					_isPracticeInstalled = false;
					throw new ApplicationException("Practice installed. But the dll name differs");
				}
			}
			else
			{
				_isPracticeInstalled = false;
				throw new ApplicationException("Practice not installed");
			}
		}
		/// <summary>
		/// This method has to be used to dispose PrClient object in applications which does dynamic install of Practice
		/// </summary>
		public void Dispose()
		{
			if (_libraryHandle != IntPtr.Zero) 
			{				
				// If unloading fails, the handle is kept and the object is not marked disposed, so
				// Dispose can be called again.
				if (!FreeLibrary(_libraryHandle)) 
				{
					throw new ApplicationException("Cannot unload the library");
				}
				// Clearing the handle makes a second Dispose a no-op instead of a second
				// FreeLibrary.
				_libraryHandle = IntPtr.Zero;
				_isDisposed = true;
			}
		}
		public bool IsPracticeInstalled 
		{
			get
			{
				if (_isDisposed)
					throw new ObjectDisposedException("PrClient"); 
				return _isPracticeInstalled; 
			}
		}
		public void SetInterfacingApplication(char interfacingApplication, int interfacingHandle) 
		{
			if (_isDisposed)
				throw new ObjectDisposedException("PrClient"); 

			if (!IsPracticeInstalled)
				throw new ApplicationException("Practice not Installed");
			
			// The int handle is widened to a pointer-sized value, so 0 becomes IntPtr.Zero.
			SetInterfacingApplicationD(interfacingApplication, new IntPtr(interfacingHandle));
		}
		public string PracticeVersion() 
		{ 
			if (_isDisposed)
				throw new ObjectDisposedException("PrClient"); 

			if (!IsPracticeInstalled)
				throw new ApplicationException("Practice not Installed");
			
			// The version comes from the file's version resource at the registry path, not from
			// the native library.
			FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(_dllLocation);

			return string.Concat(fileVersionInfo.ProductMajorPart, ".", fileVersionInfo.ProductMinorPart);
		}
		public bool IsFirmUsingProjects() 
		{			
			if (_isDisposed)
				throw new ObjectDisposedException("PrClient"); 

			if (!IsPracticeInstalled)
				throw new ApplicationException("Practice not Installed");
			
			// Any non-zero native result counts as true.
			return (IsFirmUsingProjectsD() != 0);
		}
		public int EditProjectProfileEx(string clientGuid, string projectGuid, string projectName, string linkDescription) 
		{
			if (_isDisposed)
				throw new ObjectDisposedException("PrClient"); 

			if (!IsPracticeInstalled)
				throw new ApplicationException("Practice not Installed");
			// Each edit call first sets the interfacing application to 'D' with a zero handle,
			// replacing any earlier SetInterfacingApplication values.
			SetInterfacingApplicationD('D', IntPtr.Zero);
			// IDs are upper-cased before the native call, so a null client or project ID throws
			// NullReferenceException here.
			return EditProjectProfileExD(clientGuid.ToUpper(), projectGuid.ToUpper(), projectName, linkDescription);
		}
		public int EditClientProfileEx(string clientGuid, string engagement, string documentId, string linkDescription) 
		{ 
			if (_isDisposed)
				throw new ObjectDisposedException("PrClient"); 

			if (!IsPracticeInstalled)
				throw new ApplicationException("Practice not Installed");
			SetInterfacingApplicationD('D', IntPtr.Zero);
			return EditClientProfileExD(clientGuid.ToUpper(), engagement, documentId, linkDescription);
		}
		public int LaunchInquiry(string projectGuid, string clientGuid, string engagement, bool usePracticeClientId) 
		{ 
			if (_isDisposed)
				throw new ObjectDisposedException("PrClient"); 

			if (!IsPracticeInstalled)
				throw new ApplicationException("Practice not Installed");
			
			// Only the two IDs are upper-cased; the engagement is passed unchanged.
			return LaunchInquiryD(projectGuid.ToUpper(), clientGuid.ToUpper(), engagement, usePracticeClientId);
		}
	}
}
