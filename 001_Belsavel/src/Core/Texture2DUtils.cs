/*
 * Builds a new texture of the given size, 1×1 by default, filled with one colour. Apply uploads
 * the pixels so the texture can be drawn at once.
 */
using UnityEngine;

namespace Belsavel.Core
{
  public class Texture2DUtils
  {
    public static Texture2D CreateTextureWithColor(Color color, int width = 1, int height = 1)
    {
      Color[] colors = new Color[width*height];
      for (int i = 0; i < colors.Length; i++)
      {
        colors[i] = color;
      }

      Texture2D t2d = new Texture2D(width, height);
      t2d.SetPixels(colors);
      t2d.Apply();

      return t2d;
    }
  }
}
