using System;
using System.Text;

namespace client
{
	/// <summary>
	/// Click-through details for an ad.
	/// </summary>
	public class InternalClickInfo
	{
		private String click_url;
		
		private String display_url;
		
		private String description;
		
		private String image_file_path;
		
		/// <summary>
		/// Defaults to false.
		/// </summary>
		private bool notification_only;

		public String getClick_url ( )
        {
            return this.click_url;
        }

        /**
         * Setter method for click_url.
         * click_url to set.
         * @param click_url
         * @return void
         * @see getClick_url()
         */
        public void setClick_url(String click_url)
        {
            this.click_url = click_url;
        }
        
        /**
         * Getter method for display_url.
         * display_url to get.
         * @param none
         * @return display_url
         * @see getDisplay_url()
         */
        public String getDisplay_url ( )
        {
            return this.display_url;
        }

        /**
         * Setter method for display_url.
         * display_url to set.
         * @param display_url
         * @return void
         * @see getDisplay_url()
         */
        public void setDisplay_url(String display_url)
        {
            this.display_url = display_url;
        }
        
        /**
         * Getter method for description.
         * description to get.
         * @param none
         * @return description
         * @see getDescription()
         */
        public String getDescription ( )
        {
            return this.description;
        }

        /**
         * Setter method for description.
         * description to set.
         * @param description
         * @return void
         * @see getDescription()
         */
        public void setDescription(String description)
        {
            this.description = description;
        }
        
        /**
         * Getter method for image_file_path.
         * image_file_path to get.
         * @param none
         * @return image_file_path
         * @see getImage_file_path()
         */
        public String getImage_file_path ( )
        {
            return this.image_file_path;
        }

        /**
         * Setter method for image_file_path.
         * image_file_path to set.
         * @param image_file_path
         * @return void
         * @see getImage_file_path()
         */
        public void setImage_file_path(String image_file_path)
        {
            this.image_file_path = image_file_path;
        }
        
        public bool getNotification_only ( )
        {
            return this.notification_only;
        }

        public void setNotification_only(bool notification_only)
        {
            this.notification_only = notification_only;
        }


        /// <summary>
        /// click_url is always written, even when null. The other text fields appear only when
        /// non-null, and notification_only is never written.
        /// </summary>
        public String toString ( )
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("InternalClickInfo:\n");
            sb.Append("click_url:");
            sb.Append(this.click_url);
            sb.Append("\n");
            if (this.display_url != null)
            {
                sb.Append("display_url:");
                sb.Append(this.display_url);
                sb.Append("\n");
            }
            if (this.description != null)
            {
                sb.Append("description:");
                sb.Append(this.description);
                sb.Append("\n");
            }
            if (this.image_file_path != null)
            {                                 
                sb.Append("image_file_path:");
                sb.Append(this.image_file_path);
                sb.Append("\n");
            }

            return sb.ToString();
        }
	}
}
