/*
 * Describes where an identified image sits inside a region, with width, height, top and left as
 * integer percentages, plus a stacking order and a clickable flag. Fields are plain get and set
 * pairs with no range check, so values below 0 or above 100 are stored as given, and all ints
 * default to 0.
 */
using System;
using System.Text;

namespace client.player
{
	public class ImagePosition
	{
		/// <summary>
		/// This is null until set, and toString then prints nothing after imageId:.
		/// </summary>
		private String imageId;

        private int widthPercent;

        private int heightPercent;

        private int topPercent;

        private int leftPercent;

        private int zIndex;

        private bool clickable;

        public int getHeightPercent ( )
        {
            return this.heightPercent;
        }

        public void setHeightPercent(int height)
        {
            this.heightPercent = height;
        }

        public int getLeftPercent ( )
        {
            return this.leftPercent;
        }

        public void setLeftPercent(int left)
        {
            this.leftPercent = left;
        }

        public String getImageId ( )
        {
            return this.imageId;
        }

        public void setImageId(String regionId)
        {
            this.imageId = regionId;
        }

        public int getTopPercent ( )
        {
            return this.topPercent;
        }

        public void setTopPercent(int top)
        {
            this.topPercent = top;
        }

        public int getWidthPercent ( )
        {
            return this.widthPercent;
        }

        public void setWidthPercent(int width)
        {
            this.widthPercent = width;
        }

        public int getZIndex ( )
        {
            return this.zIndex;
        }

        public void setZIndex(int index)
        {
            this.zIndex = index;
        }
        
        public bool getClickable ( )
        {
            return this.clickable;
        }

        public void setClickable(bool clickable)
        {
            this.clickable = clickable;
        }

        /// <summary>
        /// Writes one label:value line per field, using the short labels width, height, top and
        /// left. For example, id a, 50, 25, 10, 5, zIndex 2 and clickable true give imageId:a,
        /// width:50, height:25, top:10, left:5, zIndex:2, clickable:True, each ending in a newline.
        /// </summary>
        public String toString ( )
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("imageId:");
            sb.Append(this.imageId);
            sb.Append("\n");
            sb.Append("width:");
            sb.Append(this.widthPercent);
            sb.Append("\n");
            sb.Append("height:");
            sb.Append(this.heightPercent);
            sb.Append("\n");
            sb.Append("top:");
            sb.Append(this.topPercent);
            sb.Append("\n");
            sb.Append("left:");
            sb.Append(this.leftPercent);
            sb.Append("\n");
            sb.Append("zIndex:");
            sb.Append(this.zIndex);
            sb.Append("\n");
            sb.Append("clickable:");
            sb.Append(this.clickable);
            sb.Append("\n");
            return sb.ToString();
        }
	}
}
