using UnityEngine;

namespace Belsavel.Core.Graphics
{
    // This script adds data to the vertex info of a mesh to store their original position.
    // Useful for doing various graphic processes (jiggling).
    //
    // This script simply copies the positions of the verts to the vertex color.
    // When we can rely on Unity 5, we can put this data into a more standard TEXCOORD vertex buffer, which is much more explicit and flexible.
    //
    // To use these vert colors, use the following shader code in the programmable pipeline:
    //
    //#if defined(SKIN_VERT_COLORS)
    //float4 offset = v.color;
    //#else
    //float4 offset = 0;
    //#endif
    //--------------------
    //pos = v.vertex + offset;

    [ExecuteInEditMode]
    public class StoreVertPositions : MonoBehaviour 
    {
    #region MonoBehaviour

        void Start () 
        {
            SetVertColors();
        }

    #endregion

        void SetVertColors()
        {
            Mesh mesh = GetComponent<MeshFilter>().sharedMesh;

            var verts = mesh.vertices;
            var colors = new Color[verts.Length];

            for (int i = 0; i < verts.Length; i ++)
            {
                colors[i] = new Color(verts[i].x, verts[i].y, verts[i].z, 1);
            }

            mesh.colors = colors;
        }
    }
}
