/*
 * Returns the narrative message shown before or after a level. It returns null when no data is
 * loaded or the level has no entry.
 */
using Belsavel.Core;

namespace Belsavel.Game
{
	public class Narratives : GameContextModel<NarrativesMessage, Narratives>
	{
		public MetaNarrativeMessage NarrativeForLevel( int levelId, bool beforeLevel )
		{
			if ( HasData() == false )
			{
				return null;
			}
			
			var metaNarrativeLevelMessage = Data.data.GetValueOrDefault( levelId );
			if ( metaNarrativeLevelMessage == null )
			{
				return null;
			}
			
			if ( beforeLevel == true )
			{
				return metaNarrativeLevelMessage.beforeLevel;
			}
			else
			{
				return metaNarrativeLevelMessage.afterLevel;
			}
		}
	}
}
