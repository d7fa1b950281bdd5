/*
 * Plays the gopher's board animation from the frames of a pbin file, choosing the frame range from
 * the gopher's current animation state. Configure must run first: it binds the gopher, makes it
 * the mesh's animation delegate, and keeps the renderer hidden until the gopher material has
 * loaded asynchronously, at which point isInitialized becomes true.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class TilePrimaryPropertyGopherBoardView : MonoBehaviour, IConfigurable<TilePrimaryPropertyGopher>
	{
		[SerializeField] private S8Mesh _animation;
		[SerializeField] private MeshRenderer _meshRenderer;
		
		private TilePrimaryPropertyGopher _gopher;
		
		public bool isInitialized;
		
		public void Configure(TilePrimaryPropertyGopher gopher)
		{
			_gopher = gopher;

			_animation.animationDelegate = gopher;
			_animation.SetFrameRange=true;

			_animation.pbinPath = "gopher/obstacle_gopher.pbin";
				
			_meshRenderer.enabled = false;
				
			MaterialLoader.LoadMaterialOnObject(_animation.gameObject, "gopher_material", delegate(Material material)
			{
				_animation.shareMaterial = true;
				_animation.material = material;
						
				_meshRenderer.enabled = true;
				_meshRenderer.sharedMaterial = material;
						
				this.isInitialized = true;
			});
		}
		
		public void Refresh()
		{
			int numberOfPlays = 1;
			bool looping = false;
			// Each refresh plays the selected frame range once without looping, through
			// ResetAndPlay.
			GopherPbinUtils.SetupBoardFramesForKey(_gopher.animationState, out _animation.startFrame, out _animation.endFrame);
			LoadAsset(numberOfPlays, looping);
		}
		
		private void LoadAsset(int numberOfPlays, bool looping)
		{
			_animation.numberOfPlays = numberOfPlays;
			_animation.loopedAnimation = looping;
			
			_animation.ResetAndPlay();
		}
	}
}
