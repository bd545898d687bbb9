namespace client.player{
	/// Beacon Notification types that should be used when a particular playback interval is passed
	/// Constant percentages are used for simplicity.
	public enum BeaconType {
		/// <summary>
		/// Each member marks a fixed share of playback, from start to completion.
		/// </summary>
		BEACON_0,
		BEACON_25,
		BEACON_50,
		BEACON_75,
		BEACON_100
	}
}
