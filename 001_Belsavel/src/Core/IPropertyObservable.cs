/*
 * Subscribes a property observer and returns an IDisposable; covariant in T.
 */
using System;

namespace Belsavel.Core {

	public interface IPropertyObservable<out T>
	{
		
		IDisposable Subscribe(IPropertyObserver<T> observer);
	}
}
