namespace client.player {
	/// Playback features that the client needs to hide during PREROLL, MIDROLL and POSTROLL
	public enum PlaybackFeatures {
		/// <summary>
		/// Member order fixes the integer values passed to setDisallowedFeatures.
		/// </summary>
		PAUSE,
		STOP,
		FASTFORWARD,
		REWIND
	}
}
