/*
 * Exposes a JaltaVex tracking record collection through ManagedCollection and forwards operations
 * by name with InvokeMethod. Lookups by key or index rebuild each found record as a new
 * TrackingRecord carrying only its TrackingRecordId, read by reflection, and return null when
 * nothing comes back. Add forwards its object argument as given, while Remove unwraps a
 * TrackingRecord to its Object.
 */
using System;
using System.Reflection;


namespace TVTonicMCE
{
    public class TrackingRecordCollection:ManagedCollection<JaltaVex.CTrackingRecordCollection,JaltaVex.CTrackingRecord,TrackingRecord>
    {
		public TrackingRecordCollection(JaltaVex.CTrackingRecordCollection col) : base(col)
		{
		}
		public TrackingRecordCollection() : base()
        {
        }
		public TrackingRecordCollection(int nOwnerId, string sPropName):base(nOwnerId,sPropName)
        {
        }

		#region Properties
		public System.Int32 Count
		{
			get
			{
                try
                {
                    // Zero covers an empty collection, a missing Object and a failed read alike.
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("Count");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
		}
		public object TrackingRecord
		{
			get
			{
				object ret=new object();

				this.GetProperty("TrackingRecord", null);


				return ret;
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
		/// The argument is passed unchanged, so a TrackingRecord wrapper passed here is not
		/// unwrapped the way Remove unwraps it.
		/// </summary>
		public void Add (object ArgpObject)
		{
			object [] _params=
			new object [] { ArgpObject};

			InvokeMethod ("Add", _params);

		}
		public void Remove (TVTonicMCE.TrackingRecord ArgpRecord)
		{
			object [] _params=
			new object [] { ArgpRecord.Object};

			InvokeMethod ("Remove", _params);

		}
		#endregion

		#region Function Methods
		public TVTonicMCE.TrackingRecord Find (Int32 Argkey)
		{
			TVTonicMCE.TrackingRecord _ret=null;
			object [] _params=
			new object [] { Argkey};

			object retVal = InvokeMethod ("Find", _params);
			if(retVal==null) return null ;

			_ret = new TVTonicMCE.TrackingRecord();
			// TrackingRecordId must come back as a boxed Int32 for this unboxing cast.
			_ret.ObjectId = (int)retVal.GetType().InvokeMember("TrackingRecordId", BindingFlags.GetProperty, null, retVal, null);

			return  _ret;
		}
		public TVTonicMCE.TrackingRecord ItemByIndex (Int32 ArgIndex)
		{
			TVTonicMCE.TrackingRecord _ret=null;
			object [] _params=
			new object [] { ArgIndex};

			object retVal = InvokeMethod ("ItemByIndex", _params);
			// The same construction as Find, selected by position instead of by key.
			if(retVal==null)return null ;
			_ret = new TVTonicMCE.TrackingRecord();
			_ret.ObjectId = (int)retVal.GetType().InvokeMember("TrackingRecordId", BindingFlags.GetProperty, null, retVal, null);

			return  _ret;
		}
		public TVTonicMCE.TrackingRecord TrackingRecordByIndex (Int32 ArgIndex)
		{
			TVTonicMCE.TrackingRecord _ret=null;
			object [] _params=
			new object [] { ArgIndex};

			object retVal = InvokeMethod ("TrackingRecordByIndex", _params);
			// The same null check and id read by reflection as ItemByIndex.
			if(retVal==null)return null ;

			_ret = new TVTonicMCE.TrackingRecord();
			_ret.ObjectId = (int)retVal.GetType().InvokeMember("TrackingRecordId", BindingFlags.GetProperty, null, retVal, null);

			return  _ret;
		}
		
		#endregion

		#endregion
    }
}
