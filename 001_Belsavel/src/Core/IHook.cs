/*
 * Takes a target and a base property value and returns the value to use instead.
 */
namespace Belsavel.Core {

	public interface IHook<TObject, TProperty> {

		TProperty GetValue(TObject target, TProperty baseValue);
	}
}
