/*
 * Builds a list of PlayListItem objects from an ad playlist XML string. parseXmlString loads the
 * text into an XmlDocument and replays its elements depth-first as startElement and endElement
 * calls, the way a streaming parser would. parseXmlNode stores the text of each leaf node in value
 * so the enclosing element's end call can read it. startElement opens per-ad objects and sets
 * flags that record which section is open. endElement uses those flags and the element name to
 * route value into the current ad, and when an ad closes it picks the item type and appends the
 * ad. Every non-empty input that parses ends with an EndOfFullSetItem marker.
 */
using System;
using log4net;
using log4net.Config;
using client;
using client.player;
using System.Collections.Generic;

using System.Xml;

namespace client{
    public class XmlPlayListParser
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(XmlPlayListParser));
    	/// <summary>
    	/// Text of the most recent leaf node seen since the last endElement call. endElement reads
    	/// it and then clears it to null, so an element whose children were all elements sees null.
    	/// </summary>
    	private string value;
    	private VideoFileFormat fileFormat;
    	/// <summary>
    	/// Result list, recreated on each parseXmlString call.
    	/// </summary>
    	private List<PlayListItem> items;
    	/// <summary>
    	/// The ad being built between the start and end of an ad element. It is null after each ad
    	/// is added, so slot, creative_sequence and fixed_to_* elements write to it only when they
    	/// sit inside an ad.
    	/// </summary>
    	private PlayListItem item;
    	/// <summary>
    	/// Per-ad values gathered from urls and tracking. They become a VideoFileInfo or ImageInfo
    	/// only when the ad closes.
    	/// </summary>
    	private string videoFilePath;
        private string videoMimeType;
        private int	videoWidth;
        private int videoHeight;
        private string imageFilePath;
        private string imageMimeType;
        private int imageWidth;
        private int imageHeight;
        private string onlineVideoFilePath;
        private string onlineVideoMimeType;
        private int	onlineVideoWidth;
        private int onlineVideoHeight;
        private VideoFileInfo vidInfo;
        private List<ImageInfo> images;
        private ImageInfo image;
        private ImagePosition imagePosition;
        /// <summary>
        /// Section flags are set by startElement and cleared by endElement of the same element.
        /// endElement tests them to tell apart elements that share a name, such as clicktag,
        /// creative_downloaded and external_tag.
        /// </summary>
        private bool inUrls = false;
        private List<ThirdPartyTracker> thirdPartyTrackers;
        private bool inTracking = false;
        private bool inImageCustomization = false;
        private bool inTextAd = false;
        private bool inCompanionBanner = false;
        private bool inAdCategories = false;
        /// <summary>
        /// Set when an impressiontracker starts, from its first attribute, and read when the same
        /// element ends. A first attribute value other than the four percentages leaves the
        /// previous type in place.
        /// </summary>
        private BeaconType beacon;
        private Beacons beacons = null;
        private List<TextAdInfo> textAds = null;
        private TextAdInfo textAd = null;
        private List<InternalCompanionBannerInfo> companionBanners = null;
        private InternalCompanionBannerInfo companionBanner = null;
        private string companionClickTag = null;
        private string companionClickTarget = null;
        private string imageClickTag = null;
        private string imageClickTarget = null;
        private string clicktag = null;
        private string click_tracker = null;
        private List<PlaybackFeatures> disallowedFeatures;
        private string banner_external_tag = null;
        private string external_tag = null;
        private List<string> categories;
        /// <summary>
        /// Neither refresh_time nor publisher_ad_unit is reset between ads. An ad without these
        /// elements gets the value from an earlier ad, or from an earlier parseXmlString call on
        /// the same instance.
        /// </summary>
        private int refresh_time = 0;
        private string publisher_ad_unit = null;
        
        /// <summary>
        /// The format picks which of the wmv, flash and quicktime path elements is read. The same
        /// disallowed-features list is passed to every ad.
        /// </summary>
        public XmlPlayListParser(VideoFileFormat vidFileFormat, List<PlaybackFeatures> disallowedFeatures)
        {
        
        	this.fileFormat = vidFileFormat;
        	this.disallowedFeatures = disallowedFeatures;
        }
        
    	//get called at the start of every element
    	public void startElement(string localName, XmlAttributeCollection attr)
    	{
    	   	
            // Starting an ad resets the collections and per-ad values so nothing carries over from
            // the previous ad. Video mime type, size, online creative and external tag are reset
            // at the ad's end instead.
            if (localName.Equals("ad"))
            {
            	item = new PlayListItem();
            	item.setDisallowedFeatures(disallowedFeatures);
            	
            	vidInfo = new VideoFileInfo();
            	images = new List<ImageInfo>(); //in case the base ad does not have any image customizations
            	beacons = new Beacons();
            	thirdPartyTrackers = new List<ThirdPartyTracker>(); //in case the base ad does not have any tracking information
            	categories = new List<string>();
            	
            	textAds = null;
            			
            	companionBanners = null;
            	clicktag = null;
            	click_tracker = null;
            	
            	videoFilePath = null;
            	imageFilePath = null;
        	}
        	else if(localName.Equals("slot"))
        	{
        		if(attr != null)
				{        		
					// Attributes are matched by name. A non-numeric value makes Convert.ToInt32
					// throw FormatException.
					foreach(XmlAttribute a in attr)
					{
						if(a.Name == "adgroup")
						{
							item.setAdgroup(Convert.ToInt32(a.Value));
						} 
						if(a.Name == "playorder")
						{
							item.setPlayorder(Convert.ToInt32(a.Value));
						} 
					}		
				}
        		
        	}
        	else if(localName.Equals("creative_sequence"))
        	{
        		if(attr != null)
        		{
	        		// Only the first attribute is checked. XmlAttributeCollection.Item returns
	        		// null past the end, so a creative_sequence with no attributes is skipped.
	        		if(attr.Item(0) != null && attr.Item(0).Name == "index")
					{
						item.setSequence_number(Convert.ToInt32(attr.Item(0).Value));
					}
				}
        	}
            else if (localName.Equals("image_ad"))
            {
            	// Click tag and target are cleared for each image_ad so one image's click does not
            	// leak into the next.
            	imageClickTag = null;
            	imageClickTarget = null;
            	image = new ImageInfo();
            	imagePosition = new ImagePosition();	//specified inside accompanies image_ad			
            	// Every image_ad of the ad goes into the one list started with the ad.
            	if(images == null) {
            		images = new List<ImageInfo>();
            	}
            	inImageCustomization = true;
            }
            else if (localName.Equals("text_ad"))
            {
            	// The list is created on the first text_ad of an ad and stays null for ads without
            	// one. endElement relies on that null to decide whether the ad is a text item.
            	if(textAds == null) {
					textAds = new List<TextAdInfo>();
				}
            	inTextAd = true;
            	textAd = new TextAdInfo();
            	textAd.setClickInfo(new InternalClickInfo());
            }
            else if (localName.Equals("companionbanner"))
            {
            	if(companionBanners == null) {
            		companionBanners = new List<InternalCompanionBannerInfo>();
				}
            	inCompanionBanner = true;
            	companionBanner = new InternalCompanionBannerInfo();
            	companionBanner.setClickInfo(new InternalClickInfo());
            }
            else if(localName.Equals("urls"))
            {
            	inUrls = true;
            }
            else if(localName.Equals("tracking"))
            {
            	inTracking = true;
            }
            else if (!inCompanionBanner && localName.Equals("impressiontracker"))
            {
            	// Only the first attribute's value is compared, never its name. An attribute with
            	// value "50%" gives BEACON_50, and no attributes gives BEACON_0. When attr is null
            	// the beacon is left unchanged.
            	if(attr != null)
				{
    	        	if(attr.Item(0) == null) {
						beacon = BeaconType.BEACON_0;
	            	} else if(attr.Item(0) != null && attr.Item(0).Value.Equals("25%")) {
	            		beacon = BeaconType.BEACON_25;
	            	} else if(attr.Item(0) != null && attr.Item(0).Value.Equals("50%")) {
	            		beacon = BeaconType.BEACON_50;
	            	} else if(attr.Item(0) != null && attr.Item(0).Value.Equals("75%")) {
	            		beacon = BeaconType.BEACON_75;
	            	} else if(attr.Item(0) != null && attr.Item(0).Value.Equals("100%")) {
	            		beacon = BeaconType.BEACON_100;
	            	}
	            }
            }
            else if(localName.Equals("advertisement_categories"))
            {
            	inAdCategories = true;
            }
            else if(inCompanionBanner && localName.Equals("creative_downloaded"))
            {
            	// The first attribute of a companion's creative elements is taken as its mime
            	// type.
            	if(attr != null && attr.Item(0) != null && attr.Item(0).Value != null) {
            		companionBanner.setCreativeMimeType(attr.Item(0).Value);
            	}
            }
            else if(inCompanionBanner && localName.Equals("online_creative_downloaded"))
            {
            	if(attr != null && attr.Item(0) != null && attr.Item(0).Value != null) {
            		companionBanner.setOnlineCreativeMimeType(attr.Item(0).Value);
            	}
            }
            else if(inUrls && fileFormat == VideoFileFormat.WMV && localName.Equals("wmv_downloaded_path"))
            {
				// Attributes are read by position, not name: the first is the mime type, the
				// second the width and the third the height. A non-numeric width or height throws
				// FormatException. The path itself arrives as text and is stored at endElement.
				if(attr != null)
				{
					if(attr.Item(0) != null && attr.Item(0).Value != null) {
						videoMimeType = attr.Item(0).Value;
					}
					if(attr.Item(1) != null && attr.Item(1).Value != null) {
						videoWidth = Convert.ToInt32(attr.Item(1).Value);
					}
					if(attr.Item(2) != null && attr.Item(2).Value != null) {
						videoHeight = Convert.ToInt32(attr.Item(2).Value);
					}
				}
        	}
        	else if(inUrls && fileFormat == VideoFileFormat.FLV && localName.Equals("flash_downloaded_path"))
        	{
				if(attr != null)
				{
					if(attr.Item(0) != null && attr.Item(0).Value != null) {
						videoMimeType = attr.Item(0).Value;
					}
					if(attr.Item(1) != null && attr.Item(1).Value != null) {
						videoWidth = Convert.ToInt32(attr.Item(1).Value);
					}
					if(attr.Item(2) != null && attr.Item(2).Value != null) {
						videoHeight = Convert.ToInt32(attr.Item(2).Value);
					}
				}
    		}
        	else if(inUrls && fileFormat == VideoFileFormat.MOV && localName.Equals("quicktime_downloaded_path"))
        	{
				if(attr != null)
				{
					if(attr.Item(0) != null && attr.Item(0).Value != null) {
						videoMimeType = attr.Item(0).Value;
					}
					if(attr.Item(1) != null && attr.Item(1).Value != null) {
						videoWidth = Convert.ToInt32(attr.Item(1).Value);
					}
					if(attr.Item(2) != null && attr.Item(2).Value != null) {
						videoHeight = Convert.ToInt32(attr.Item(2).Value);
					}
				}
	        		
        	}
        	else if(inUrls && localName.Equals("flash_swf_downloaded_path"))
        	{
				if(attr != null)
				{
					if(attr.Item(0) != null && attr.Item(0).Value != null) {
						videoMimeType = attr.Item(0).Value;
					}
					if(attr.Item(1) != null && attr.Item(1).Value != null) {
						videoWidth = Convert.ToInt32(attr.Item(1).Value);
					}
					if(attr.Item(2) != null && attr.Item(2).Value != null) {
						videoHeight = Convert.ToInt32(attr.Item(2).Value);
					}
				}	
        	}
        	else if(inUrls && localName.Equals("logo_downloaded_path"))
        	{
				// The logo fills the image fields, which are used only when the ad has no video
				// path, external tag or online creative.
				if(attr != null)
				{
					if(attr.Item(0) != null && attr.Item(0).Value != null) {
						imageMimeType = attr.Item(0).Value;
					}
					if(attr.Item(1) != null && attr.Item(1).Value != null) {
						imageWidth = Convert.ToInt32(attr.Item(1).Value);
					}
					if(attr.Item(2) != null && attr.Item(2).Value != null) {
						imageHeight = Convert.ToInt32(attr.Item(2).Value);
					}
				}	
        	}
			else if(inUrls && !inCompanionBanner && localName.Equals("online_creative_downloaded"))
			{
				// This branch is reached only outside a companion banner, because the companion
				// branch above takes the same name first.
				if(attr != null)
				{
					if(attr.Item(0) != null && attr.Item(0).Value != null) {
						onlineVideoMimeType = attr.Item(0).Value;
					}
					if(attr.Item(1) != null && attr.Item(1).Value != null) {
						onlineVideoWidth = Convert.ToInt32(attr.Item(1).Value);
					}
					if(attr.Item(2) != null && attr.Item(2).Value != null) {
						onlineVideoHeight = Convert.ToInt32(attr.Item(2).Value);
					}
				}
			}	
        }

		//get called at the end of every element
        public void endElement(string localName)
        {
            // The item type is chosen by precedence. Any video path, external tag or online
            // creative makes it a video item; otherwise a logo path makes it an image item;
            // otherwise any text_ad makes it a text item; otherwise the type is not set here. For
            // example, an ad with both a logo and an external_tag becomes a video item and the
            // logo path is not used.
            if (localName.Equals("ad")) {
				//Make PlayListItem of type VIDEO
				if(videoFilePath != null || external_tag != null || onlineVideoFilePath != null) {
					item.setItemType(PlayListItem.PlayListItemType.VideoPlayListItem);
					//Make VideoFileInfo
					vidInfo = new VideoFileInfo();
					vidInfo.setVideoFilePath(videoFilePath);
					if(videoMimeType != null)
						vidInfo.setVideoMimeType(videoMimeType);
					if(videoWidth != 0)
						vidInfo.setVideoWidth(videoWidth);
					if(videoHeight != 0)
						vidInfo.setVideoHeight(videoHeight);
					if (clicktag != null) {
						InternalClickInfo inf = new InternalClickInfo();
						inf.setClick_url(clicktag);
						// A click_tag of exactly "_none" marks the click as notification only.
						if(click_tracker != null && click_tracker.Equals("_none")) {
							inf.setNotification_only(true);
						} else {
							inf.setNotification_only(false);
						}
						vidInfo.setVideoClickInfo(inf);
					}
					if(onlineVideoFilePath != null) {
						vidInfo.setOnlineCreative(onlineVideoFilePath);
					}
					if(onlineVideoMimeType != null)
						vidInfo.setOnlineCreativeMimeType(onlineVideoMimeType);
					if(onlineVideoWidth != 0)
						vidInfo.setOnlineCreativeWidth(onlineVideoWidth);
					if(onlineVideoHeight != 0)
						vidInfo.setOnlineCreativeHeight(onlineVideoHeight);
					vidInfo.setExternal_tag(external_tag);
					vidInfo.setRegion(publisher_ad_unit);
					item.setVideoFileInfo( vidInfo );
				} else if (imageFilePath != null) {//Make the type IMAGE
					item.setItemType(PlayListItem.PlayListItemType.ImagePlayListItem);
					//Make ImageInfo
					ImageInfo info = new ImageInfo();
					info.setImageFilePath(imageFilePath);
					if (clicktag != null) {
						InternalClickInfo inf = new InternalClickInfo();
						inf.setClick_url(clicktag);
						if(click_tracker != null && click_tracker.Equals("_none")) {
							inf.setNotification_only(true);
						} else {
							inf.setNotification_only(false);
						}
						info.setImageClickInfo(inf);
					}
					item.setImageFileInfo( info );
				} else if (textAds != null) {
					item.setItemType(PlayListItem.PlayListItemType.TextPlayListItem);
				}
				// These are attached to every ad, whatever its type. images and thirdPartyTrackers
				// were created when the ad started, while textAds and companionBanners may still
				// be null.
				item.setImageCustomizations( images );
				item.setThirdPartyTrackers( thirdPartyTrackers );
				item.setBeacons( beacons );
				item.setTextAdInfo( textAds );
				item.setCompanionBanners( companionBanners );
				item.setRefresh_time( refresh_time );
				item.setCategory( categories );
				items.Add( item );
				item = null;
				
        		// The video and online values are cleared here rather than at the next ad's start.
        		// The file paths, click tag and collections are cleared at ad start instead.
        		videoMimeType = null;
        		videoHeight = 0;
        		videoWidth = 0;
	        	onlineVideoFilePath = null;
	        	onlineVideoMimeType = null;
	        	onlineVideoHeight = 0;
	        	onlineVideoWidth = 0;
				external_tag = null;
			} else if(localName.Equals("slot")) {
				// Slot text other than PREROLL, MIDROLL and POSTROLL leaves the slot unset. The
				// match is exact and case-sensitive.
				if(value == "PREROLL") {
					item.setSlot( AdBlockType.PREROLL_BLOCK );
				} else if(value == "MIDROLL") {
					item.setSlot( AdBlockType.MIDROLL_BLOCK );
				} else if(value == "POSTROLL") {
					item.setSlot( AdBlockType.POSTROLL_BLOCK );
				}
			//-----------------------Creative Sequence Parsing-----------------------------
			} else if(localName.Equals("creative_sequence")) {
				item.setSequence_name( value );
			} else if (localName.Equals("fixed_to_slot")) {
				// value is null when no text leaf was seen since the last end call, and the flag
				// then defaults to true. Otherwise Convert.ToBoolean accepts "true" or "false" in
				// any letter case and throws FormatException on other text.
				if(value != null) {
					item.setFixed_to_slot( Convert.ToBoolean(value) );
				} else {
					item.setFixed_to_slot( true );
				}
			} else if (localName.Equals("fixed_to_adgroup")) {
				if(value != null) {
					item.setFixed_to_adgroup( Convert.ToBoolean(value) );
				} else {
					item.setFixed_to_adgroup( true );
				}
			} else if (localName.Equals("fixed_to_playorder")) {
				if(value != null) {
					item.setFixed_to_playorder( Convert.ToBoolean(value) );
				} else {
					item.setFixed_to_playorder( true );
				}
			} else if (localName.Equals("refresh_time")) {
				// Null text gives 0, and non-numeric text throws FormatException.
				refresh_time = Convert.ToInt32(value);
			} else if (localName.Equals("publisher_ad_unit")) {
				publisher_ad_unit = value;
			} else if (localName.Equals("urls")) {
				inUrls = false;
			} else if (inUrls && fileFormat == VideoFileFormat.WMV && localName.Equals("wmv_downloaded_path")) {
				// The closing path element supplies the file path; its attributes were already
				// read at startElement.
				videoFilePath = value;
			} else if (inUrls && fileFormat == VideoFileFormat.FLV && localName.Equals("flash_downloaded_path")) {
				videoFilePath = value;
			} else if(inUrls && fileFormat == VideoFileFormat.MOV && localName.Equals("quicktime_downloaded_path")) {
				videoFilePath = value;
			} else if (inUrls && localName.Equals("logo_downloaded_path")) {
				imageFilePath = value;
			} else if (inUrls && localName.Equals("flash_swf_downloaded_path") ) {
				videoFilePath = value;
			} else if (localName.Equals("tracking")) {
				inTracking = false;
			} else if (inTracking && localName.Equals("impressiontracker")) {
				// The beacon type was set when this element started; the URL text is added under
				// that type.
				beacons.addBeacon(beacon, value);
			} else if (inTracking && localName.Equals("clicktag")) {
				// Empty clicktag text leaves the earlier value in place. The tracking branches are
				// tested before the image, text and companion ones, so a clicktag inside tracking
				// always counts as the ad's own.
				if(value.Length > 0) {
					clicktag = value;
				}
			} else if (inTracking && localName.Equals("click_tag")) {
				if(value.Length > 0) {
					click_tracker = value;
				}
			} else if (inImageCustomization && localName.Equals("ad_name")) {
				imagePosition.setImageId(value);
			} else if (inImageCustomization && localName.Equals("clicktag")) {
				imageClickTag = value;
			} else if (inImageCustomization && localName.Equals("click_target")) {
				imageClickTarget = value;
			} else if (inImageCustomization && localName.Equals("start_time")) {
				String startInSec = value;
				// Only the literal text "null" is skipped here, whereas duration also skips empty
				// text.
				if(!startInSec.Equals("null")) {
					image.setImageOnSec(Convert.ToInt32(startInSec));
				}
			} else if (inImageCustomization && localName.Equals("duration")) {
				String durationInSec = value;
				if(durationInSec.Length > 0 && !durationInSec.Equals("null")) {
					image.setImageDurationSec(Convert.ToInt32(durationInSec));
				}
			} else if (inImageCustomization && localName.Equals("x_dimension")) {
				imagePosition.setLeftPercent(Convert.ToInt32(value));
			} else if (inImageCustomization && localName.Equals("y_dimension")) {
				imagePosition.setTopPercent(Convert.ToInt32(value));
			} else if (inImageCustomization && localName.Equals("z_index")) {
				imagePosition.setZIndex(Convert.ToInt32(value));
			} else if (inImageCustomization && localName.Equals("height")) {
				imagePosition.setHeightPercent( Convert.ToInt32(value) );
			} else if (inImageCustomization && localName.Equals("width")) {
				imagePosition.setWidthPercent(Convert.ToInt32(value));
			} else if (inImageCustomization && localName.Equals("creative_downloaded")) {
				image.setImageFilePath(value);
			} else if (inImageCustomization && localName.Equals("image_ad")) {//End of image_ad tag
				// Closing image_ad joins the position and the click info. A non-empty click tag
				// gives click info that uses the image's path, and a target of "_none" makes it
				// notification only. The position is clickable exactly when the image has click
				// info, and the image then joins the ad's images list.
				image.setPosition(imagePosition);
				if(imageClickTag != null && imageClickTag.Length > 0) {
					//Create ClickInfo
					InternalClickInfo inf = new InternalClickInfo();
					inf.setClick_url(imageClickTag);
					inf.setImage_file_path(image.getImageFilePath());
					if(imageClickTarget != null && imageClickTarget.Equals("_none")) {
						inf.setNotification_only(true);
					} else {
						inf.setNotification_only(false);
					}
					image.setImageClickInfo(inf);
				}
				if(image.getImageClickInfo() != null) {
					imagePosition.setClickable(true);
				} else {
					imagePosition.setClickable(false);
				}
				images.Add( image );
				inImageCustomization = false;
				imageClickTag = null;
				imageClickTarget = null;
			} else if (inTextAd && localName.Equals("title")) {
				textAd.setTitle( value );
			} else if (inTextAd && localName.Equals("description")) {
				textAd.setDescription( value );
				textAd.getClickInfo().setDescription( value );
			} else if (inTextAd && localName.Equals("destination")) {
				textAd.setDestination( value );
				textAd.getClickInfo().setDisplay_url( value );
			} else if (inTextAd && localName.Equals("click_url")) {
				textAd.getClickInfo().setClick_url( value );
			} else if (inTextAd && localName.Equals("text_ad") ) {//End of text_ad tag
				// Every text ad's click is a real click, never notification only.
				textAd.getClickInfo().setNotification_only(false);
				textAds.Add( textAd );
				inTextAd = false;
			} else if (inCompanionBanner && localName.Equals("region")) {
				// Region text is mapped to a banner type. A null result makes the banner be
				// dropped when it closes.
				companionBanner.setBannerType(CompanionBannerType.findTypeForRegion(value));
			} else if (inCompanionBanner && localName.Equals("creative_downloaded")) {
				companionBanner.setCreative(value);
			} else if (inCompanionBanner && localName.Equals("online_creative_downloaded")) {
				companionBanner.setOnlineCreative(value);
			} else if (inCompanionBanner && localName.Equals("clicktag")) {
				companionClickTag = value;
			} else if (inCompanionBanner && localName.Equals("click_target")) {
				companionClickTarget = value;
			} else if (inCompanionBanner && localName.Equals("impressiontracker")) {//Tracking URL for the Ad
				if(value.Length > 0) {
					companionBanner.setImpressiontracker(value);
				}
				
			} else if (inCompanionBanner && localName.Equals("external_tag")) {
				banner_external_tag = value;
			} else if (inCompanionBanner && localName.Equals("companionbanner")) {//End of companionbanner tag
				// Banners whose region gave no type are discarded. Click info, click target and
				// the banner's external tag are stored only when a non-empty click tag exists.
				// Here a target that starts with "_none" counts as notification only, whereas
				// elsewhere the target must equal "_none".
				if(companionBanner.getBannerType() != null) {
					if(companionClickTag != null && companionClickTag.Length > 0) {
						//create click info
						InternalClickInfo inf = new InternalClickInfo();
						inf.setClick_url(companionClickTag);
						inf.setImage_file_path(companionBanner.getCreative());
						if(companionClickTarget != null && companionClickTarget.StartsWith("_none")) {
							inf.setNotification_only(true);
						} else {
							inf.setNotification_only(false);
						}
						companionBanner.setClickInfo(inf);
						companionBanner.setClickTarget(companionClickTarget);
						companionBanner.setExternal_tag(banner_external_tag);
					}
					companionBanners.Add( companionBanner );
				}
				inCompanionBanner = false;
				companionBanner = null;
            	companionClickTag = null;
            	companionClickTarget = null;
            	banner_external_tag = null;
			} else if (inUrls && localName.Equals("external_tag")) {
				// This branch is reached only outside companion banners, whose branches above take
				// external_tag and online_creative_downloaded first.
				external_tag = value;
			} else if (inUrls && localName.Equals("online_creative_downloaded")) {
				onlineVideoFilePath = value;
			} else if (inAdCategories && localName.Equals("category")) {
				categories.Add( value );
			} else if (inAdCategories && localName.Equals("advertisement_categories")) {
				inAdCategories = false;
			}
            // Clearing value after every end call keeps a child's text from being read by its
            // parent's end call.
            value = null;
        }
        
        public List<PlayListItem> parseXmlString(string xml) {
            items = new List<PlayListItem>();
        	// Null or empty input returns an empty list without the end marker. Malformed XML
        	// makes LoadXml throw XmlException.
        	if(xml == null || xml.Length == 0)
			{
				return items;
			}
        
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // Only the first ads element is used. Its direct children are opened without
            // attributes, so attributes on them are never read. With no ads element, as in an
            // error reply, the empty adsNodes is walked and only the end marker is returned.
            XmlNodeList adsNodes = doc.GetElementsByTagName("ads");
            XmlNode adsNode = adsNodes.Item(0);
            XmlNodeList nodes = adsNode != null ? adsNode.ChildNodes : adsNodes;
            for (int x = 0; x < nodes.Count; x++) {
            	// Each direct child of ads gets a start call, then its children are walked
            	// recursively, then it gets an end call. An ad element therefore produces the same
            	// call sequence a streaming parser would.
            	startElement(nodes.Item(x).Name, null);
                XmlNodeList childNodes = nodes.Item(x).ChildNodes;
                for (int g = 0; g < childNodes.Count; g++) {
                	parseXmlNode(childNodes.Item(g));
                }
                endElement(nodes.Item(x).Name);
            }
			// The marker is appended after all ads, also when there are none.
			PlayListItem endItem = new PlayListItem();
			endItem.setItemType(PlayListItem.PlayListItemType.EndOfFullSetItem);
			items.Add(endItem);
	        return items;
        }
        
        private void parseXmlNode(XmlNode node) {
            // Any node with children is treated as an element. A node without children, such as a
            // text node or an empty element like <x/>, only sets value, so empty elements never
            // reach startElement or endElement and their attributes are not read. For
            // <title>Hi</title>, start receives title, the text child sets value to Hi, and end
            // stores Hi.
            if (node.ChildNodes.Count > 0) {
                startElement(node.Name, node.Attributes);
                foreach(XmlNode child in node.ChildNodes) {
                    parseXmlNode(child);
                }
                endElement(node.Name);
            } else {
            	//will do it in one of the parent elements
            	value = node.InnerText;
            }
        }
    }
}
