/*
 * Holds six optional string values (demo, device type, city, postal code, state code and country
 * code), each behind a get and set method pair with no other logic.
 */
namespace client
{
	public class AdditionalPlaylistParameters
	{
		/// <summary>
		/// Every field here starts as null and each setter stores its argument as given, with no
		/// trimming, format check or range check, so null, empty or malformed codes come back
		/// unchanged from the getters.
		/// </summary>
		private string demo;
        public string getDemo ( )
        {
            return this.demo;
        }

        public void setDemo(string demo)
        {
            this.demo = demo;
        }

		private string device_type;
        public string getDevice_type ( )
        {
            return this.device_type;
        }

        public void setDevice_type(string device_type)
        {
            this.device_type = device_type;
        }

        private string city;
        public string getCity ( )
        {
            return this.city;
        }

        public void setCity(string city)
        {
            this.city = city;
        }

        private string postal_code;
        public string getPostal_code ( )
        {
            return this.postal_code;
        }

        public void setPostal_code(string postal_code)
        {
            this.postal_code = postal_code;
        }

        private string state_code;
        public string getState_code ( )
        {
            return this.state_code;
        }

        public void setState_code(string state_code)
        {
            this.state_code = state_code;
        }

        private string country_code;
        public string getCountry_code ( )
        {
            return this.country_code;
        }

        public void setCountry_code(string country_code)
        {
            this.country_code = country_code;
        }
    }
}
