/*
 * Reads an ad playlist XML document and pulls creative URL strings out of it in two ways.
 * parsePlayListAds walks each ad under the first ads element and gathers URLs from its urls child,
 * keeping companion banner creatives, logo, flash and online creative entries as they are, and
 * other entries only when their text contains the configured video format.
 * parsePlayListAdComponents groups the creative URLs under each ad's customizations/image_ads
 * branch into one list per ad. Each method loads the document itself, and the only state they
 * share is the format set by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using client.player;
	
namespace client
{
	public class ExtractCreativesSrcUrls
    {
        /// <summary>
        /// Its ToString() text is the substring searched for in the fallback branch of
        /// parsePlayListAds.
        /// </summary>
        private VideoFileFormat fileFormat;
        private InternalLogger logger;

        public ExtractCreativesSrcUrls(VideoFileFormat vformat, AudioFileFormat aformat, ImageFileFormat iformat, InternalLogger a_logger)
        {
            this.logger = a_logger;
            this.fileFormat = vformat;
        }

        public List<String> parsePlayListAds(String playList)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the playlist are not
            // fetched while loading.
            doc.XmlResolver = null;
            // Load treats the string as a file path or URI, not as XML text, and throws on
            // unreadable or malformed input.
            doc.Load(playList);
            
            XmlNodeList ads = doc.GetElementsByTagName("ads");
            // Only the first ads element is used; if none exists, Item(0) returns null and reading
            // ChildNodes on the next line throws.
            XmlNode allAds = ads.Item(0);
            XmlNodeList adList = allAds.ChildNodes;

            List<String> urlList = new List<String>();

            for (int adCount = 0; adCount < adList.Count; adCount++)
            {
                XmlNode adNode = adList.Item(adCount);
                XmlNodeList adChildren = adNode.ChildNodes;

                for (int adChildCount = 0; adChildCount < adChildren.Count; adChildCount++)
                {
                    XmlNode child = adChildren.Item(adChildCount);
                    // Only the urls child of each ad is searched; URLs are added in document order
                    // and duplicates are kept.
                    if (child.Name == "urls")
                    {
                        XmlNodeList urlsChildNodes = child.ChildNodes;
                        for (int j = 0; j < urlsChildNodes.Count; j++)
                        {
                            if (urlsChildNodes.Item(j).Name == "companionbanner")
                            {
                                XmlNodeList companionBannerList = urlsChildNodes.Item(j).ChildNodes;
                                for (int companionBannerCount = 0; companionBannerCount < companionBannerList.Count; companionBannerCount++)
                                {
                                    // Inside a companion banner, only creative and online_creative
                                    // children count, and their text is taken without the format
                                    // filter.
                                    if (companionBannerList[companionBannerCount].Name == "creative" || companionBannerList[companionBannerCount].Name == "online_creative")
                                    {
                                        String nodeVal = companionBannerList[companionBannerCount].InnerText;
                                        if (nodeVal != "")
                                        {
                                            urlList.Add(nodeVal);
                                        }
                                    }
                                }
                            }
                            else if (urlsChildNodes.Item(j).Name == "logo_url" || urlsChildNodes.Item(j).Name == "flash_swf_url" || urlsChildNodes.Item(j).Name == "online_creative")
                            {
                                String nodeVal = urlsChildNodes.Item(j).InnerText;
                                if (nodeVal != "")
                                {
                                    urlList.Add(nodeVal);
                                }
                            }
                            else
                            {
                                String nodeVal = urlsChildNodes.Item(j).InnerText;
                                if (nodeVal != "")
                                {
                                    if (nodeVal.IndexOf(this.fileFormat.ToString(), StringComparison.CurrentCultureIgnoreCase) > 0)
                                    {
                                        urlList.Add(nodeVal);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return urlList;
        }

        public List<String>[] parsePlayListAdComponents(String playList)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(playList);
            
            XmlNodeList ads = doc.GetElementsByTagName("ads");
            XmlNode allAds = ads.Item(0);
            XmlNodeList adList = allAds.ChildNodes;
            // There is one slot per child of the first ads element, so result index i lines up
            // with the i-th ad node.
            List<String>[] componentAdList = new List<String>[adList.Count];

            for (int adCount = 0; adCount < adList.Count; adCount++)
            {
                // Every slot gets a list even when its ad has no creatives, so callers see an
                // empty list rather than null; for example, three ads where only the second has
                // two image creatives give [[], [u1, u2], []].
                componentAdList[adCount] = new List<String>();
                XmlNode adNode = adList.Item(adCount);
                XmlNodeList adChildren = adNode.ChildNodes;

                for (int adChildCount = 0; adChildCount < adChildren.Count; adChildCount++)
                {
                    XmlNode child = adChildren.Item(adChildCount);
                    if (child.Name == "customizations")
                    {
                        XmlNodeList customizationsChildNodes = child.ChildNodes;
                        for (int j = 0; j < customizationsChildNodes.Count; j++)
                        {
                            if (customizationsChildNodes.Item(j).Name == "image_ads")
                            {
                                XmlNodeList imageAdsChildNodes = customizationsChildNodes.Item(j).ChildNodes;
                                for (int imageAdsChildCount = 0; imageAdsChildCount < imageAdsChildNodes.Count; imageAdsChildCount++)
                                {
                                    XmlNode imageAdsNode = imageAdsChildNodes.Item(imageAdsChildCount);
                                    XmlNodeList grandChildNodes = imageAdsNode.ChildNodes;
                                    // The path read is ad/customizations/image_ads/any
                                    // child/creative, and only non-empty creative text is added.
                                    for (int k = 0; k < grandChildNodes.Count; k++)
                                    {
                                        if (grandChildNodes.Item(k).Name == "creative")
                                        {
                                            String creativeUrl = grandChildNodes.Item(k).InnerText;
                                            if (creativeUrl != "")
                                            {
                                                componentAdList[adCount].Add(creativeUrl);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return componentAdList;
        }
	}
}
