/*
 * Project-local observer that receives values, an error, or completion; it is contravariant in T.
 */
using System;

namespace Belsavel.Core {

	public interface IObserver<in T> {
		
		void OnCompleted();
		void OnError(Exception exception);
		void OnNext(T value);
	}
}
