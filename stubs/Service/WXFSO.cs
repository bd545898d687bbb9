// Stands in for the service's file utility object. The password it keeps for the service's files is
// not had here.
using System;

namespace WXCacheUtil
{
    public class WXFSO
    {
        public string Password
        {
            get { throw new NotImplementedException(); }
        }
    }
}
