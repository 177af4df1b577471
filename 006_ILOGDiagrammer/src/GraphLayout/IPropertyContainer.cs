/*
 * Internal key-to-object property store with an emptiness check; SetProperty returns an object.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    internal interface IPropertyContainer
    {
        object GetProperty(string key);
        bool IsEmpty();
        object SetProperty(string key, object value);
    }
}
