/*
 * Wraps a JaltaVex unpack object through ManagedObject with three properties read by name; each
 * getter falls back to 0 or false when Object is null or the read throws.
 */
using System;


namespace TVTonicMCE
{
    public class Unpack : ManagedObject<JaltaVex.CUnpack>
    {
        public Unpack()
            : base(0)
        {
        }
        public Unpack(int nObjectId)
            : base(nObjectId)
        {
        }
        public Unpack(string sObjectName)
            : base(sObjectName)
        {
        }
		#region Properties
		public System.Int32 UnpackId
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("UnpackId");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("UnpackId", value);
                this.FirePropertyChanged("UnpackId");
			}

		}
		/// <summary>
		/// This declaration hides the ObjectId that the other wrappers inherit from ManagedObject.
		/// Through an Unpack-typed reference it reads and writes the underlying object's "ObjectId"
		/// property; through a base-typed reference the inherited member applies instead.
		/// </summary>
		public System.Int32 ObjectId
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("ObjectId");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("ObjectId", value);
                this.FirePropertyChanged("ObjectId");
			}

		}
		public System.Boolean UnpackStatus
		{
			get
			{
                try
                {
                    if (Object == null)
                        return false;

                    // The unboxing cast throws for anything but a boxed Boolean, and the catch
                    // turns that into false, so false also covers failed reads.
                    return (bool)(this.GetProperty("UnpackStatus", null));
                }
                catch (Exception)
                {
                    return false;
                }
			}
		}
		#endregion
		#region PropertySet
		#region Write Only
		#endregion
		#endregion
		#region Methods
		#region Void Methods
		#endregion

		#region Function Methods
		
		#endregion

		#endregion
    }
}
