/*
 * Loads gate progress by source id, or creates new progress for a source id.
 */
namespace Belsavel.Gate {
	public interface IGateProgressDictionary {

		IGateProgress LoadBySourceId (int sourceId);
		IGateProgress CreateNewGateProgressForSourceId (int sourceId);

	}
}
