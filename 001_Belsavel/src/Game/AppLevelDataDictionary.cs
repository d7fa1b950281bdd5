/*
 * Gives int-keyed access to the level-data message. The getter returns null when the id is
 * missing, because TryGetValue leaves result null and casting null gives null. The setter passes
 * the value to the dictionary's Update.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Levels;

namespace Belsavel.Game
{
	public class AppLevelDataDictionary:GameContextModel<LevelDataDictionaryMessage, AppLevelDataDictionary>
	{
		public AppLevelDataDictionary()
		{
		}

		public AppLevelDataMessage this[int levelId]
		{
			get 
			{
				object result;
				Data.LevelDataDictionary.data.TryGetValue(levelId, out result);
				return (AppLevelDataMessage)result;
			}
			set 
			{
				Data.LevelDataDictionary.data.Update(levelId, value);
			}
		}
	}
}
