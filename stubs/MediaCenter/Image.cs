// Stands in for Media Center: a picture that a page shows, from a file://, resx:// or http URI.
// Nothing is drawn here.
namespace Microsoft.MediaCenter.UI
{
    public class Image
    {
        public Image(string sUri)
        {
        }
    }
}
