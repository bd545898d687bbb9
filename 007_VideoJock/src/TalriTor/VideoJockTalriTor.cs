/*
 * Pairs a file path with a click identifier (VideoInfo, whose fields can both be reset) or with an
 * ImagePosition (ImageInfo, fixed at construction). Both are structs, so setting a VideoInfo
 * property changes only that copy.
 */
using client.player;

namespace TalriTor
{
	public struct VideoInfo
	{
		private string filePath;
		private string clickId;

		public VideoInfo(string filePath, string clickId)
		{
			this.filePath = filePath;
			this.clickId  = clickId;
		}

		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		public string ClickId
		{
			get
			{
				return clickId;
			}
			set
			{
				clickId = value;
			}
		}
	}

	public struct ImageInfo
	{
		private string filePath;
		private ImagePosition position;

		public ImageInfo(string filePath, ImagePosition position)
		{
			this.filePath = filePath;
			this.position  = position;
		}

		public string FilePath
		{
			get
			{
				return filePath;
			}
		}

		public ImagePosition Position
		{
			get
			{
				return position;
			}
		}
	}
}
