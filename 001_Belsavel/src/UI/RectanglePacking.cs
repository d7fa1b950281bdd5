/*
 * Packs rectangles side by side onto a fixed canvas, as sprites onto a sheet: the UI 3D camera
 * gives each model its own area of the shared render texture this way. Rectangles are placed in
 * rows (shelves) from the bottom-left corner, tallest first, with padding around each.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.UI.RectanglePacking
{
	public interface IPackingCanvas
	{
		int Width { get; }
		int Height { get; }
	}

	public interface IPackedRectangle
	{
		/// <summary>
		/// Bottom-left corner on the canvas, set by the packer.
		/// </summary>
		IntVector2 Position { get; set; }
		IntVector2 Size { get; }
		IPackingCanvas Canvas { get; set; }

		/// <summary>
		/// Called once every rectangle has its new position.
		/// </summary>
		void OnRepackingComplete();
	}

	public class PackingCanvas : IPackingCanvas
	{
		public PackingCanvas(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; private set; }
		public int Height { get; private set; }
	}

	/// <summary>
	/// The packer's record of one rectangle: its scaled size and the place found for it.
	/// </summary>
	public class PackingSprite
	{
		public IPackedRectangle Rectangle;
		public int Width;
		public int Height;
		public int X;
		public int Y;
	}

	public class RectanglePacker<T> where T : PackingSprite, new()
	{
		private IPackingCanvas _canvas;
		private float _scale;
		private int _padding;

		/// <summary>
		/// Sizes are multiplied by scale before packing, and padding is kept around every rectangle.
		/// </summary>
		public RectanglePacker(IPackingCanvas canvas, float scale, int padding)
		{
			_canvas = canvas;
			_scale = scale;
			_padding = padding;
		}

		/// <summary>
		/// Places every rectangle and returns the canvas, or returns null and moves nothing when
		/// they do not all fit.
		/// </summary>
		public IPackingCanvas PackRectangles(IList<IPackedRectangle> rectangles)
		{
			var sprites = new List<T>();
			for (int i = 0; i < rectangles.Count; i++)
			{
				IntVector2 size = rectangles[i].Size;
				var sprite = new T();
				sprite.Rectangle = rectangles[i];
				sprite.Width = (int)System.Math.Ceiling(size.x * _scale);
				sprite.Height = (int)System.Math.Ceiling(size.y * _scale);
				sprites.Add(sprite);
			}
			sprites.Sort((a, b) => b.Height.CompareTo(a.Height));

			int x = _padding;
			int y = _padding;
			int shelfHeight = 0;
			foreach (T sprite in sprites)
			{
				if (x + sprite.Width + _padding > _canvas.Width)
				{
					// Next shelf.
					y += shelfHeight + _padding;
					x = _padding;
					shelfHeight = 0;
				}
				if (x + sprite.Width + _padding > _canvas.Width || y + sprite.Height + _padding > _canvas.Height)
				{
					return null;
				}

				sprite.X = x;
				sprite.Y = y;
				x += sprite.Width + _padding;
				shelfHeight = System.Math.Max(shelfHeight, sprite.Height);
			}

			foreach (T sprite in sprites)
			{
				sprite.Rectangle.Position = IntVector2.Of(sprite.X, sprite.Y);
				sprite.Rectangle.Canvas = _canvas;
			}
			foreach (T sprite in sprites)
			{
				sprite.Rectangle.OnRepackingComplete();
			}
			return _canvas;
		}
	}
}
