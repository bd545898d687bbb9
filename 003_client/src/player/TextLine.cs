/*
 * Holds one line of text, the id of the ad it belongs to and its horizontal justification, each
 * through a plain get and set pair.
 */
namespace client.player
{
	public class TextLine
	{
		private string line;
		private string adId;
		private HorizontalJustification hjustify;
		
		public string getLine() {
			return line;
		}
		public void setLine(string line) {
			this.line = line;
		}
		public string getAdId() {
			return adId;
		}
		public void setAdId(string adId) {
			this.adId = adId;
		}
		public HorizontalJustification getHjustify() {
			return hjustify;
		}
		public void setHjustify(HorizontalJustification hjustify) {
			this.hjustify = hjustify;
		}	
	}
}
