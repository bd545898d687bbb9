/*
 * Holds one branding image for an ad, keeping the ad id, the image file path and its horizontal
 * and vertical justification, each read and written through plain get/set pairs with no checks.
 */
namespace client.player
{
    public class BrandingImageInfo
    {
        private string adId;
        private string imageFilePath;
        /// <summary>
        /// Until a setter runs, each justification field holds its enum's zero value, and the two
        /// strings stay null.
        /// </summary>
        private HorizontalJustification hjustify;
        private VerticalJustification vjustify;
	
        public string getImageFilePath()
        {
	        return imageFilePath;
        }
        public void setImageFilePath(string imageFilePath)
        {
	        this.imageFilePath = imageFilePath;
        }
        public HorizontalJustification getHjustify()
        {
	        return hjustify;
        }
        public void setHjustify(HorizontalJustification hjustify)
        {
	        this.hjustify = hjustify;
        }
        public VerticalJustification getVjustify()
        {
	        return vjustify;
        }
        public void setVjustify(VerticalJustification vjustify)
        {
	        this.vjustify = vjustify;
        }
        public string getAdId()
        {
	        return adId;
        }
        public void setAdId(string adId)
        {
	        this.adId = adId;
        }
    }
}
