/*
 * Holds the data for one clickable item: a numeric id, the URL shown for it, a description and an
 * image file path, each reached through a get and set pair with no checks.
 */
using System;

namespace client
{
    public class ClickInfo
    {
        /// <summary>
        /// Zero until setClick_id is called; the string fields stay null until set.
        /// </summary>
        private int click_id;

        private String display_url;

        private String description;

        private String image_file_path;

        public int getClick_id()
        {
            return click_id;
        }

        public void setClick_id(int click_id)
        {
            this.click_id = click_id;
        }

        public String getDisplay_url()
        {
            return display_url;
        }

        public void setDisplay_url(String display_url)
        {
            this.display_url = display_url;
        }

        public String getDescription()
        {
            return description;
        }

        public void setDescription(String description)
        {
            this.description = description;
        }

        public String getImage_file_path()
        {
            return image_file_path;
        }

        public void setImage_file_path(String image_file_path)
        {
            this.image_file_path = image_file_path;
        }
    }
}
