namespace Dorrinex.EnterpriseManager.CLI.Base
{
	public unsafe partial class DestinationManager
	{
		public DestinationManager()
		{
			_pManager = (CDestinationManager*)NativeHeap.New((uint)sizeof(CDestinationManager));
			_pManager->Construct();
		}

		/// <summary>
		/// The path of one variable, e.g. "Datapath"; empty for an unknown name.
		/// </summary>
		public string GetValue(string name)
		{
			string variable = "$(" + name + ")";
			string value = GetParsedDestination(variable);
			return (value == variable) ? "" : value;
		}

		public string GetValue(Destination dest)
		{
			return GetValue(GetDestString(dest));
		}
	}
}
