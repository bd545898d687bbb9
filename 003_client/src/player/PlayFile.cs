/*
 * Drives one play-list item through a player component. play or playBranding resets the per-item
 * state, pushes the video, images, companion banners and text ads to the player, and records click
 * regions and timed events, after which the player calls back into this object. Timed work is kept
 * in two parallel structures: a list of TimelineEvent sent to the player, and a Hashtable from the
 * same integer id to an Event saying what to do when that id fires.
 * videoFilePlaybackLengthMilliseconds must come after play, since it appends quartile beacons to
 * the structures play created and then hands the full list to the player. timelineEventOccured,
 * clickEventOccured, playbackStopped and playbackFinished react to the player and forward beacons,
 * tracker calls, clicks and end-of-playback notices to the owning PlayListImpl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using log4net;

namespace client.player
{
	public class PlayFile : PlayerContainer
	{
		/// <summary>
		/// Kinds of timed action handled by the switch in timelineEventOccured; the parameterless
		/// Event constructor leaves eventType at the enum default, IMAGE_ON, the first member.
		/// </summary>
		private enum EventType
		{
			IMAGE_ON,
			IMAGE_OFF,
			BEACON_25,
			BEACON_50,
			BEACON_75,
			THIRD_PARTY_TRACKER
		}

		/// <summary>
		/// Base timed action; beacon events use it bare because the event type alone tells which
		/// beacon list to send, while image and tracker events need the subclasses below to carry a
		/// payload.
		/// </summary>
		private class Event
		{
			protected EventType eventType;

			public Event(EventType a_eventType)
			{
				eventType = a_eventType;
			}

			public Event()
			{
			}

			public EventType getEventType()
			{
				return eventType;
			}
		}

		/// <summary>
		/// Carries the tracker string captured from a ThirdPartyTracker when play queued it, so the
		/// handler can pass it on without looking at the item again.
		/// </summary>
		private class TrackerEvent : Event
		{
			private string tracker;

			public TrackerEvent(EventType a_eventType, string a_tracker) : base(a_eventType)
			{
				tracker = a_tracker;
			}

			public string getTracker()
			{
				return tracker;
			}
		}

		/// <summary>
		/// Carries the ImageInfo so the IMAGE_ON handler can show it and register its click region,
		/// and IMAGE_OFF can clear its position and drop that region.
		/// </summary>
		private class ImageEvent : Event
		{
			private ImageInfo imageInfo;

			public ImageEvent(EventType a_eventType, ImageInfo a_imageInfo) : base(a_eventType)
			{
				imageInfo = a_imageInfo;
			}

			public ImageInfo getImageInfo()
			{
				return imageInfo;
			}
		}

		private InternalLogger logger;
		private volatile PlayListImpl container;
		private volatile PlayListItem listItem;

        /// <summary>
        /// Maps a timeline event id (a boxed int) to the Event to run; rebuilt by each play or
        /// playBranding call and extended by videoFilePlaybackLengthMilliseconds.
        /// </summary>
        private volatile Hashtable eventMap;
        /// <summary>
        /// Maps a region id string to the InternalClickInfo reported when the player says that
        /// region was clicked; Hashtable.Add throws on a duplicate key, while image entries use the
        /// indexer and overwrite.
        /// </summary>
        private volatile Hashtable regionIdToClickInfoMap;
		private volatile PlayerComponent playerComponent;
		private volatile bool playerInFullScreenMode;

		/// <summary>
		/// Next free timeline id; it restarts at 0 for each item and is shared by image, tracker
		/// and beacon events, so every key in eventMap is distinct.
		/// </summary>
		private volatile int timelineEventId;
        private volatile List<TimelineEvent> timelineEvents;

		public PlayFile(PlayListImpl a_container, InternalLogger a_logger)
		{
			container = a_container;
			logger = a_logger;
		}

		/// <summary>
		/// Always reports success: if asking the player for its screen mode throws, the error is
		/// logged and the full-screen flag keeps its previous value.
		/// </summary>
		public bool initialize(PlayerComponent a_playerComponent)
		{
			playerComponent = a_playerComponent;
			try
			{
				playerInFullScreenMode = playerComponent.isInFullScreenMode();
			}
			catch (Exception e)
			{
				logger.Error("Exception calling isInFullScreenMode() of player component", e);
			}

			return true;
		}

		/// <summary>
		/// Sets up a branding item rather than an ad. Video items are refused with false, image
		/// items register their click info under the id bimage, and text items are sent to the
		/// player bottom-justified. In every accepted case brandingReady is then called, and an
		/// error status or exception from it turns into false.
		/// </summary>
		public bool playBranding(PlayListItem item)
		{
			listItem = item;
			timelineEventId = 0;
            timelineEvents = new List<TimelineEvent>();

			eventMap = new Hashtable();

            regionIdToClickInfoMap = new Hashtable();

			// Stays not-implemented when no text ads are sent, so for image items only the
			// brandingReady status decides the result.
			Status stat = Status.PLAYER_NOT_IMPLEMENTED;

            if (listItem.getItemType() == PlayListItem.PlayListItemType.VideoPlayListItem)
            {
                // will not play video branding
                return false;
            }

            if (listItem.getItemType() == PlayListItem.PlayListItemType.ImagePlayListItem)
            {
					BrandingImageInfo brandingImageInfo =
						new BrandingImageInfo();
                    brandingImageInfo.setImageFilePath(listItem.getImageFileInfo().getImageFilePath());

					brandingImageInfo.setHjustify(HorizontalJustification.Center);
					brandingImageInfo.setVjustify(VerticalJustification.Bottom);
				    brandingImageInfo.setAdId("bimage");
					
					regionIdToClickInfoMap.Add(brandingImageInfo.getAdId(), listItem.getImageFileInfo().getImageClickInfo());
            }

            if (listItem.getItemType() == PlayListItem.PlayListItemType.TextPlayListItem)
            {
					// assign a text ads id byte and increment for each
					// TextAd within this PlayItem
					int idByte = 0;

					TextInfo txtBrandingInfo = new TextInfo();
					List<TextLine> txtBrandingLines =
						new List<TextLine>();

					txtBrandingInfo
						.setVjustify(VerticalJustification.Bottom);

					// Each ad becomes three centred lines (title, description, destination)
					// sharing one id, so a click on any of them resolves to the same click info;
					// two ads give ids textad0 and textad1 and six lines.
					foreach (TextAdInfo textBrandInfo in listItem.getTextAdInfo())
					{
						String txtId = "textad" + idByte;

						regionIdToClickInfoMap.Add(txtId, textBrandInfo.getClickInfo());

						TextLine titleLine = new TextLine();
						titleLine.setAdId(txtId);
						titleLine.setHjustify(HorizontalJustification.Center);
						titleLine.setLine(textBrandInfo.getTitle());

						txtBrandingLines.Add(titleLine);

						TextLine descriptionLine = new TextLine();
						descriptionLine.setAdId(txtId);
						descriptionLine
							.setHjustify(HorizontalJustification.Center);
						descriptionLine.setLine(textBrandInfo.getDescription());

						txtBrandingLines.Add(descriptionLine);

						TextLine destinationLine = new TextLine();
						destinationLine.setAdId(txtId);
						destinationLine
							.setHjustify(HorizontalJustification.Center);
						destinationLine.setLine(textBrandInfo.getDestination());

						txtBrandingLines.Add(destinationLine);

						idByte++;
					}

					txtBrandingInfo.setTextLines(txtBrandingLines);
					try
					{
						stat = playerComponent
							.showTextAds(txtBrandingInfo);
						// Only an explicit error status fails here; any other status,
						// not-implemented included, lets branding go on to brandingReady.
						if (stat == Status.PLAYER_STATUS_ERROR)
						{
							return false;
						}
					}
					catch (Exception e)
					{
						logger.Error("Exception thrown by showTextAds()", e);
						return false;
					}
            }
				
			try
			{
				stat = playerComponent.brandingReady();
				if (stat == Status.PLAYER_STATUS_ERROR)
				{
					return false;
				}
			}
			catch (Exception e)
			{
				logger.Error("Exception thrown during brandingReady() call to player.",
					e);
				return false;
			}	
		
			return true;
		}


		/// <summary>
		/// Starts playback of an ad item and returns false at the first player step that fails or
		/// throws. The steps run in a fixed order: queue image events, hand over the video, queue
		/// tracker events, show immediate images, show banners, show text ads, apply disallowed
		/// features, start playback, then send the start beacons.
		/// </summary>
		public bool play(PlayListItem item)
		{
			listItem = item;
			timelineEventId = 0;
			VideoFileInfo vidInfo = item.getVideoFileInfo();
            timelineEvents = new List<TimelineEvent>();

			eventMap = new Hashtable();

            List<ImageInfo> images = new List<ImageInfo>();

            regionIdToClickInfoMap = new Hashtable();
			
			ImageInfo imageInfo = item.getImageFileInfo();

			if (imageInfo != null)
			{
                int imageOnInSeconds = imageInfo.getImageOnSec();

                // Need to check to determine if image should be played
                // @ second zero
                if (imageOnInSeconds == 0)
                {
                    // An image due at second zero is shown right after the video is set rather
                    // than through the timeline, so it gets no IMAGE_ON event.
                    images.Add(imageInfo);
                }
                else
                {
                    // Add on image to timeline events
                    timelineEvents.Add(new TimelineEvent(timelineEventId,
                                                       imageOnInSeconds * 1000));

                    // The id just given to the TimelineEvent is the key here, which is how
                    // timelineEventOccured finds this image again when the player fires that id.
                    eventMap.Add(timelineEventId, new ImageEvent(EventType.IMAGE_ON,
                        imageInfo));

                    timelineEventId++;
                }

                // Need to determine if preroll image is being used
                int imageOffInSeconds = imageInfo.getImageDurationSec() +
                    imageInfo.getImageOnSec();

                // The off time is start plus duration: an image on at 5 s for 10 s gets its off
                // event at 15000 ms. The event is skipped only when that sum is exactly -1.
                if (imageOffInSeconds != -1)
                {
                    timelineEvents.Add(
                      new TimelineEvent(timelineEventId, imageOffInSeconds * 1000));

                    eventMap.Add(timelineEventId, new ImageEvent(
                        EventType.IMAGE_OFF, imageInfo));

                    timelineEventId++;
                }
			}

			Status stat = Status.PLAYER_STATUS_ERROR;
			
			// Stays null unless the video carries click info; in that case the player receives the
			// region id video, and clicks on it are looked up under that key.
			string videoFileRegionId = null;

			if (item.getVideoFileInfo() != null && 
				item.getVideoFileInfo().getVideoClickInfo() != null)
			{
				regionIdToClickInfoMap.Add("video", item.getVideoFileInfo().getVideoClickInfo());

                videoFileRegionId = "video";
            }
			

			try
			{
			    string creativePath = null;
			    string creativeMIMEType = null;
			    string externalTag = null;
                string displayRegion = null;
			    int mediaWidth = 0;
			    int mediaHeight = 0;
			    // Source choice: when online and an external tag exists, the tag itself is the
			    // creative path, with MIME text/html and width and height left at 0. Otherwise,
			    // when online with an online creative, that path and its own MIME and size are
			    // used. Failing both, the local video file and its MIME and size are used.
			    if (ClientImpl.online_status_flag && (item.getVideoFileInfo().getExternal_tag() != null))
			    {
			        // assign external tag
				        externalTag = item.getVideoFileInfo().getExternal_tag();
				        displayRegion = item.getVideoFileInfo().getRegion();
                        creativeMIMEType = "text/html";
				        creativePath = externalTag;
				} 
			    else if (ClientImpl.online_status_flag && (item.getVideoFileInfo().getOnlineCreative() != null))
			    {
			        // assign online creative element
			        creativePath = item.getVideoFileInfo().getOnlineCreative();
			        displayRegion = item.getVideoFileInfo().getRegion();
			        creativeMIMEType = item.getVideoFileInfo().getOnlineCreativeMimeType();
			        mediaWidth = item.getVideoFileInfo().getOnlineCreativeWidth();
			        mediaHeight = item.getVideoFileInfo().getOnlineCreativeHeight();

			    }
			    else
			    {
			        // assign default
			        creativePath = item.getVideoFileInfo().getVideoFilePath();
			        displayRegion = item.getVideoFileInfo().getRegion();
			        creativeMIMEType = item.getVideoFileInfo().getVideoMimeType();
			        mediaWidth = item.getVideoFileInfo().getVideoWidth();
                    mediaHeight = item.getVideoFileInfo().getvideoHeight();
			    }

                logger.Debug("Video width: " + mediaWidth + " Video height: " + mediaHeight + " Video MimeType: " +
                             creativeMIMEType + "Publisher ad unit: " +
                             displayRegion);
		        logger.Debug("Creative sequence number: "+ item.getSequence_number());
		        if (item.getCategory() != null)
		        {
                    foreach (string cat in item.getCategory())
                    {
                        logger.Debug("Ad Category: " + cat + " ");
                    }
		        }
				stat = playerComponent.setVideoFile(creativePath, creativeMIMEType, mediaWidth, 
				displayRegion, mediaHeight, videoFileRegionId, item.getVideoFileInfo().getDrmInfo());
				
				// Any status other than OK fails here, unlike the text-ad calls, which fail only
				// on an explicit error.
				if (stat != Status.PLAYER_STATUS_OK)
				{
					logger.Error("Player error setting video file: " + stat);
					return false;
				}
			}
			catch (Exception e)
			{
				logger.Error("exception thrown by player component", e);
				return false;
			}
			
			// Each tracker becomes a timeline event at its own millisecond offset and takes the
			// next ids after the image events. With image on and off events at ids 0 and 1, the
			// first tracker gets id 2.
			List<ThirdPartyTracker> thirdPartyTrackers =
				listItem.getThirdPartyTrackers();
			if (thirdPartyTrackers != null)
			{
				foreach (ThirdPartyTracker tt in thirdPartyTrackers)
				{
                    timelineEvents.Add(
                      new TimelineEvent(timelineEventId, tt.getTimeOffsetMs()));

					eventMap.Add(timelineEventId, new TrackerEvent(EventType.THIRD_PARTY_TRACKER, tt.getTracker()));

					timelineEventId++;
				}
			}

			// Shows the images due at once. Not-implemented stops the loop but play carries on, OK
			// moves to the next image, and any other status ends play with false.
			foreach (ImageInfo im in images)
			{
                if (im.getPosition().getClickable() && im.getPosition().getImageId() != null)
                {
                    // Indexer assignment replaces an existing entry for the same image id instead
                    // of throwing as Add would.
                    regionIdToClickInfoMap[im.getPosition().getImageId()] = im.getImageClickInfo();
                }
				
				try
				{
					stat = playerComponent.showImage(im.getImageFilePath(), im.getPosition());
					if (stat == Status.PLAYER_NOT_IMPLEMENTED)
					{
						logger.Info("show image not supported by player");
						break;
					}
					else if (stat == Status.PLAYER_STATUS_OK)
					{
						continue;
					}
					else
					{
						logger.Error("Error showing image: " + stat);
						return false;
					}
				}
				catch (Exception e)
				{
					logger.Error("exception thrown by player component", e);
					return false;
				}
			}

			// Each banner's region id is its banner type's parameter value. Click info is
			// registered only when present, and an impression is sent to the container only after
			// the player accepts the banner with OK.
			if (listItem.getCompanionBanners() != null)
			{
				int idByte = 0;
			    foreach (InternalCompanionBannerInfo banner in
			            listItem.getCompanionBanners())
			    {
			        CompanionBannerInfo bannerInfo = new CompanionBannerInfo();
			        bannerInfo.setBannerId(banner.getBannerType().getParamval());
			        bannerInfo.setBannerRegion(banner.getBannerType().getRegion());
			        bannerInfo.setClickable(banner.getClickInfo() != null);

					if (banner.getClickTarget() != null)
					{
						bannerInfo.setClickTarget(banner.getClickTarget());
					}
					
					if (bannerInfo.getClickable()) {
                      regionIdToClickInfoMap.Add(bannerInfo.getBannerId(), banner.getClickInfo());     
			        }
			            
			        // need to determine the type of ad being show ( basic, online creative or external tag)

                    try
			        {
				        // Get content in same way that file content is retrieved
				        String bannerContentPath = null;
				        String bannerMIMEType = null;
				        // Mirrors the video's source order: external tag as text/html when online,
				        // then the online creative when online, then the stored creative.
				        if (ClientImpl.online_status_flag && (banner.getExternal_tag() != null))
				        {
							bannerContentPath = banner.getExternal_tag();
							bannerMIMEType = "text/html";
						} 
				        else if (ClientImpl.online_status_flag && (banner.getOnlineCreative() != null))
				        {
				            bannerContentPath = banner.getOnlineCreative();
                            bannerMIMEType = banner.getOnlineCreativeMimeType();
				        }
				        else
				        {
                            bannerContentPath = banner.getCreative();
                            bannerMIMEType = banner.getCreativeMimeType();
				        }

				        logger.Debug("Banner MimeType: " + bannerMIMEType + " Click Target: " + bannerInfo.getClickTarget());
						stat = playerComponent.showCompanionBanner(bannerContentPath,
							bannerMIMEType, bannerInfo);

						// is there an impression tracker
						if (stat == Status.PLAYER_STATUS_OK && banner.getImpressiontracker() != null) 
						{
							container.sendImpression(banner.getImpressiontracker());
						}
				    }
					catch (Exception e)
					{
						logger.Error("Exception thrown by showBanner()", e);
						return false;
					}

					idByte++;
				}
			}

			// Text ads here are centre-justified, where playBranding puts them at the bottom. Ids
			// restart at textad0 for each item, and only an explicit error status from the player
			// fails play.
			if (item.getTextAdInfo() != null)
			{
                TextInfo txtInfo = new TextInfo();
			    List<TextLine> txtLines = new List<TextLine>();

				int idByte = 0;

				txtInfo.setVjustify(VerticalJustification.Center);

				foreach (TextAdInfo textInfo in item.getTextAdInfo())
				{
					string txtId = "textad" + idByte;
					TextLine titleLine = new TextLine();
					titleLine.setAdId(txtId);
					titleLine.setHjustify(HorizontalJustification.Center);
					titleLine.setLine(textInfo.getTitle());

					txtLines.Add(titleLine);

				    TextLine descriptionLine = new TextLine();
					descriptionLine.setAdId(txtId);
					descriptionLine.setHjustify(HorizontalJustification.Center);
					descriptionLine.setLine(textInfo.getDescription());

					txtLines.Add(descriptionLine);

					TextLine destinationLine = new TextLine();
					destinationLine.setAdId(txtId);
					destinationLine.setHjustify(HorizontalJustification.Center);
					destinationLine.setLine(textInfo.getDestination());

					txtLines.Add(destinationLine);

					// Registered as each ad's lines are built. The map was created fresh at the
					// top of play, so textad ids from an earlier item are already gone.
					regionIdToClickInfoMap.Add(txtId, textInfo.getClickInfo());

					idByte++;
				}

				txtInfo.setTextLines(txtLines);
				try
				{
					stat = playerComponent.showTextAds(txtInfo);
					if (stat == Status.PLAYER_STATUS_ERROR)
					{
						return false;
					}
				}
				catch (Exception e)
				{
					logger.Error("Exception thrown by showTextAds()", e);
					return false;
				}
			}
			
			// Not-implemented is logged and tolerated; any other non-OK status, or an exception,
			// fails play.
			if (item.getDisallowedFeatures() != null)
			{
				try 
				{
					stat = playerComponent.setDisallowedFeatures(item.getDisallowedFeatures().ToArray());
					if (stat == Status.PLAYER_NOT_IMPLEMENTED)
					{
						logger.Info("set disallowed features not supported by player");
					}
					else if (stat != Status.PLAYER_STATUS_OK)
					{
						logger.Error("Error setting disallowed features: " + stat);
						return false;
					}
				} catch (Exception e)
				{
					logger.Error("exception thrown by player component", e);
					return false;
				}
			}

			try
			{
                // Playback is started only after every overlay, click region and queued event
                // above has been prepared.
                stat = playerComponent.playVideoFile();
				if (stat != Status.PLAYER_STATUS_OK)
				{
					logger.Error("Error initiating video file playback: " + stat);
					return false;
				}
			}
			catch (Exception e)
			{
				logger.Error("exception thrown by player component" + e);
				return false;
			}

            // Start beacons go out only once playback has begun with OK, since every failure above
            // returns before reaching here.
            List<String> beacons = listItem.getBeacons().getBeacons(BeaconType.BEACON_0);
			foreach (String bs in beacons)
			{
				container.beacon(bs, BeaconType.BEACON_0);
			}

			return true;
		}

		/// <summary>
		/// Called with the playback length in milliseconds. It adds 25, 50 and 75 percent beacon
		/// events and sends the whole list, so it relies on play having created timelineEvents and
		/// eventMap first.
		/// </summary>
		public void videoFilePlaybackLengthMilliseconds(int playbackLengthMS)
		{
            // Integer division truncates. For 60000 ms the offsets are 15000, 30000 and 45000; for
            // 10 ms they are 2, 5 and 6, because 10 / 4 is 2 before the multiplication by 3.
            int offsetMs = playbackLengthMS / 4;

            // The beacons join the image and third-party tracker entries that play() queued, and
            // timelineEventId keeps counting, so the beacon ids do not clash with them.
            timelineEvents.Add(new TimelineEvent(timelineEventId, offsetMs));

			eventMap.Add(timelineEventId, new Event(EventType.BEACON_25));

			timelineEventId++;

			offsetMs = playbackLengthMS / 2;
			timelineEvents.Add(new TimelineEvent(timelineEventId, offsetMs));

			eventMap.Add(timelineEventId, new Event(EventType.BEACON_50));

			timelineEventId++;

			offsetMs = playbackLengthMS / 4 * 3;
			timelineEvents.Add(new TimelineEvent(timelineEventId, offsetMs));

			eventMap.Add(timelineEventId, new Event(EventType.BEACON_75));

			timelineEventId++;

			Status stat = Status.PLAYER_STATUS_ERROR;
			
			try
			{
			    stat = playerComponent.setTimelineEvents(timelineEvents.ToArray());

				// Not-implemented is logged as info and other non-OK statuses as errors; the
				// caller is told of neither, since the method returns nothing.
				if (stat == Status.PLAYER_NOT_IMPLEMENTED)
				{
					logger.Info("set timeline events not supported by player");
				}
				else if (stat != Status.PLAYER_STATUS_OK)
				{
					logger.Error("Error setting timeline events: " + stat);
					return;
				}
			}
			catch (Exception e)
			{
				logger.Error("exception thrown by player component", e);
			}
		}

		/// <summary>
		/// Finds the fired id by comparing the string form of each key with the event id, walking
		/// the whole table so the last match wins; an unknown id does nothing.
		/// </summary>
		public void timelineEventOccured(TimelineEvent t_event)
		{
            Event ev = null;
            
			foreach (DictionaryEntry de in eventMap)
			{
				if (de.Key.ToString() == t_event.getEventId().ToString())
				{
					ev = (Event)de.Value;
				}
			}

			if (ev != null)
			{
				switch (ev.getEventType()) 
				{
					case EventType.IMAGE_ON: 
            			ImageInfo ii = ((ImageEvent) ev).getImageInfo();
				        // Only a clickable image with an id takes a click region; a later image of the
				        // same id takes the region over.
				        if (ii.getPosition().getClickable() && ii.getPosition().getImageId() != null)
				        {
				            regionIdToClickInfoMap[ii.getPosition().getImageId()] = ii.getImageClickInfo();
				        }
				        
				        try
						{
							playerComponent.showImage(ii.getImageFilePath(), ii.getPosition());
						}
						catch (Exception e)
						{
							logger.Error("exception thrown by player component", e);
						}
						break;
					// If clearing throws, the break skips the removal below and the image's click
					// region stays in the map.
					case EventType.IMAGE_OFF: 
		                ImageInfo iio = ((ImageEvent) ev).getImageInfo();
						try
						{
							playerComponent.clearImage(iio.getPosition());
						}
						catch (Exception e)
						{
							logger.Error("exception thrown by player component", e);
							break;
						}
					
	                    if (iio.getPosition().getImageId() != null && regionIdToClickInfoMap.Count > 0) 
					    {
					        regionIdToClickInfoMap.Remove(iio.getPosition().getImageId());
					    }
						break;
					// Quartile events carry no payload; the beacon strings are read from the
					// current listItem at the moment the event fires.
					case EventType.BEACON_25: 
						foreach (string s in
								listItem.getBeacons().getBeacons(
										BeaconType.BEACON_25)) {
							container.beacon(s, BeaconType.BEACON_25);
						}
						break;
					case EventType.BEACON_50: 
						foreach (string s in
							listItem.getBeacons().getBeacons(
								BeaconType.BEACON_50))
						{
							container.beacon(s, BeaconType.BEACON_50);
						}
						break;
					case EventType.BEACON_75:
						foreach (string s in
							listItem.getBeacons().getBeacons(
								BeaconType.BEACON_75))
						{
							container.beacon(s, BeaconType.BEACON_75);
						}
						break;
					// Passes to the container the tracker string stored when play queued this
					// event.
					case EventType.THIRD_PARTY_TRACKER: 
						TrackerEvent te = (TrackerEvent) ev;
						container.thirdPartyTracker(te.getTracker());
						break;
					default: 
						logger.Error("Event type " + ev.getEventType()
							+ " not handled");
						break;
				}
			}
		}
		
		/// <summary>
		/// Resolves a player click by scanning every region entry for a key whose string equals
		/// clickId. A miss is only logged at debug level; a hit is forwarded to the container.
		/// </summary>
		public void clickEventOccured(string clickId) 
		{
			InternalClickInfo clickInfo = null;

            foreach (DictionaryEntry de in regionIdToClickInfoMap)
			{
				if (clickId == de.Key.ToString())
				{
					clickInfo = (InternalClickInfo)de.Value;
				}
			}

			if (clickInfo == null) {
				logger.Debug("Click ID " + clickId
						+ " not found in click event map");
			} else {
				container.clickInfo(clickInfo);
			}
		}

		/**
		 * Notifies the play list container that playback has stopped.
		 *
		 * @param stopTimeOffsetMS sum of the offset time in milliseconds from
		 *                         the start of the current playback and the
		 *                         start of the previous playback that was stopped
		 */
		public void playbackStopped(int stopTimeOffsetMS)
		{
			// Each clear runs in its own try, so a failure in one still lets the others run and
			// the container is still told that playback stopped. Unlike playbackFinished, no
			// beacons are sent.
			try
			{
				playerComponent.clearAllImages();
			} 
			catch (Exception e)
			{
				logger.Error("exception thrown by player component" + e);
			}

		    try
		    {
		        playerComponent.clearAllCompanionBanners();
		    }
		    catch (Exception e)
		    {
				logger.Error("exception thrown by player compoent clearing companion banners", e);
			}

		    try
		    {
		        playerComponent.clearTextAds();
		    }
		    catch (Exception e)
		    {
		        logger.Error("exception thrown by player compoent clearing text ads", e);
		    }

			container.playbackStopped(stopTimeOffsetMS);
		}

		/**
		 * Notifies the play list container that playback has finished.
		 */
		public void playbackFinished()
		{
			// Same clean-up as playbackStopped; then the 100 percent beacons go out before the
			// container hears that playback finished.
			try
			{
				playerComponent.clearAllImages();
			}
			catch (Exception e)
			{
				logger.Error("exception thrown by player component" + e);
			}

		    try
		    {
		        playerComponent.clearAllCompanionBanners();
		    }
		    catch (Exception e)
		    {
		        logger.Error("exception thrown by player compoent clearing companion banners", e);
		    }

		    try 
		    {
		        playerComponent.clearTextAds();
		    }
		    catch (Exception e)
		    {
		        logger.Error("exception thrown by player compoent clearing text ads", e);
		    }

		    foreach (string bs in
		            listItem.getBeacons().getBeacons(
		                    BeaconType.BEACON_100))
		    {
		        container.beacon(bs, BeaconType.BEACON_100);
		    }

		    container.playbackFinished();
		}

		/**
		 * Gets the list of supported video format types.
		 *
		 * @return an array of supported <code>VideoFileFormat</code>
		 */
		public VideoFileFormat[] getSupportedVideoFormats()
		{
			// Returns null, not an empty array, when the player throws, so callers must check for
			// null.
			try
			{
				return playerComponent.getSupportedVideoFormats();
			}
			catch (Exception e)
			{
				logger.Error("exception thrown by player component" + e);
				return null;
			}
		}

		public void switchScreenMode(bool isFullScreenMode)
		{
			// Records the mode reported by the player, overwriting the value read in initialize.
			playerInFullScreenMode = isFullScreenMode;
		}
	}
}
