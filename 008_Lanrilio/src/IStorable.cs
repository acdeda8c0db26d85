/*
 * Contract for objects whose storage id can be queried and assigned later.
 */
namespace Lanrilio
{
    public interface IStorable
    {
        long? StorageId { get; }

        bool GetStorage();

        void SetStorage(long storageId);
    }
}
