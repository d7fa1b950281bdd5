/*
 * Project-local observable, covariant in T, where subscribing an observer returns an IDisposable.
 */
using System;

namespace Belsavel.Core {

	public interface IObservable<out T> {
		
		IDisposable Subscribe(IObserver<T> observer);
	}
}
