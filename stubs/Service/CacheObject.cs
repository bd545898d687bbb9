// Stands in for the background service's cache object: the content at one URL, in a cache group.
// Content whose URL names a file on this machine is local, that file being its local file; other
// content is remote and plays from its URL. Nothing is downloaded here.
using System;
using System.IO;
using JaltaVex;
using WXCacheMgr;

namespace WXRSS
{
    public class CacheObject : ServiceObject, CCacheObject, JaltaVex.ICacheObject
    {
        internal CacheObject(Service oService) : base(oService)
        {
            URL = "";
            PollingRate = "";
            DownloadTaskName = "";
            LocalPathName = "";
            Type = "";
            Info = "";
            TypeEx = "";
            Protocol = "";
        }

        public CCacheMgr CacheMgr
        {
            get { return Service.CacheMgr; }
        }

        public CCacheGroup Group { get; set; }
        public WXCacheMgr.RefreshType RefreshType { get; set; }

        public int CacheObjectId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public string URL { get; set; }
        public string PollingRate { get; set; }
        public string DownloadTaskName { get; set; }
        public DateTime LastRefresh { get; set; }
        public string LocalPathName { get; set; }

        /// <summary>
        /// LocalPathName within the group's folder; a local file's own path as it is.
        /// </summary>
        public string ExpandedLocalPathName
        {
            get
            {
                if (LocalPathName == "" || Group == null)
                    return LocalPathName;
                return Path.Combine(Group.ExpandedLocalPathName, LocalPathName);
            }
        }

        /// <summary>
        /// The size of the local file in megabytes, 0 while there is none.
        /// </summary>
        public double DiskSpaceUsed
        {
            get
            {
                string sPath = ExpandedLocalPathName;
                if (sPath == "" || !File.Exists(sPath))
                    return 0;
                return new FileInfo(sPath).Length / (1024.0 * 1024.0);
            }
        }

        public string Type { get; set; }
        public WXCacheMgr.ObjectStatus Status { get; set; }
        public DateTime PubDate { get; set; }
        public string Info { get; set; }
        public int RefreshRetryCount { get; set; }
        public DateTime NextRefresh { get; set; }
        public string TypeEx { get; private set; }
        public string Protocol { get; set; }
        public double BytesTransferred { get; set; }

        public double bytesTransferred
        {
            get { return BytesTransferred; }
            set { BytesTransferred = value; }
        }

        public DateTime LastModified { get; set; }
        public double LastKnownSize { get; set; }

        /// <summary>
        /// Nothing is downloaded, so no task is ever at work for the object.
        /// </summary>
        public ITask DownloadTask
        {
            get { return null; }
        }

        /// <summary>
        /// Looks at the URL again: a file on this machine makes the object local (file not found
        /// when it is missing), any other URL remote.
        /// </summary>
        public void Refresh(bool vbOnDemand)
        {
            LastRefresh = DateTime.Now;
            string sPath = LocalFilePath(URL);
            if (sPath != null)
            {
                LocalPathName = sPath;
                Status = File.Exists(sPath) ? WXCacheMgr.ObjectStatus.local : WXCacheMgr.ObjectStatus.statusFileNotFound;
            }
            else
            {
                Status = URL == "" ? WXCacheMgr.ObjectStatus.statusNotAvailable : WXCacheMgr.ObjectStatus.remote;
            }
        }

        /// <summary>
        /// Removes the local file, if there is one, and marks the object deleted.
        /// </summary>
        public void SoftDelete()
        {
            string sPath = ExpandedLocalPathName;
            if (sPath != "" && File.Exists(sPath))
                File.Delete(sPath);
            Status = WXCacheMgr.ObjectStatus.statusDeleted;
        }

        /// <summary>
        /// The path of the file that a URL names on this machine, or null.
        /// </summary>
        internal static string LocalFilePath(string sUrl)
        {
            Uri oUri;
            if (Uri.TryCreate(sUrl, UriKind.Absolute, out oUri) && oUri.IsFile)
                return oUri.LocalPath;
            return null;
        }

        public void DownloadStatus(ref bool pIsDownloading, ref int enumState)
        {
            throw new NotImplementedException();
        }

        public void VerifyDownload()
        {
            throw new NotImplementedException();
        }

        public void CancelDownload()
        {
            throw new NotImplementedException();
        }

        public void Download(bool vbOnDemand)
        {
            throw new NotImplementedException();
        }

        public void OnStart(object pTask, double contentLength)
        {
            throw new NotImplementedException();
        }

        public void OnProgress(object pTask, double bytesTransferred, double totalBytes, int downloadSpeed)
        {
            throw new NotImplementedException();
        }

        public void OnComplete(object pTask)
        {
            throw new NotImplementedException();
        }

        public void OnPause(object pTask)
        {
            throw new NotImplementedException();
        }

        public void OnResume(object pTask)
        {
            throw new NotImplementedException();
        }

        public void OnCancel(object pTask, int nTransferHRESULT)
        {
            throw new NotImplementedException();
        }

        public void OnMessage(object pTask, string bsMsg)
        {
            throw new NotImplementedException();
        }

        JaltaVex.ICacheMgr JaltaVex.ICacheObject.CacheMgr
        {
            get { throw new NotImplementedException(); }
        }

        JaltaVex.ICacheGroup JaltaVex.ICacheObject.Group
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        JaltaVex.RefreshType JaltaVex.ICacheObject.RefreshType
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        JaltaVex.ObjectStatus JaltaVex.ICacheObject.Status
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
    }
}
