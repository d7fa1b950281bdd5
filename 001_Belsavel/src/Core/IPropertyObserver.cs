/*
 * An observer whose OnNext also receives a property value, and which reports the name of the
 * property it observes.
 */
using System;

namespace Belsavel.Core {

	public interface IPropertyObserver<in T> {

		void OnCompleted();
		void OnError(Exception exception);
		void OnNext(T value, object propertyValue);
		string GetObservedProperty();
	}
}
