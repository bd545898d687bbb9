using System;

namespace TVTonicMCE
{
    /// <summary>
    /// Wrapper over a COM object's custom properties, read from its owner by property name.
    /// </summary>
    public class CustomPropertyCollection : ManagedCollection<JaltaVex.CCustomPropertyCollection, JaltaVex.CCustomProperty, ManagedObject<JaltaVex.CCustomProperty>>
    {
        public CustomPropertyCollection(int nOwnerId, string sPropName)
            : base(nOwnerId, sPropName)
        {
        }
    }
}
