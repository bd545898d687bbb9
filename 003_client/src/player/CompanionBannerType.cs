/*
 * Maps banner names to a banner_type member and wraps the match in a new CompanionBannerType
 * holding its number, that number as text, and the member name.
 */
using System;

namespace client.player
{
	public class CompanionBannerType
	{
		public enum banner_type {
			[StringValue("medrect")]
			MEDRECT = 1,

			[StringValue("leaderboard")]
			LEADERBOARD = 2,

			[StringValue("widesky")]
			WIDESKY = 3,

			[StringValue("rect")]
			RECT = 4,

			[StringValue("fullban")]
			FULLBAN = 5,

			[StringValue("halfban")]
			HALFBAN = 6,

			[StringValue("sky")]
			SKY = 7
		};

		private int id;
		private string paramval;
		private string region;

		/// <summary>
		/// tag must be an exact member name, since Enum.Parse here is case-sensitive; for example,
		/// LEADERBOARD gives paramval "2" and region "LEADERBOARD".
		/// </summary>
		private CompanionBannerType(int id, String tag) {
			this.id = id;
			banner_type value = (banner_type)System.Enum.Parse(typeof(banner_type), tag);
			paramval = ((int)value).ToString();
			region = tag;
		}

		public static CompanionBannerType findTypeForParamval(String paramval) {
			foreach (banner_type current in Enum.GetValues(typeof(banner_type))) {
				// Compares member names, not numbers, ignoring case, so "leaderboard" matches but
				// "2" returns null.
				if (current.ToString().Equals(paramval, StringComparison.CurrentCultureIgnoreCase)) {
					return new CompanionBannerType((int) current, current.ToString());
				}
			}
			return null;
		}
		
		public static CompanionBannerType findTypeForRegion(String region) {
			foreach (banner_type current in Enum.GetValues(typeof(banner_type))) {
				// Members are tried in value order and the first name found inside region wins, so
				// "widesky" yields WIDESKY before SKY; a null region throws.
				if (region.IndexOf(current.ToString(), StringComparison.CurrentCultureIgnoreCase) >= 0) {
					return new CompanionBannerType((int) current, current.ToString());
				}
			}
			return null;
		}
		
		public int getId() {
			return id;
		}

		public string getParamval() {
			return paramval;
		}

		public string getRegion() {
			return region;
		}
	}
}
