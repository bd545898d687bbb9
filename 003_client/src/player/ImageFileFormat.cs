namespace client.player{
	/// ImageFileFormat: Image formats to be used by the PlayerComponent
	public enum ImageFileFormat {
		/// <summary>
		/// Member order fixes the integer values of each format.
		/// </summary>
		JPG,
		PNG,
		GIF
	}
}
