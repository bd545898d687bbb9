// Stands in for Media Center: the call with which Media Center starts an add-in.
namespace Microsoft.MediaCenter.Hosting
{
    public interface IAddInEntryPoint
    {
        void Launch(AddInHost host);
    }
}
