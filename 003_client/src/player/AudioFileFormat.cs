namespace client.player {
	/// AudioFileFormat: Audio containers to be used by the Player Component
	public enum AudioFileFormat {
		/// <summary>
		/// Member order fixes the integer values, so reordering changes stored numbers.
		/// </summary>
		MP3,
		WMA
	}
}
