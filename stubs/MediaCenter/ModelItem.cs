// Stands in for Media Center: the base of the objects that its pages bind to, which tells them
// which property changed.
using System.ComponentModel;

namespace Microsoft.MediaCenter.UI
{
    public class ModelItem
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string sPropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(sPropertyName));
        }
    }
}
