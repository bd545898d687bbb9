/*
 * Describes one image: its file path, the click data tied to it, an on-second value, a duration in
 * seconds and a position. The setters store values as given with no checks, and toString builds a
 * multi-line text from the path, click info, on-second and duration.
 */
using System;

namespace client.player
{

    public class ImageInfo
    {

        private String imageFilePath;
        private InternalClickInfo imageClickInfo;
        /// <summary>
        /// Both second values default to 0 and are never compared with each other, so a zero or
        /// negative duration is kept as given.
        /// </summary>
        private int imageOnSec;
        private int imageDurationSec;
        private ImagePosition position;

        public string getImageFilePath()
        {
            return imageFilePath;
        }

        public void setImageFilePath(string imageFilePath)
        {
            this.imageFilePath = imageFilePath;
        }

        public InternalClickInfo getImageClickInfo()
        {
            return imageClickInfo;
        }

        public void setImageClickInfo(InternalClickInfo imageClickInfo)
        {
            this.imageClickInfo = imageClickInfo;
        }

        public int getImageDurationSec()
        {
            return imageDurationSec;
        }

        public void setImageDurationSec(int imageDurationSec)
        {
            this.imageDurationSec = imageDurationSec;
        }

        public int getImageOnSec()
        {
            return imageOnSec;
        }

        public void setImageOnSec(int imageOnSec)
        {
            this.imageOnSec = imageOnSec;
        }

        public ImagePosition getPosition()
        {
            return position;
        }

        public void setPosition(ImagePosition position)
        {
            this.position = position;
        }

        public string toString()
        {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            buffer.Append("image file path:\n");
            buffer.Append(imageFilePath);
            buffer.Append("\n");
            // Append(object) writes the click info's ToString text, or nothing when it is null;
            // the position field is left out of this text.
            buffer.Append(this.imageClickInfo);
            buffer.Append("\n");
            buffer.Append("image on sec:");
            buffer.Append(this.imageOnSec);
            buffer.Append("\n");
            buffer.Append("image duration sec:");
            buffer.Append(this.imageDurationSec);
            buffer.Append("\n");
            return buffer.ToString();
        }
    }
}
