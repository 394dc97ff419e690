/*
 * clsServiceInstaller installs and removes Windows services through the Win32 service control
 * manager in advapi32. Each method opens the local manager, opens or creates the service, acts on
 * it, and closes its handles. It returns true only when every native step reports success.
 * Exceptions go to clsErrorHandler and give false.
 */
using System;
using System.Runtime.InteropServices;

namespace ZENVONO.SERVICELIB
{
	/// <summary>
	/// Used to install and uninstall window services on the local machine
	/// </summary>
	public class clsServiceInstaller
	{
		
		/// <summary>
		/// These are raw P/Invoke declarations. Handles come back as IntPtr, and IntPtr.Zero marks
		/// failure.
		/// </summary>
		[DllImport("advapi32.dll")]
		public static extern IntPtr OpenSCManager(string lpMachineName, string lpSCDB, int dwDesiredAccess);
		[DllImport("Advapi32.dll")]
		public static extern IntPtr CreateService(IntPtr SC_HANDLE, string lpSvcName, string lpDisplayName,
			int dwDesiredAccess, int dwServiceType, int dwStartType, int dwErrorControl, string lpPathName,
			string lpLoadOrderGroup, int lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);
		[DllImport("advapi32.dll")]
		public static extern void CloseServiceHandle(IntPtr SCHANDLE);
		[DllImport("advapi32.dll")]
		public static extern int StartService(IntPtr SVHANDLE, int dwNumServiceArgs, string lpServiceArgVectors);
		[DllImport("advapi32.dll", SetLastError=true)]
		public static extern IntPtr OpenService(IntPtr SCHANDLE,string lpSvcName,int dwDesiredAccess);
		[DllImport("advapi32.dll")]
		public static extern int DeleteService(IntPtr SVHANDLE);
		[DllImport("kernel32.dll")]
		public static extern int GetLastError();

		/// <summary>
		/// Install Service on Local Machine
		/// </summary>
		/// <param name="svcPath"></param>
		/// <param name="svcName"></param>
		/// <param name="svcDispName"></param>
		/// <returns></returns>
		public bool InstallService(string svcPath, string svcName, string svcDispName) 
		{
			#region Constants declaration.
				int SC_MANAGER_CREATE_SERVICE = 0x0002; 
				int SERVICE_WIN32_OWN_PROCESS = 0x00000010;
				int SERVICE_ERROR_NORMAL = 0x00000001;
				int STANDARD_RIGHTS_REQUIRED = 0xF0000;
				int SERVICE_QUERY_CONFIG = 0x0001;
				int SERVICE_CHANGE_CONFIG = 0x0002;
				int SERVICE_QUERY_STATUS = 0x0004;
				int SERVICE_ENUMERATE_DEPENDENTS = 0x0008;
				int SERVICE_START = 0x0010;
				int SERVICE_STOP = 0x0020;
				int SERVICE_PAUSE_CONTINUE = 0x0040;
				int SERVICE_INTERROGATE = 0x0080;
				int SERVICE_USER_DEFINED_CONTROL = 0x0100;
				// This ORs the standard required rights with each service-specific right: 0xF0000
				// | 0x1FF gives 0xF01FF, full control of the new service.
				int SERVICE_ALL_ACCESS =  (STANDARD_RIGHTS_REQUIRED | SERVICE_QUERY_CONFIG | SERVICE_CHANGE_CONFIG |
					SERVICE_QUERY_STATUS | SERVICE_ENUMERATE_DEPENDENTS | SERVICE_START | SERVICE_STOP | SERVICE_PAUSE_CONTINUE |
					SERVICE_INTERROGATE | SERVICE_USER_DEFINED_CONTROL);
				int SERVICE_AUTO_START = 0x00000002;
  			#endregion 	

			try
			{
				// A null machine name and a null database name select the active service database
				// on the local machine. Create-service access is all that is requested here.
				IntPtr sc_handle = OpenSCManager(null,null,SC_MANAGER_CREATE_SERVICE);

				if(sc_handle != IntPtr.Zero)
				{
					// The service runs in its own process, starts automatically at boot, and runs
					// the binary at svcPath. Passing null for the load order group, dependencies,
					// start name and password makes it run under the LocalSystem account with no
					// dependencies.
					IntPtr sv_handle = CreateService(sc_handle, svcName, svcDispName, SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS,
						SERVICE_AUTO_START, SERVICE_ERROR_NORMAL, svcPath, null, 0, null, null, null);
					
					// If creation fails, for example because a service with svcName already
					// exists, the manager handle is closed before returning false.
					if(sv_handle == IntPtr.Zero)
					{
						CloseServiceHandle(sc_handle);
						return false;
					}
				else
				{
					//now trying to start the service
					int i = StartService(sv_handle, 0, null);
					// The service handle is closed whether or not the start succeeded.
					CloseServiceHandle(sv_handle);

					// StartService returns zero on failure, so the service can be installed yet
					// this method still returns false.
					if(i == 0)
					{
						return false;
					}

					// The manager handle is closed only after the service handle.
					CloseServiceHandle(sc_handle); 
					return true;
					}
				}
				else
					return false;
				
			}
			catch(Exception e)
			{				
				// The exception is logged rather than thrown. Callers see only false, and any
				// handle already opened stays open.
				clsErrorHandler.AddErrorItem(e);
				return false;
			}
		}
	
		/// <summary>
		/// Unistall a service from a machine.
		/// </summary>
		/// <param name="svcName"></param>
		/// <returns></returns>

		public bool UnInstallService(string svcName)
		{
			try{
				#region Constants declaration.
				int GENERIC_WRITE = 0x40000000;
				int DELETE = 0x10000;
				#endregion 

				// Generic write access on the manager is enough to open an existing service for
				// deletion.
				IntPtr sc_hndl= OpenSCManager(null,null,GENERIC_WRITE);

				if(sc_hndl != IntPtr.Zero)
				{
					// OpenService requests only the DELETE right, which is the single right
					// DeleteService needs.
					IntPtr svc_hndl = OpenService(sc_hndl,svcName,DELETE);

					if(svc_hndl != IntPtr.Zero)
					{
						// DeleteService marks the service for deletion. The system removes it once
						// every open handle to it is closed, which the next line begins.
						int i = DeleteService(svc_hndl);
						CloseServiceHandle(svc_hndl);
						if(i!=0)
						{
							CloseServiceHandle(sc_hndl);
						
							return true;
						}
						else
						{
							CloseServiceHandle(sc_hndl);
							return false;
						}
					}
					else
						return false;
				}
				else
					return false;
			}
			catch(Exception e)
			{
				clsErrorHandler.AddErrorItem(e);
				return false;

			}

		}
	}
}
