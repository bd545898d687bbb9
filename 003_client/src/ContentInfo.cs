/*
 * Holds a content id and a publication channel as plain values; the one-argument constructor sets
 * only the id, leaving the channel null.
 */
using System;

namespace client
{
    public class ContentInfo
    {
        private String contentId;
        private String pubchannel;

        public ContentInfo() { }

        public ContentInfo(string contentId)
        {
            this.contentId = contentId;
        }

        public String getContentId()
        {
            return contentId;
        }

        public void setContentId(String contentId)
        {
            this.contentId = contentId;
        }

        public String getPubchannel()
        {
            return pubchannel;
        }

        public void setPubchannel(String pubchannel)
        {
            this.pubchannel = pubchannel;
        }

        /// <summary>
        /// Returns just the id, null if unset; as a lowercase method it does not override
        /// Object.ToString.
        /// </summary>
        public String toString()
        {
            return contentId;
        }
    }
}
