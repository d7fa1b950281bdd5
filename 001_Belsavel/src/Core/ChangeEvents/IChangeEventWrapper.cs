/*
 * A byte-serializable change event that wraps another change event of type T.
 */
namespace Belsavel.Core.ChangeEvents {

    public interface IChangeEventWrapper<T> : IChangeEvent, ISerializableByteArray
        where T : IChangeEvent {

        void SetChangeEvent(T changeEvent);

    }

}
