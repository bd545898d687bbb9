/*
 * Wraps a COM object that is found by a plug-in name, a host name or a numeric object id. It reads
 * and writes the object's properties and calls its methods by name through late-bound reflection.
 * The constructors only record the lookup key; the Object getter resolves the instance through
 * Shrek the first time it is read and caches it in m_obj. GetProperty, SetProperty and
 * InvokeMethod each make one attempt, clear the cache on a reflection failure or either of the two
 * listed COM error codes, then retry once against a freshly resolved object. The typed Get/Set
 * helpers sit on top of these and turn failures into fixed fallback values. The finalizer releases
 * the cached COM reference and asks TVTonicManager to drop this wrapper.
 */
using System;

namespace TVTonicMCE
{
    /// <summary>
    /// COMType is the interop type the resolved object is cast to; deriving from ModelItem gives
    /// subclasses FirePropertyChanged for notifying bound UI after a write.
    /// </summary>
    public class ManagedObject<COMType> : Microsoft.MediaCenter.UI.ModelItem
    {
        #region Members
        /// <summary>
        /// Zero means no id was given; the id is only the third lookup choice, after the plug-in
        /// and host names.
        /// </summary>
        private int m_nObjectId = 0;
        /// <summary>
        /// Holding default(COMType) means unresolved, so the next read of Object asks Shrek again;
        /// the invocation methods assign default to force that.
        /// </summary>
        private COMType m_obj = default(COMType);

        /// <summary>
        /// An empty string means unset; a plug-in name wins over a host name, and a host name wins
        /// over an object id, when Object resolves.
        /// </summary>
        private string m_sPlugInName = "";
        private string m_sHostName = "";
        #endregion

        #region Properties
        public int ObjectId
        {
            get
            {
                return m_nObjectId;
            }
            set
            {
                m_nObjectId = value;
            }
        }

        #region Protected COM Object Property
        public COMType Object
        {
            get
            {
                // If no key is set, obj stays null and m_obj stays default, so every later read
                // tries to resolve again and returns null.
                if (m_obj == null)
                {
                    object obj = null;
                    if (m_sPlugInName != "")
                    {
                        obj = Shrek.GetClientPlugIn(m_sPlugInName);
                    }
                    else if (m_sHostName != "")
                    {
                        obj = Shrek.GetHost(m_sHostName);
                    }
                    else if (m_nObjectId != 0)
                    {
                        obj = Shrek.GetClientObject(m_nObjectId);
                    }
                    // If Shrek returns an object that is not a COMType, this cast throws out of
                    // the getter; the invocation methods catch that in their general handlers.
                    m_obj = (COMType)obj;
                }

                return m_obj;
            }
            set
            {
                m_obj = value;
            }
        }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// The name is taken as everything after the marker's length, so the marker is expected at
        /// the very start: "plugin:Guide" stores "Guide" as the plug-in name, and "host:Main"
        /// stores "Main" as the host name. A name with neither marker leaves both names empty.
        /// </summary>
        public ManagedObject(string sName)
        {
            if (sName != "")
            {
                string sPlugInMarker = "plugin:";
                int nIndex = sName.IndexOf(sPlugInMarker);

                if (nIndex != -1)
                {
                    m_sPlugInName = sName.Substring(sPlugInMarker.Length, (sName.Length - sPlugInMarker.Length));
                }

                string sHostMarker = "host:";
                nIndex = sName.IndexOf(sHostMarker);

                if (nIndex != -1)
                {
                    m_sHostName = sName.Substring(sHostMarker.Length, (sName.Length - sHostMarker.Length));
                }
            }
            
        }

        /// <summary>
        /// Only the id is set, so Object resolves through Shrek.GetClientObject unless the id is
        /// zero.
        /// </summary>
        public ManagedObject(int nObjectId)
        {
            m_nObjectId = nObjectId;
        }

