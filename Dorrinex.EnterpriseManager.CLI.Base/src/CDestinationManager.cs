using System;
using System.Runtime.InteropServices;

namespace Dorrinex.EnterpriseManager.CLI.Base
{
	/// <summary>
	/// The native manager behind DestinationManager. It lives in native memory (NativeHeap, its
	/// native size of 292 bytes) and keeps its variable table as a GCHandle.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 292)]
	internal unsafe struct CDestinationManager
	{
		private nint m_hVariables;

		// The text of the last GetParsedDestination, owned by the manager until the next call.
		private char* m_pParsed;

		public int m_Embedded;

		public void Construct()
		{
			m_hVariables = GCHandle.ToIntPtr(GCHandle.Alloc(new DestinationVariables()));
			m_pParsed = null;
			m_Embedded = 0;
		}

		public void Destruct()
		{
			FreeParsed();
			GCHandle.FromIntPtr(m_hVariables).Free();
			m_hVariables = 0;
		}

		private DestinationVariables Variables => (DestinationVariables)GCHandle.FromIntPtr(m_hVariables).Target;

		public void SetCurrentDBPath(char* dbpath)
		{
			Variables.SetCurrentDBPath(new string(dbpath));
		}

		public char* GetParsedDestination(char* parameter)
		{
			FreeParsed();
			m_pParsed = (char*)Marshal.StringToHGlobalUni(Variables.Parse(new string(parameter)));
			return m_pParsed;
		}

		public void SetEmbedded(int embedded)
		{
			m_Embedded = embedded;
		}

		private void FreeParsed()
		{
			if (m_pParsed != null)
			{
				Marshal.FreeHGlobal((nint)m_pParsed);
				m_pParsed = null;
			}
		}
	}
}
