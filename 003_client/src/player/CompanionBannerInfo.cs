/*
 * Carries one companion banner's id, region name, clickable flag and click target through plain
 * get and set pairs. Strings start null and clickable starts false until set; no setter validates
 * or links the values.
 */
namespace client.player
{
	public class CompanionBannerInfo
	{
		private string bannerId;
		private string bannerRegion;
		private bool clickable;
		private string clickTarget;

		public string getBannerId()
		{
			return this.bannerId;
		}
		
		public void setBannerId(string bannerId)
		{
			this.bannerId = bannerId;
		}
		
		public bool getClickable()
		{
			return this.clickable;
		}
		
		public void setClickable(bool clickable)
		{
			this.clickable = clickable;
		}
		
		public string getBannerRegion()
		{
			return this.bannerRegion;
		}
		
		public void setBannerRegion(string bannerRegion)
		{
			this.bannerRegion = bannerRegion;
		}
		
		public string getClickTarget()
		{
			return this.clickTarget;
		}
		
		public void setClickTarget(string clickTarget)
		{
			this.clickTarget = clickTarget;
		}
	}
}
