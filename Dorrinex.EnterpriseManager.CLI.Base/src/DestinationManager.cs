/*
 * Wraps a native CDestinationManager behind a managed, disposable API. Each instance method reads
 * _pManager and, when it is null, does nothing or returns null or false; otherwise it forwards the
 * call, converting strings through StringConvert. GetParsedDestination hands a parameter to the
 * native manager and returns the parsed text as a managed string. After Dispose, every call takes
 * the null path.
 */
using System;
using System.Runtime.InteropServices;

namespace Dorrinex.EnterpriseManager.CLI.Base
{
	public unsafe partial class DestinationManager : IDisposable
	{
		public enum Destination
		{
			None,
			Zmis,
			Config,
			DataPath,
			MasterConfig,
			ZmisData,
			PortalData,
			Serverpath,
			AccessPath,
			Wac,
			WacDaten,
			WacClient,
			Business,
			HwData,
			ISetup,
			ReportPortalDir
		}

		private CDestinationManager* _pManager;

		/// <summary>
		/// Destructs and frees the native manager, then nulls the pointer so a second call does
		/// nothing.
		/// </summary>
		private void ReleaseManager()
		{
			CDestinationManager* pManager = _pManager;
			if (pManager != null)
			{
				pManager->Destruct();
				NativeHeap.Delete(pManager, (uint)sizeof(CDestinationManager));
			}
			_pManager = null;
		}

		public void SetCurrentDBPath(string dbpath)
		{
			CDestinationManager* pManager = _pManager;
			if (pManager != null)
			{
				using StringConvert sc = new StringConvert(dbpath);
				pManager->SetCurrentDBPath(sc.NativeCharPtr);
			}
			// Keeps this reachable until the native call that uses _pManager has finished.
			GC.KeepAlive(this);
		}

		public string GetParsedDestination(string parameter)
		{
			CDestinationManager* pManager = _pManager;
			if (pManager != null)
			{
                using var sc = new StringConvert(parameter);
				// The returned pointer is owned by the manager and freed by its next
				// GetParsedDestination or by Destruct, so it is read into result here while it is
				// still valid.
				using var sc2 = new StringConvert(pManager->GetParsedDestination(sc.NativeCharPtr));
				string result = sc2.ToString();
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			return null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEmbedded()
		{
			CDestinationManager* pManager = _pManager;
			if (pManager != null)
			{
				bool result = pManager->m_Embedded != 0;
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			return false;
		}

		public void SetEmbedded([MarshalAs(UnmanagedType.U1)] bool embedded)
		{
			CDestinationManager* pManager = _pManager;
			if (pManager != null)
			{
				pManager->SetEmbedded(embedded ? 1 : 0);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Maps a destination to its upper-cased enum name: Destination.WacDaten gives "WACDATEN",
		/// and None gives the empty string.
		/// </summary>
		public static string GetDestString(Destination dest)
		{
			string result = "";
			if (dest != Destination.None)
			{
				result = Enum.GetName(typeof(Destination), dest).ToUpper();
			}
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Only the disposing path releases the native manager.
				ReleaseManager();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

}
