namespace Belsavel.Core {
	/// <summary>
	///     An entity which has a source that targets other entities.
	/// </summary>
	public interface ITargetable<T> {
		// Source entity; single because a projectile has one source.
		T Source { get; set; }

		// Target entity; single for a single target, multiple for a Field Buff spell etc.
		T Target { get; set; }
	}
}
