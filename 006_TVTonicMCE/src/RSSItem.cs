/*
 * Extends the generated _RSSItem wrapper with what the Media Center UI binds to: titles and
 * descriptions cleaned for display; play, active and highlight state, found by comparing RSSItemId
 * with items held by TVTonicManager.Current; and delete flows that move playback off the item and
 * notify its channel. Change notices go through FirePropertyUpdated, which queues them onto the
 * application thread when they are raised from another thread. Several members parse the item's
 * Descriptor XML through GetDescriptorValue. The owning channel is fetched from the manager's
 * wrapper lookup on each read. Each instance takes a sequence number from a static counter when it
 * is constructed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using Microsoft.MediaCenter.UI;
using JaltaVex;

namespace TVTonicMCE
{
    /// <summary>
    /// Members marked new hide the base members rather than override them. The behavior below
    /// applies only when the caller's reference is typed RSSItem; through an _RSSItem reference the
    /// plain base members run.
    /// </summary>
    public class RSSItem : _RSSItem
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public RSSItem() : base(0) { AssignUniqueId(); }

        /// <summary>
        /// Constructor that uses the Object Id
        /// </summary>
        /// <param name="nObjectId"></param>
        public RSSItem(int nObjectId) : base(nObjectId) { AssignUniqueId(); }

        #endregion

        #region Public Overrides & Extensions

        #region SoftDelete<OVERRIDE>
        public new void SoftDelete()
        {
            try
            {
                // If this item is the one playing, playback moves to the next item before the
                // delete. Any exception in these steps is logged and swallowed, and one thrown by
                // PlayNextItem skips both the delete and the channel notice.
                if (TVTonicManager.Current.ActiveItem != null && TVTonicManager.Current.ActiveItem.RSSItemId == this.RSSItemId)
                    TVTonicManager.Current.VJ.PlayNextItem();
                base.SoftDelete();
                Channel.ItemUpdateNotify();
            }
            catch (Exception ex)
            {
                TVTonicManager.Current.Log.Error(string.Format("RSSItem.SoftDelete {0}",ex.Message));
            }
        }
        #endregion SoftDelete<OVERRIDE>

        #region FirePropertyUpdated<EXTENSION>
        /// <summary>
        /// Off the application thread, the notice is queued with Application.DeferredInvoke and the
        /// method returns at once, so listeners see it later. The captured sPropName is used when
        /// the queued delegate runs. On the application thread, FirePropertyChanged is called
        /// directly.
        /// </summary>
        public void FirePropertyUpdated(string sPropName)
        {
            DeferredHandler handler = null;
            if (!Application.IsApplicationThread)
            {
                if (handler == null)
                    handler = new DeferredHandler(delegate(Object a) { FirePropertyChanged(sPropName); });
                Application.DeferredInvoke(handler);
                return;
            }

            FirePropertyChanged(sPropName);
        }
        #endregion FirePropertyUpdated<EXTENSION>

        #region  MarkdForDelete<OVERRIDE>
        public new bool MarkedForDelete
        {
            get { return base.MarkedForDelete; }
            set
            {
                // Assigning the current value does nothing. A real change is written to the base,
                // then the item's own notice and the channel's ItemsMarkedForDeleteCount notice
                // are raised.
                if (value != base.MarkedForDelete)
                {
                    base.MarkedForDelete = value;
                    FirePropertyUpdated("MarkedForDelete");
                    this.Channel.FirePropertyUpdated("ItemsMarkedForDeleteCount");
                }
            }
        }
        #endregion MarkedForDelete

        #region Deleted OVERRIDE

        /// <summary>
        /// Uses StatusCheck(statusDeleted) instead of the raw property; a failure is logged and reads as
        /// false.
        /// </summary>
        new public bool Deleted
        {
            get
            {
                bool retVal = false;
                try { retVal = base.StatusCheck(ObjectStatus.statusDeleted); }
                catch (Exception ex)
                {
                    TVTonicManager.Current.Log.Error(string.Format("RSSItem.get_Deleted {0}",ex.Message));
                }
                return retVal;
            }
        }

        #endregion Deleted OVERRIDE

        #region GetCategory HELPER

        /// <summary>
        /// Looks up a category by name in the underlying COM item's Categories collection. It
        /// returns null when there is no underlying object or when the lookup or cast throws;
        /// failures are logged at Info level.
        /// </summary>
        private JaltaVex.CRSSCategory GetCategory(string sName)
        {
            try
            {
                JaltaVex.CRSSItem pCRSSItem = base.Object;
                if (pCRSSItem == null) return null;
                return (JaltaVex.CRSSCategory)((JaltaVex.IRSSCategoryCollection)pCRSSItem.Categories)[sName];
            }
            catch (Exception ex)
            {
                TVTonicManager.Current.Log.Info(string.Format("ERROR: RSSItem.GetCategory({0}) : {1}\n", sName, ex.Message));
            }
            return null;
        }

        #endregion GetCategory HELPER

        #region Title OVERRIDE

        /// <summary>
        /// Newlines become spaces before trimming, so "  Episode\nTwelve " reads as "Episode
        /// Twelve". The setter stores the value unchanged.
        /// </summary>
        new public string Title
        {
            get
            {
                string retVal = base.Title;
                retVal = retVal.Replace('\n', ' ');
                retVal = retVal.Trim();
                return retVal;
            }
            set { base.Title = value; }
        }

        #endregion Title OVERIDE

        #region CheckLocal OVERRIDE

        /// <summary>
        /// Only a local item whose file exists and whose extension, upper-cased, isn't .CNT is
        /// checked. A file under 50,000 bytes is deleted and false is returned: 49,999 bytes is
        /// removed, 50,000 is kept. Every other path, exceptions included, returns true.
        /// </summary>
        public bool CheckItem()
        {
            try
            {
                if (IsLocal)
                {
                    string strPath = ExpandedLocalPathName;
                    if (File.Exists(strPath))
                        if (Path.GetExtension(strPath).ToUpper() != ".CNT")
                        {
                            FileInfo fi = new FileInfo(strPath);
                            long lngLength = fi.Length;
                            if (lngLength < 50 * 1000)
                            {
                                TVTonicManager.Current.Log.Info(string.Format("Item {0} is {1} in length (Files Less thatn 50K are considered corrupt)\n", this.Title, lngLength));
                                File.Delete(strPath);
                                // IsLocal is announced again so that listeners can re-read it now
                                // that the file is gone.
                                FirePropertyUpdated("IsLocal");
                                return false;
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                TVTonicManager.Current.Log.Info(string.Format("RSSItem.CheckItem {0} {1}\n", this.Title, ex.Message));
            }
            return true;
        }

        #endregion CheckLocal OVERIDE

        #region Play<EXTENSION>
        new public void Play()
        {
            // The IsPlaying notice is raised only after PlayItem returns.
            TVTonicManager.Current.VJ.PlayItem(RSSItemId);
            FirePropertyUpdated("IsPlaying");
        }
        #endregion Play<EXTENSION>

        #region IsPlaying<EXTENSION>
        public bool IsPlaying
        {
            get
            {
                try
                {
                    // RSSItemId reads 0 when there is no underlying object, so such a wrapper
                    // never counts as playing. The match is by id, so a different wrapper for the
                    // same item also reports true.
                    if (RSSItemId == 0)
                        return false;
                    if (TVTonicManager.Current.ActiveItem == null)
                        return false;

                    if (TVTonicManager.Current.ActiveItem.RSSItemId == this.RSSItemId)    // True if this item is the one being played
                        return true;
                    else
                        return false;
                }
                catch (Exception ex)
                {
                    TVTonicManager.Current.Log.Info(string.Format("ERROR RSSItem.IsPlaying : {0}\n", ex.Message));
                }
                return false;
            }
        }
        #endregion IsPlaying<EXTENSION>

        #region Description<EXTENSION>
        new public string Description
        {
            get
            {
                string retVal = base.Description;
                // The lazy pattern removes each tag on its own, so "<b>Hi</b> there" gives "Hi
                // there". A "<" with no later ">" stays in the text.
                try
                {
                    // Tags are stripped lazily across newlines, then common entities are decoded;
                    // "&amp;" is decoded last, so "&amp;lt;" becomes "&lt;", not "<".
                    retVal = Regex.Replace(retVal , @"<(.|\n)+?>", "", RegexOptions.IgnoreCase);
                    retVal = retVal.Replace("&apos;", "'");
                    retVal = retVal.Replace("&quot;", "\"");
                    retVal = retVal.Replace("&gt;", ">");
                    retVal = retVal.Replace("&lt;", "<");
                    retVal = retVal.Replace("&amp;", "&");
                    return retVal.Trim();
                }
                catch (Exception)
                {
                }
                // Reached only when a step throws; the text is then returned as far as it got,
                // untrimmed.
                return retVal;
            }
        }
        #endregion Description<EXTENSION>

        #region BufferingTime<EXTENSION>
        private double m_bufferingTime;
        public double BufferingTime
        {
            get { return m_bufferingTime; }
            set
            {
                // Uses exact double comparison; only a different value is stored and raises the
                // BufferingTime notice.
                if (m_bufferingTime != value)
                {
                    m_bufferingTime = value;
                    FirePropertyUpdated("BufferingTime");
                }
            }
        }
        #endregion BufferingTime<EXTENSION>

        #region Channel<EXTENSION>
        public RSSChannel Channel {
            get {
                int nChannelId = 0;
                // When the COM item has no channel, id 0 is passed to GetWrapper.
                JaltaVex.CRSSChannel pCRSSChannel = (JaltaVex.CRSSChannel)GetProperty("Channel", null);
                if (pCRSSChannel != null) nChannelId = pCRSSChannel.RSSChannelId;
                return (RSSChannel)TVTonicManager.Current.GetWrapper(nChannelId, typeof(RSSChannel));
            }
        }
        #endregion Channel<EXTENSION>

        #region GetDescriptorValue<EXTENSION>
        /// <summary>
        /// Parses Descriptor on each call and returns the InnerText of the first node matching
        /// sXPath, or "" when nothing matches. XmlResolver is null, so no external resources are
        /// resolved while loading. There is no catch here, so malformed Descriptor text throws
        /// XmlException to the caller.
        /// </summary>
        public string GetDescriptorValue(string sXPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(this.Descriptor);
            XmlNode oNode = doc.SelectSingleNode(sXPath);
            if (oNode != null)
                return oNode.InnerText;
            else
                return "";
        }
        #endregion GetDescriptorValue<EXTENSION>

        #region SubTitle<EXTENSION
        public string SubTitle {
            get {
                string result = "";
                // Only the one service UUID below yields a subtitle, taken from the Descriptor's
                // artist element. Every other service gets an empty string. Newlines are then
                // flattened and the text trimmed, as in Title.
                switch (Channel.ServiceUUID) {
                    case "bb124c0e-2e85-430f-8f2a-a2f2ca8aa0b4":
                        {
                            result = GetDescriptorValue("ELEMENT/CUSTOM/artist");
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                result = result.Replace('\n', ' ');
                result = result.Trim();
                return result;
            }
        }
        #endregion SubTitle<EXTENSION>

        #region LongTitle<EXTENSION>
        public string LongTitle {
            get {
                string result = "";
                switch (Channel.ServiceUUID) {
                    case "bb124c0e-2e85-430f-8f2a-a2f2ca8aa0b4":
                        {
                            // For that service the artist is appended after " - ". Title "Song"
                            // with artist "Band" gives "Song - Band"; with no artist node, "Song -
                            // " trims to "Song -". Other services get Title alone.
                            result = this.Title+" - "+GetDescriptorValue("ELEMENT/CUSTOM/artist");
                            break;
                        }
                    default:
                        {
                            result = this.Title;
                            break;
                        }
                }
                result = result.Replace('\n', ' ');
                result = result.Trim();
                return result;
            }
        }

        #endregion LongTitle<EXTENSION>

        #region HasEnclosures<EXTENSION>
        new public bool HasEnclosures
        {
            get
            {
                // Checks for a missing object or id 0 before reading Enclosures, which builds a
                // new collection on each read.
                if (Object == null || ObjectId == 0)
                    return false;
                if (Enclosures.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        #endregion HasEnclosures<EXTENSION>

        #region DropText<EXTENSION>

        public string DropText
        {
            get
            {
                // Formatted with the current culture's short date. When PubDate can't be read it
                // falls back to DateTime.MinValue, and that date is shown.
                return string.Format("Posted {0}",PubDate.ToShortDateString());
            }
        }

        #endregion DropText<EXTENSION>

        #region IsQuickTime<EXTENSION>
        public bool IsQuickTime
        {
            get
            {
                try
                {
                    // The plug-in registered as "RSSMgr" classifies this item's Type, and the
                    // result is compared upper-cased so case doesn't matter. A missing plug-in
                    // gives false; an exception is logged with the title and also gives false.
                    CRSSMgr pCRSSMgr = (CRSSMgr)Shrek.GetClientPlugIn("RSSMgr");
                    if (pCRSSMgr != null)
                    {
                        string sVideoClass = pCRSSMgr.ClassifyVideoEx(this.Type);
                        return (sVideoClass.ToUpper() == "QUICKTIME");
                    }
                }
                catch (System.Exception e1)
                {
                    TVTonicManager.Current.Log.Error(string.Format("RSSItem.IsQuickTime Title '{0}' {1}",this.Title,e1.Message));
                }
                return false;
            }
        }
        #endregion IsQuickTime<EXTENSION>

        #region Image<EXTENSION>
        public Microsoft.MediaCenter.UI.Image Image()
        {
            Microsoft.MediaCenter.UI.Image image = null;
            try
            {
                if (IsLocal)
                {
                    string strPath = ExpandedLocalPathName;
                    strPath = strPath.Substring(0, strPath.LastIndexOf(@"\") + 1);
                    string strImageName = GetDescriptorValue("ELEMENT/CUSTOM/image");
                    image = new Microsoft.MediaCenter.UI.Image("file://" + strPath + strImageName);
                }
            }
            catch (System.Exception)
            {
                image = null;
            }
            return image;
        }
        #endregion
        #region DeleteWithConfirmation<EXTENSION>

        public bool DeleteWithConfirmation()
        {
            // Shows a modal Yes/No dialog through the Media Center host. Only Yes hands the item
            // to the manager's DeleteItem and returns true; any other result returns false.
            Microsoft.MediaCenter.DialogResult eResult = 
                        Microsoft.MediaCenter.Hosting.AddInHost.Current.MediaCenterEnvironment.Dialog(
                        "Are you sure you want to delete this item?", "TVTonic", Microsoft.MediaCenter.DialogButtons.No|Microsoft.MediaCenter.DialogButtons.Yes, 0, true);
            if (eResult != Microsoft.MediaCenter.DialogResult.Yes)
                return false;
            else
            {
                TVTonicManager.Current.DeleteItem(this);
                return true;
            }
        }
        #endregion DeleteWithConfirmation<EXTENSION>

        #region IsActive<EXTENSION>
        public bool IsActive
        {
            get
            {
                // Unlike IsPlaying, there is no id-0 check and no catch, so an exception from the
                // manager reaches the caller.
                if (TVTonicManager.Current.ActiveItem == null)
                    return false;
                else
                    return TVTonicManager.Current.ActiveItem.RSSItemId == RSSItemId;
            }
        }
        #endregion IsActive<EXTENSION>

        #region IsHighlighted<EXTENSION>
        public bool IsHighlighted
        {
            get
            {
                // Matches the highlighted item by RSSItemId, not by reference.
                if (TVTonicManager.Current.HighlightedItem == null)
                    return false;
                else
                    return TVTonicManager.Current.HighlightedItem.RSSItemId == RSSItemId;
            }
        }
        #endregion IsHighlighted<EXTENSION>

        #endregion

        #region Private Members

        #region AssignUniqueId<Private>
        private void AssignUniqueId()
        {
            // Post-increment, so the first instance gets 0, the next 1, and so on. The counter is
            // static and shared by every RSSItem.
            m_nUniqueId = s_nUniqueIdPool++;
        }
        #endregion AssignUniqueId<Private>
        #endregion Private Members

        #region s_nUniqueIdPool
        static int s_nUniqueIdPool;
        static RSSItem() {
            
        }
        #endregion s_nUniqueIdPool

        #region m_nUniqueId
        int m_nUniqueId;
        #endregion m_nUniqueId

        #region MyUniqueId<Public>
        /// <summary>
        /// myId
        /// </summary>
        public int MyUniqueId
        {
            // Fixed at construction and unrelated to RSSItemId, so two wrappers for the same feed
            // item carry different values.
            get {return m_nUniqueId;}
        }
        #endregion MyUniqueId<Public>
    }
}
