using System;
using System.Text;

namespace client.player
{
	/// <summary>
	/// Holds the playable sources of one playlist item: a local video file, an online creative and
	/// an external tag, each with its own MIME type and size. PlayFile.play picks one of the three
	/// when the player is told what to load.
	/// </summary>
	public class VideoFileInfo
	{
		private string videoFilePath;
		/// <summary>
		/// Used only when the client is online and no external tag is set. Otherwise the local
		/// video file path is played.
		/// </summary>
		private string onlineCreative;
		private string videoMimeType;
		private int videoWidth;
		private int videoHeight;
		private string onlineCreativeMimeType;
		private int onlineCreativeWidth;
		private int onlineCreativeHeight;
		private DrmInfo drmInfo;
		/// <summary>
		/// When not null, PlayFile registers it under the click region id "video".
		/// </summary>
		private InternalClickInfo videoClickInfo;
		/// <summary>
		/// When the client is online and this is not null, the tag wins over both the online
		/// creative and the local file, and it is passed to the player as text/html.
		/// </summary>
		private String external_tag;
        /// <summary>
        /// Copied into the player as the display region whichever source is picked.
        /// </summary>
        private String region;

		public DrmInfo getDrmInfo()
		{
			return drmInfo;
		}

		public void setDrmInfo(DrmInfo drmInfo)
		{
			this.drmInfo = drmInfo;
		}

		public InternalClickInfo getVideoClickInfo()
		{
			return videoClickInfo;
		}

		public void setVideoClickInfo(InternalClickInfo videoClickInfo)
		{
			this.videoClickInfo = videoClickInfo;
		}


		/**
	 *  Gets the filename if the content.
	 *  
	 *  @return filename
	 */
		public string getVideoFilePath()
		{
			return videoFilePath;
		}

		/**
	 *  Sets the file name to that passed in.
	 *  
	 *  @param videoFilePath
	 *                the file name
	 */
		public void setVideoFilePath(string videoFilePath)
		{
			this.videoFilePath = videoFilePath;
		}

		/// <summary>
		/// Gets the online creative path of the content.
		/// </summary>
		/// <returns></returns>
		public string getOnlineCreative()
		{
			return onlineCreative;
		}

		/// <summary>
		///  Sets the online creative path to that passed in.
		/// </summary>
		/// <param name="onlineCreative"></param>
		public void setOnlineCreative(string onlineCreative)
		{
			this.onlineCreative = onlineCreative;
		}

		/**
	 *  Gets the mime type of the content.
	 *  
	 *  @return mimetype
	 */
		public String getVideoMimeType()
		{
			return videoMimeType;
		}

		/**
	 *  Sets the mime type to that passed in.
	 *  
	 *  @param videoMimeType
	 *                the mime type
	 */
		public void setVideoMimeType(string videoMimeType)
		{
			this.videoMimeType = videoMimeType;
		}

		/// <summary>
		/// Gets the mime type of the online creative.
		/// </summary>
		/// <returns></returns>
		public string getOnlineCreativeMimeType()
		{
			return onlineCreativeMimeType;
		}

		/// <summary>
		///  Sets the mime type to that passed in.
		/// </summary>
		/// <param name="onlineCreativeMimeType"></param>
		public void setOnlineCreativeMimeType(string onlineCreativeMimeType)
		{
			this.onlineCreativeMimeType = onlineCreativeMimeType;
		}

		/**
	 *  Gets the width of the content.
	 *  
	 *  @return width
	 */
		public int getVideoWidth()
		{
			return videoWidth;
		}

		/**
	 *  Sets the width to that passed in.
	 *  
	 *  @param videoWidth  the width
	 */
		public void setVideoWidth(int videoWidth)
		{
			this.videoWidth = videoWidth;
		}

		/**
	 *  Gets the height of the content.
	 *  
	 *  @return
	 */
		public int getvideoHeight()
		{
			return videoHeight;
		}

		/**
	 *  Sets the height to that passed in.
	 *  
	 *  @param videoHeight
	 *                the height
	 */
		public void setVideoHeight(int videoHeight)
		{
			this.videoHeight = videoHeight;
		}

		/// <summary>
		/// Gets the width of the online creative.
		/// </summary>
		/// <returns></returns>
		public int getOnlineCreativeWidth()
		{
			return onlineCreativeWidth;
		}

		/**
		*  Sets the width the online creative to that passed in.
		*  
		* @param onlineCreativeWidth the width of the online creative
		*/
		public void setOnlineCreativeWidth(int onlineCreativeWidth)
		{
			this.onlineCreativeWidth = onlineCreativeWidth;
		}

		/// <summary>
		///  Gets the height of the creative.
		/// </summary>
		/// <returns>integer of height</returns>
		public int getOnlineCreativeHeight()
		{
			return onlineCreativeHeight;
		}

		/// <summary>
		/// Sets the height the online creative to that passed in.
		/// </summary>
		/// <param name="onlineCreativeHeight">height of the online creative</param>
		public void setOnlineCreativeHeight(int onlineCreativeHeight)
		{
			this.onlineCreativeHeight = onlineCreativeHeight;
		}

		/// <summary>
		/// Gets the external tag
		/// </summary>
		/// <returns>external tag</returns>
		public String getExternal_tag()
		{
			return external_tag;
		}

		/// <summary>
		/// Sets to the external tag.
		/// </summary>
		/// <param name="external_tag"></param>
		public void setExternal_tag(string external_tag)
		{
			this.external_tag = external_tag;
		}

		public String getRegion()
		{
			return region;
		}

		public void setRegion(string region)
		{
			this.region = region;
		}

		/// <summary>
		/// Gets all values.
		/// </summary>
		/// <returns></returns>
		public string toString()
		{
			// Lists only the file path, the DRM info and the click info. The online creative, the
			// external tag, the region and the sizes are left out, so this output cannot show
			// which source was picked.
			StringBuilder rtnbuf = new StringBuilder();
			// The label says "vidFilePath" although the field is videoFilePath. Anything that
			// parses this output depends on that label.
			rtnbuf.Append("vidFilePath:");
			rtnbuf.Append(videoFilePath);
			rtnbuf.Append("\n");
			rtnbuf.Append("drmInfo:");
			rtnbuf.Append(drmInfo);
			rtnbuf.Append("\n");
			rtnbuf.Append(videoClickInfo);
			return rtnbuf.ToString();
		}
	}
}
