/*
 * Wraps a JaltaVex tracking record object through ManagedObject and exposes its fields as
 * properties read and written by name. Every getter returns a fixed fallback (0, an empty string
 * or DateTime.MinValue) both when Object is null and when the read throws. Every setter writes
 * first and then calls FirePropertyChanged with the same name. The two enum-typed properties go
 * through the generic GetProperty and SetProperty instead of the typed helpers. UpdatePlaytime,
 * UpdateStatus, Save and Delete forward by name and return nothing.
 */
using System;


namespace TVTonicMCE
{
    public class TrackingRecord : ManagedObject<JaltaVex.CTrackingRecord>
    {
        /// <summary>
        /// TrackingRecordCollection builds its results with this constructor and assigns ObjectId
        /// afterwards.
        /// </summary>
        public TrackingRecord()
            : base(0)
        {
        }
        public TrackingRecord(int nObjectId)
            : base(nObjectId)
        {
        }
        public TrackingRecord(string sObjectName)
            : base(sObjectName)
        {
        }
		#region Properties
		public System.Int32 TrackingRecordId
		{
			get
			{
                try
                {
                    // A zero id means either no underlying object or a failed read; the catch
                    // hides which one.
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("TrackingRecordId");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				// The change notification is raised after the write returns; a failed write is
				// swallowed, so the notification is sent either way.
				this.SetPropIntValue("TrackingRecordId", value);
                this.FirePropertyChanged("TrackingRecordId");
			}
		}
		public JaltaVex.TrackingRecordType TrackingRecordType
		{
			get
			{
                try
                {
                    // The literal 0 converts to any enum, so the fallback is the enum's zero value
                    // whether or not that value names a member.
                    if (Object == null)
                        return 0;

                    // The unboxing cast throws if the property yields something other than this
                    // enum or its underlying integer type, and the catch turns that into the zero
                    // value too.
                    return (JaltaVex.TrackingRecordType)(this.GetProperty("TrackingRecordType", null));
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				// The enum is boxed into a one-element argument array for SetProperty; the
				// notification follows only if that call returns.
				this.SetProperty("TrackingRecordType", new object[] { value });
                this.FirePropertyChanged("TrackingRecordType");
			}
		}
		public JaltaVex.TrackingRecordStatus TrackingRecordStatus
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    // The same unboxing and zero-fallback rules apply as for TrackingRecordType.
                    return (JaltaVex.TrackingRecordStatus)(this.GetProperty("TrackingRecordStatus", null));
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetProperty("TrackingRecordStatus", new object[] { value });
                this.FirePropertyChanged("TrackingRecordStatus");
			}
		}
		public System.Int32 TrackedObjectTypeId
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("TrackedObjectTypeId");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("TrackedObjectTypeId", value);
                this.FirePropertyChanged("TrackedObjectTypeId");
			}
		}
		public System.Int32 ViewType
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("ViewType");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("ViewType", value);
                this.FirePropertyChanged("ViewType");
			}
		}
		public System.Int32 UpdateInterval
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("UpdateInterval");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("UpdateInterval", value);
                this.FirePropertyChanged("UpdateInterval");
			}
		}
		public System.Int32 UpdateTimeout
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("UpdateTimeout");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("UpdateTimeout", value);
                this.FirePropertyChanged("UpdateTimeout");
			}
		}
		public System.String TrackedObjectUuid
		{
			get
			{
                try
                {
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("TrackedObjectUuid");
                }
                catch (Exception)
                {
                    return "";
                }
			}
			set
			{
				this.SetPropStringValue("TrackedObjectUuid", value);
                this.FirePropertyChanged("TrackedObjectUuid");
			}
		}
		public System.String PlayingChannelUuid
		{
			get
			{
                try
                {
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("PlayingChannelUuid");
                }
                catch (Exception)
                {
                    return "";
                }
			}
			set
			{
				this.SetPropStringValue("PlayingChannelUuid", value);
                this.FirePropertyChanged("PlayingChannelUuid");
			}
		}
		public System.String UserAgent
		{
			get
			{
                try
                {
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("UserAgent");
                }
                catch (Exception)
                {
                    return "";
                }
			}
			set
			{
				this.SetPropStringValue("UserAgent", value);
                this.FirePropertyChanged("UserAgent");
			}
		}
		/// <summary>
		/// The fallback of 0.0 covers a missing object and a failed read alike.
		/// </summary>
		public System.Double Playtime
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropDoubleValue("Playtime");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropDoubleValue("Playtime", value);
                this.FirePropertyChanged("Playtime");
			}
		}
		/// <summary>
		/// Read-only here: there is no setter, so the value comes only from the underlying object,
		/// with DateTime.MinValue as the fallback.
		/// </summary>
		public System.DateTime Timestamp
		{
			get
			{
                try
                {
                    if (Object == null)
                        return DateTime.MinValue;

                    return this.GetPropDateTimeValue("Timestamp");
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
			}
		}
		public int EnclosureDownloadRetryCount
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("EnclosureDownloadRetryCount");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("EnclosureDownloadRetryCount", value);
                this.FirePropertyChanged("EnclosureDownloadRetryCount");
			}
		}
		public int EnclosureDownloadTime
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("EnclosureDownloadTime");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("EnclosureDownloadTime", value);
                this.FirePropertyChanged("EnclosureDownloadTime");
			}
		}
		public System.String EnclosureElementUuid
		{
			get
			{
                try
                {
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("EnclosureElementUuid");
                }
                catch (Exception)
                {
                    return "";
                }
			}
			set
			{
				this.SetPropStringValue("EnclosureElementUuid", value);
                this.FirePropertyChanged("EnclosureElementUuid");
			}
		}
		/// <summary>
		/// A size of 0 may mean a missing object, a failed read or a real zero.
		/// </summary>
		public System.Double EnclosureFileSize
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropDoubleValue("EnclosureFileSize");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropDoubleValue("EnclosureFileSize", value);
                this.FirePropertyChanged("EnclosureFileSize");
			}
		}
		public System.String EnclosureUrl
		{
			get
			{
                try
                {
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("EnclosureUrl");
                }
                catch (Exception)
                {
                    return "";
                }
			}
			set
			{
				this.SetPropStringValue("EnclosureUrl", value);
                this.FirePropertyChanged("EnclosureUrl");
			}
		}
		public System.DateTime LastUploadAttempt
		{
			get
			{
                try
                {
                    if (Object == null)
                        return DateTime.MinValue;

                    return this.GetPropDateTimeValue("LastUploadAttempt");
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
			}
			set
			{
				this.SetPropDateTimeValue("LastUploadAttempt", value);
                this.FirePropertyChanged("LastUploadAttempt");
			}
		}
		#endregion
		#region PropertySet
		#region Write Only
		#endregion
		#endregion
		#region Methods
		#region Void Methods
		/// <summary>
		/// The update type goes through as one boxed Int32.
		/// </summary>
		public void UpdatePlaytime (System.Int32 ArgupdateType)
		{
			object [] _params=
			new object [] { ArgupdateType};

			InvokeMethod ("UpdatePlaytime", _params);

		}
		public void UpdateStatus ()
		{

			// No arguments: null is passed in place of an array.
			InvokeMethod ("UpdateStatus", null);

		}
		public void Save ()
		{

			InvokeMethod ("Save", null);

		}
		public void Delete ()
		{

			// Delete acts on the underlying record by name; nothing in this wrapper is cleared
			// here.
			InvokeMethod ("Delete", null);

		}
		
		#endregion

		#region Function Methods
		
		#endregion

		#endregion
    }
}
