namespace client.player{
	/// VideoFileFormat: Video containers to be used by the Player Component
	public enum VideoFileFormat {
		/// <summary>
		/// Member order fixes the integer values of each format.
		/// </summary>
		WMV,
		MOV,
		FLV,
		THREE_GPP
	}
}
