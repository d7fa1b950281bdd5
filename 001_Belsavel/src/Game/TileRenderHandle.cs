/*
 * Swaps the renderer's material for one loaded by name through the asset manager, with ".mat"
 * appended.
 */
using UnityEngine;
namespace Belsavel.Game
{
	public class TileRenderHandle : MonoBehaviour
	{
		[SerializeField]
		private Renderer meshRender;
		public void SetMaterial(string materialName)
		{
			this.meshRender.material = Singleton<Belsavel.Core.AssetManager>.Instance.LoadAsset(materialName + ".mat", true).Asset<Material>();
		}
	}
}
