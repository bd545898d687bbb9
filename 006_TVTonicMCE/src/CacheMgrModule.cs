using WXCacheMgr;

namespace TVTonicMCE
{
    /// <summary>
    /// Thin wrapper with constructors only; it exposes no members of its own.
    /// </summary>
    public class CacheMgrModule : ManagedObject<WXCacheMgr.CCacheMgrModule>
    {
        public CacheMgrModule() : base(0) { }
        /// <summary>
        /// Create a lazy wrapper for an existing instance (by Id)
        /// </summary>
        public CacheMgrModule(int nObjectId) : base(nObjectId) { }
        public CacheMgrModule(string sObjectName) : base(sObjectName) { }
    }
}
