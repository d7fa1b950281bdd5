/*
 * Generic contract for objects that are configured by passing in a value of type T.
 */
namespace Belsavel.Core
{
    public interface IConfigurable<T>
    {
        void Configure(T data);
    }
}
