namespace TVTonicMCE
{
	/// <summary>
	/// Contains the error codes returned from COMs.
	/// </summary>
	public static class COMErrors
	{
		// The operation is unavailable.
		public const uint MK_E_UNAVAILABLE = 0x800401E3;
		// The RPC server is unavailable.
		public const uint MK_E_RPC_UNAVAILABLE = 0x800706BA;
	}
}
