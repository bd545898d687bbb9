// Stands in for the object store's interface of the objects that it creates and keeps.
namespace WXObjectStore
{
    public interface IWXPersistObj
    {
        bool TempObj { get; set; }
    }
}
