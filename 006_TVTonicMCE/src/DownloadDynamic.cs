/*
 * Wraps one WXTransferProtocols.CDownloadDynamic object through the ManagedObject base and exposes
 * its transfer settings, such as remote and local paths, credentials, job id, priority, content
 * details and timestamps, as typed properties. The base is built from an id of 0, a given id or an
 * object name, depending on the constructor. Every getter checks Object first and returns a
 * default value when it is null or when the read throws. Every setter writes through the matching
 * base helper by name and then raises a change notice under that same name string.
 */
using System;
using Microsoft.Win32;
using WXCacheMgr;
using WXHost;
using WXObjectStore;

namespace TVTonicMCE
{
    /// <summary>
    /// DownloadDynamic
    /// </summary>
    public class DownloadDynamic : ManagedObject<WXTransferProtocols.CDownloadDynamic>
    {
        /// <summary>
        /// DownloadDynamic constructor
        /// </summary>
        public DownloadDynamic() : base(0)
        {
            //create a new downloaddynamic
        }

        /// <summary>
        /// DownloadDynamic constructor
        /// </summary>
        public DownloadDynamic(int nObjectId) : base(nObjectId)
        {
            //create a new downloaddynamic
        }

        /// <summary>
        /// DownloadDynamic constructor
        /// </summary>
        public DownloadDynamic(string sObjectName) : base(sObjectName)
        {
        }

        #region Remote Properties
		
		/// <summary>
		/// RemotePath
		/// </summary>
		public string RemotePath
		{
			// The null check avoids calling into the base when nothing is wrapped, and the catch
			// covers a failed read. In both cases the caller gets an empty string, so an unset
			// path and a failed read look the same.
			get 
			{
				try
				{
					// Object is checked on each access rather than once, so an instance that wraps
					// nothing still answers every getter with its default value.
					if(Object==null)
						return "";
					return GetPropStringValue("RemotePath");
				}
				catch(Exception)
				{
					return "";
				}
			}
			set 
			{
                // Unlike the getters, setters have no null check or catch of their own; SetProperty
                // swallows a write with no wrapped object, or one the object rejects, and the
                // change notice is raised all the same.
                SetPropStringValue("RemotePath", value);
				// The notice is raised after the write, so a listener that reads RemotePath in its
				// handler goes back through the getter above and sees whatever the wrapped object
				// now reports.
				FirePropertyChanged("RemotePath");
			}
        }
		
		/// <summary>
		/// LocalPath
		/// </summary>
		public string LocalPath
		{
			get 
			{
				try
				{
					if(Object==null)
						return "";
					return GetPropStringValue("LocalPath");
				}
				catch(Exception)
				{
					return "";
				}
			}
			set 
			{
                SetPropStringValue("LocalPath", value);
				FirePropertyChanged("LocalPath");
			}
        }
		
		/// <summary>
		/// Username
		/// </summary>
		public string Username
		{
			get 
			{
				try
				{
					if(Object==null)
						return "";
					return GetPropStringValue("Username");
				}
				catch(Exception)
				{
					return "";
				}
			}
			set 
			{
                SetPropStringValue("Username", value);
				FirePropertyChanged("Username");
			}
        }
		
		/// <summary>
		/// Password
		/// </summary>
		public string Password
		{
			get 
			{
				try
				{
					if(Object==null)
						return "";
					return GetPropStringValue("Password");
				}
				catch(Exception)
				{
					return "";
				}
			}
			set 
			{
                SetPropStringValue("Password", value);
				FirePropertyChanged("Password");
			}
        }
		
		/// <summary>
		/// DownloadDynamicId
		/// </summary>
		public int DownloadDynamicId
		{
			get 
			{
				try
				{
					if(Object==null)
						return 0;
					// Integer properties fall back to 0 on a null object or a failed read, so a
					// caller cannot tell a stored 0 from a missing value.
					return GetPropIntValue("DownloadDynamicId");
				}
				catch(Exception)
				{
					return 0;
				}
			}
			set 
			{
                SetPropIntValue("DownloadDynamicId", value);
				FirePropertyChanged("DownloadDynamicId");
			}
        }
		
		/// <summary>
		/// JobId
		/// </summary>
		public string JobId
		{
			get 
			{
				try
				{
					if(Object==null)
						return "";
					return GetPropStringValue("JobId");
				}
				catch(Exception)
				{
					return "";
				}
			}
			set 
			{
                SetPropStringValue("JobId", value);
				FirePropertyChanged("JobId");
			}
        }
		
		/// <summary>
		/// TransferDirection
		/// </summary>
		public int TransferDirection
		{
			get 
			{
				try
				{
					if(Object==null)
						return 0;
					// The direction is passed through as a raw int; no range or named values are
					// checked here.
					return GetPropIntValue("TransferDirection");
				}
				catch(Exception)
				{
					return 0;
				}
			}
			set 
			{
                SetPropIntValue("TransferDirection", value);
				FirePropertyChanged("TransferDirection");
			}
        }
		