        /// <summary>
        /// The release and deregistration only run if Object was ever resolved. Any exception is
        /// swallowed so that none leaves the finalizer thread.
        /// </summary>
        ~ManagedObject()
        {
            try
            {
                if (m_obj != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_obj);
                    m_obj = default(COMType);
                    TVTonicManager.Current.RemoveWrapper(this);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

    #region Public Property Setters/Getters

        /// <summary>
        /// The value is boxed into a one-element argument array. SetProperty swallows failures, so
        /// the caller gets no sign that a write failed.
        /// </summary>
        public void SetPropDoubleValue(string sName, double fValue)
        {
            object[] args = { fValue };

            SetProperty(sName, args);
        }

        /// <summary>
        /// The unboxing needs an exact boxed double: a COM value that comes back as a boxed int
        /// throws here and yields 0.0, the same as a null result.
        /// </summary>
        public double GetPropDoubleValue(string sName)
        {
            object obj = GetProperty(sName, null);

            try
            {
                if (obj != null)
                {
                    return (double)obj;
                }
            }
            catch (Exception)
            {
                return 0.0;
            }

            return 0.0;
        }

        /// <summary>
        /// Anything that escapes SetProperty is logged with the property name, the value and the
        /// exception message, and is not rethrown.
        /// </summary>
        public void SetPropDateTimeValue(string sName, DateTime oValue)
        {
            try
            {
                object[] args = { oValue };
                SetProperty(sName, args);
            }
            catch (Exception e)
            {
                TVTonicManager.Current.Log.Info(String.Format("ERROR: SetPropDateTimeValue : {0} = {1} : {2}", sName, oValue.ToString(), e.Message));
            }
        }

        /// <summary>
        /// A null or non-DateTime result gives a fixed fallback date, not DateTime.MinValue.
        /// </summary>
        public DateTime GetPropDateTimeValue(string sName)
        {
            object obj = GetProperty(sName, null);

            try
            {
                if (obj != null)
                {
                    return (DateTime)obj;
                }
            }
            catch (Exception)
            {
                return new DateTime(1899, 12, 30, 0, 0, 0);
            }

            return new DateTime(1899, 12, 30, 0, 0, 0);
        }

        public void SetPropIntValue(string sName, int nValue)
        {
            object[] args = { nValue };

            SetProperty(sName, args);
        }

        /// <summary>
        /// An exact boxed int is needed: a short or double from COM fails the unboxing and gives 0.
        /// </summary>
        public int GetPropIntValue(string sName)
        {
            object obj = GetProperty(sName, null);

            try
            {
                if (obj != null)
                {
                    return (int)obj;
                }
            }
            catch (Exception)
            {
                return 0;
            }

            return 0;
        }

        public void SetPropStringValue(string sName, string sValue)
        {
            SetProperty(sName, new Object[] { sValue });
        }

        /// <summary>
        /// A null or non-string result gives "N/A", not an empty string.
        /// </summary>
        public string GetPropStringValue(string sName)
        {
            object obj = GetProperty(sName, null);

            try
            {
                if (obj != null)
                {
                    return (string)obj;
                }
            }
            catch (Exception)
            {
                return "N/A";
            }

            return "N/A";
        }
    #endregion

    #region Invocation Methods
        /// <summary>
        /// Control flow, for example: the first InvokeMember throws a COMException carrying one of
        /// the two listed codes, so the cache is cleared. The second read of Object re-resolves
        /// through Shrek, and the call is retried once. If the retry fails too, the outer handlers
        /// return null. A COMException with any other code keeps the cached object, and the retry
        /// hits the same instance.
        /// </summary>
        public Object GetProperty(string sName, params Object[] args)
        {
            object obj = null;

            try
            {
                {
                    // Issue #998: intermittent exeption
                    // We seem to be working around this by clearing the m_obj on failure or
                    // never getting it into m_obj in the first place.
                    try
                    {
                        COMType comObject = Object;

                        if (comObject != null)
                        {
                            // Passing null for args invokes the getter with no arguments, which is
                            // what the typed helpers do.
                            obj = comObject.GetType().InvokeMember(sName, System.Reflection.BindingFlags.GetProperty, null, comObject, args);
                        }
                        else
                        {
                            obj = null;
                        }

                        // A successful first attempt returns here, so the retry below only runs
                        // after a caught failure.
                        return obj;
                    }
                    catch (System.Reflection.TargetInvocationException)
                    {
                        Object = default(COMType);
                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        if ((uint)e.ErrorCode == COMErrors.MK_E_UNAVAILABLE || (uint)e.ErrorCode == COMErrors.MK_E_RPC_UNAVAILABLE)
                        {
                            Object = default(COMType);
                        }
                    }

                    // This read of Object re-resolves through Shrek when the cache was just
                    // cleared, and returns the old instance otherwise.
                    if (Object != null)
                    {
                        COMType retryObject = Object;

                        obj = retryObject.GetType().InvokeMember(sName, System.Reflection.BindingFlags.GetProperty, null, Object, args);
                    }
                }
            }
            catch (System.Reflection.TargetInvocationException )
            {
                obj = null;
                Object = default(COMType);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                obj = null;
                if ((uint)e.ErrorCode == COMErrors.MK_E_UNAVAILABLE || (uint)e.ErrorCode == COMErrors.MK_E_RPC_UNAVAILABLE)
                {
                    Object = default(COMType);
                }
            }
            catch (Exception e)
            {
                // Only exceptions outside the two COM-related kinds are logged, for example an
                // InvalidCastException from resolving Object.
                TVTonicManager.Current.Log.Info(String.Format("*****************************\n{0}\n", e.Message));
                obj = null;
            }            

            return obj;
        }

        /// <summary>
        /// Same two-attempt pattern as GetProperty, but nothing is returned. Every exception is
        /// swallowed, so callers cannot tell whether the value was written.
        /// </summary>
        public void SetProperty(string sName, params Object[] args)
        {
            try
            {
                {
                    {
                        // Issue #998: intermittent exeption
                        // We seem to be working around this by clearing the m_obj on failure or
                        // never getting it into m_obj in the first place.
                        try
                        {
                            COMType comObject = Object;
                            if (comObject != null)
                            {
                                comObject.GetType().InvokeMember(sName, System.Reflection.BindingFlags.SetProperty, null, comObject, args);
                            }
                            // When Object resolves to null, the method returns without writing and
                            // without a retry.
                            return;
                        }
                        catch (System.Reflection.TargetInvocationException)
                        {
                            Object = default(COMType);
                        }
                        catch (System.Runtime.InteropServices.COMException e)
                        {
                            if ((uint)e.ErrorCode == COMErrors.MK_E_UNAVAILABLE || (uint)e.ErrorCode == COMErrors.MK_E_RPC_UNAVAILABLE)
                            {
                                Object = default(COMType);
                            }
                        }
                        // The second write runs only after the first one failed.
                        COMType retryObject = Object;
                        if (retryObject != null)
                        {
                            retryObject.GetType().InvokeMember(sName, System.Reflection.BindingFlags.SetProperty, null, Object, args);
                        }
                    }
                }
            }
            catch (System.Reflection.TargetInvocationException)
            {
                // A failed retry clears the cache again, so the next call starts from a fresh
                // resolution.
                Object = default(COMType);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                if ((uint)e.ErrorCode == COMErrors.MK_E_UNAVAILABLE || (uint)e.ErrorCode == COMErrors.MK_E_RPC_UNAVAILABLE)
                {
                    Object = default(COMType);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// obj starts as "", so a first attempt that finds no object returns an empty string, while
        /// a failed attempt returns null. Callers that test the result must tell these two apart.
        /// </summary>
        public object InvokeMethod(string sName, params Object[] args)
        {
            object obj = "";

            try
            {
                {
                    // Issue #998: intermittent exeption
                    // We seem to be working around this by clearing the m_obj on failure or
                    // never getting it into m_obj in the first place.
                    try
                    {
                        COMType comObject = Object;
                        if (comObject != null)
                        {
                            // Only public instance methods are bound, and args is passed as the
                            // method's argument list; null means no arguments.
                            obj = comObject.GetType().InvokeMember(
                                sName,
                                System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance,
                                null, comObject, args);
                        }
                        return obj;
                    }
                    catch (System.Reflection.TargetInvocationException)
                    {
                        Object = default(COMType);
                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        if ((uint)e.ErrorCode == COMErrors.MK_E_UNAVAILABLE || (uint)e.ErrorCode == COMErrors.MK_E_RPC_UNAVAILABLE)
                        {
                            Object = default(COMType);
                        }
                    }
                    
                    // Reached only after a failed call; if resolution still yields null, the null
                    // dereference lands in the general catch below and the method returns null.
                    COMType retryObject = Object;

                    obj = retryObject.GetType().InvokeMember(
                        sName,
                        System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance,
                        null, Object, args);
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                obj = null;
                if ((uint)e.ErrorCode == COMErrors.MK_E_UNAVAILABLE || (uint)e.ErrorCode == COMErrors.MK_E_RPC_UNAVAILABLE)
                {
                    Object = default(COMType);
                }
            }
            catch (Exception)
            {
                // This handler also catches a TargetInvocationException from the retry, since the
                // outer block has no dedicated handler for it.
                obj = null;
            }            

            return obj;
        }
    #endregion
    }
}
