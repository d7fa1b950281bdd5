/*
 * Extends ITileProperty with a primary property type, removal particles, a landing sound effect
 * name, and a callback for when tile activation changes.
 */
using System.Collections.Generic;

namespace Belsavel.Game {

	public interface ITilePrimaryProperty : ITileProperty {

		TilePrimaryPropertyType PropertyType();
		List <ParticleDescriptor> RemovalParticles { get; }
		string LandingSFXName { get; }
		void TileActivationDidChange (bool active);
		
	} // end ITilePrimaryProperty
} // end namespace Belsavel.Game