		/// <summary>
		/// Priority
		/// </summary>
		public int Priority
		{
			get 
			{
				try
				{
					if(Object==null)
						return 0;
					return GetPropIntValue("Priority");
				}
				catch(Exception)
				{
					return 0;
				}
			}
			set 
			{
                SetPropIntValue("Priority", value);
				FirePropertyChanged("Priority");
			}
        }
		
		/// <summary>
		/// UserData
		/// </summary>
		public int UserData
		{
			get 
			{
				try
				{
					if(Object==null)
						return 0;
					return GetPropIntValue("UserData");
				}
				catch(Exception)
				{
					return 0;
				}
			}
			set 
			{
                SetPropIntValue("UserData", value);
				FirePropertyChanged("UserData");
			}
        }
		
		/// <summary>
		/// ContentType
		/// </summary>
		public string ContentType
		{
			get 
			{
				try
				{
					if(Object==null)
						return "";
					return GetPropStringValue("ContentType");
				}
				catch(Exception)
				{
					return "";
				}
			}
			set 
			{
                SetPropStringValue("ContentType", value);
				FirePropertyChanged("ContentType");
			}
        }
		
		/// <summary>
		/// contentLength
		/// </summary>
		public int contentLength
		{
			get 
			{
				try
				{
					if(Object==null)
						return 0;
					// The name is sent exactly as written, with a lowercase c, in the read, the
					// write and the change notice alike.
					return GetPropIntValue("contentLength");
				}
				catch(Exception)
				{
					return 0;
				}
			}
			set 
			{
                SetPropIntValue("contentLength", value);
				FirePropertyChanged("contentLength");
			}
        }
		
		/// <summary>
		/// DownloadLimitingAllowed
		/// </summary>
		public bool DownloadLimitingAllowed
		{
			get 
			{
				try
				{
					if(Object==null)
						return false;
					// GetProperty returns an object that is unboxed to bool. A null result throws
					// NullReferenceException and a non-bool value throws InvalidCastException; the
					// catch below turns both into false.
					return (bool) GetProperty("DownloadLimitingAllowed", null);
				}
				catch(Exception)
				{
					return false;
				}
			}
			set 
			{
				// Bool properties have no typed helper, so the value is wrapped in a one-element
				// argument array for the generic SetProperty call.
				SetProperty("DownloadLimitingAllowed", new object[] { value });
				FirePropertyChanged("DownloadLimitingAllowed");
			}
        }
		
		/// <summary>
		/// EffectiveRemotePath
		/// </summary>
		public string EffectiveRemotePath
		{
			get 
			{
				try
				{
					if(Object==null)
						return "";
					return GetPropStringValue("EffectiveRemotePath");
				}
				catch(Exception)
				{
					return "";
				}
			}
			set 
			{
                SetPropStringValue("EffectiveRemotePath", value);
				FirePropertyChanged("EffectiveRemotePath");
			}
        }
		
		/// <summary>
		/// TempFileName
		/// </summary>
		public string TempFileName
		{
			get 
			{
				try
				{
					if(Object==null)
						return "";
					return GetPropStringValue("TempFileName");
				}
				catch(Exception)
				{
					return "";
				}
			}
			set 
			{
                SetPropStringValue("TempFileName", value);
				FirePropertyChanged("TempFileName");
			}
        }
		
		/// <summary>
		/// LastModified
		/// </summary>
		public DateTime LastModified
		{
			get 
			{
				try
				{
					if(Object==null)
						return DateTime.MinValue;
					// DateTime.MinValue is used as the sentinel, so a stored MinValue cannot be
					// told apart from a null object or a failed read.
					return GetPropDateTimeValue("LastModified");
				}
				catch(Exception)
				{
					return DateTime.MinValue;
				}
			}
			set 
			{
                SetPropDateTimeValue("LastModified", value);
				FirePropertyChanged("LastModified");
			}
        }
		
		/// <summary>
		/// TransferSkipped
		/// </summary>
		public bool TransferSkipped
		{
			get 
			{
				try
				{
					if(Object==null)
						return false;
					// Uses the same unboxing as DownloadDynamicLimitingAllowed: any result that is
					// not a boxed bool, including null, ends up as false through the catch.
					return (bool) GetProperty("TransferSkipped", null);
				}
				catch(Exception)
				{
					return false;
				}
			}
			set 
			{
				SetProperty("TransferSkipped", new object[] { value });
				// The notice name matches the string used for the read and the write, so handlers
				// that filter by property name see "TransferSkipped".
				FirePropertyChanged("TransferSkipped");
			}
        }
		#endregion
    }
}
