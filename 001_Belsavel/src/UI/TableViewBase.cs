/*
 * A scrolling list whose cells come from an ITableViewDataSource. The cells are laid out one after
 * the other along the scroll axis inside the ScrollRect's content, which is sized to hold them all;
 * only the cells that overlap the viewport exist. A cell that scrolls out of view is stored in the
 * table's ElementRecycler under its name, where the data source finds it again through
 * GetReusableCell. Setting DataSource or clearing the table (which destroys its cells) reloads it at
 * the next LateUpdate.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
	[RequireComponent(typeof(ScrollRect))]
	public abstract class TableViewBase : MonoBehaviour
	{
		private ITableViewDataSource _dataSource;
		private ScrollRect _scrollRect;
		private ElementRecycler _recycler;
		private bool _requiresReload;
		private float _lastScrollPosition = float.NaN;

		// Start of each cell along the scroll axis; one more entry than cells, the last being the total length.
		private List<float> _cellStarts = new List<float>();
		private List<Vector2> _cellSizes = new List<Vector2>();
		private Dictionary<int, GameObject> _visibleCells = new Dictionary<int, GameObject>();

		public ITableViewDataSource DataSource
		{
			get { return _dataSource; }
			set
			{
				_dataSource = value;
				_requiresReload = true;
			}
		}

		public ScrollRect ScrollRect
		{
			get
			{
				if (_scrollRect == null)
				{
					_scrollRect = GetComponent<ScrollRect>();
				}
				return _scrollRect;
			}
		}

		/// <summary>
		/// The width available to the cells: the viewport's width.
		/// </summary>
		public float TableContentWidth
		{
			get { return Viewport.rect.width; }
		}

		/// <summary>
		/// Takes a stored cell of this identifier out of the recycler, or returns null.
		/// </summary>
		public GameObject GetReusableCell(string reuseIdentifier)
		{
			return Recycler.GetReusableElement(reuseIdentifier);
		}

		public void ReloadData()
		{
			_requiresReload = false;
			RecycleAllCells();

			_cellStarts.Clear();
			_cellSizes.Clear();
			_cellStarts.Add(0f);
			int count = _dataSource != null ? _dataSource.GetNumberOfCellsForTableView(this) : 0;
			for (int i = 0; i < count; i++)
			{
				_cellSizes.Add(_dataSource.GetSizeForCellInTableView(this, i));
				_cellStarts.Add(_cellStarts[i] + Length(_cellSizes[i]));
			}

			ResizeContent();
			RefreshVisibleCells();
		}

		/// <summary>
		/// Destroys every shown cell, so the data source builds them anew, and reloads the table at the
		/// next LateUpdate.
		/// </summary>
		public void ClearTable()
		{
			foreach (GameObject cell in _visibleCells.Values)
			{
				Destroy(cell);
			}
			_visibleCells.Clear();
			_requiresReload = true;
		}

		/// <summary>
		/// Asks the data source again for the sizes of the cells from index on and lays them out anew.
		/// </summary>
		public void NotifyCellDimensionsChanged(int index)
		{
			if (_dataSource == null || index < 0 || index >= _cellSizes.Count)
			{
				return;
			}

			for (int i = index; i < _cellSizes.Count; i++)
			{
				_cellSizes[i] = _dataSource.GetSizeForCellInTableView(this, i);
				_cellStarts[i + 1] = _cellStarts[i] + Length(_cellSizes[i]);
			}

			ResizeContent();
			foreach (KeyValuePair<int, GameObject> cell in _visibleCells)
			{
				PlaceCell(cell.Value.transform as RectTransform, cell.Key);
			}
			RefreshVisibleCells();
		}

		#region Axis

		/// <summary>
		/// The extent of a size along the scroll axis.
		/// </summary>
		protected abstract float Length(Vector2 size);

		/// <summary>
		/// Where a cell starting at start along the scroll axis sits in the content.
		/// </summary>
		protected abstract Vector2 CellPosition(float start);

		/// <summary>
		/// How far the content is scrolled along the axis, from 0 at the first cell.
		/// </summary>
		protected abstract float ScrollPosition { get; set; }

		/// <summary>
		/// The content size holding cells of the given total length.
		/// </summary>
		protected abstract Vector2 ContentSize(float totalLength);

		protected RectTransform Content
		{
			get { return ScrollRect.content; }
		}

		protected RectTransform Viewport
		{
			get { return ScrollRect.viewport != null ? ScrollRect.viewport : (RectTransform)transform; }
		}

		protected float ViewportLength
		{
			get { return Length(Viewport.rect.size); }
		}

		protected float TotalLength
		{
			get { return _cellStarts.Count > 0 ? _cellStarts[_cellStarts.Count - 1] : 0f; }
		}

		/// <summary>
		/// How far the content can scroll: the cells' length beyond the viewport, or 0.
		/// </summary>
		protected float ScrollableLength
		{
			get { return Mathf.Max(0f, TotalLength - ViewportLength); }
		}

		#endregion

		#region Unity

		private void LateUpdate()
		{
			if (_requiresReload)
			{
				ReloadData();
			}
			else if (ScrollPosition != _lastScrollPosition)
			{
				RefreshVisibleCells();
			}
		}

		#endregion

		#region Cells

		private ElementRecycler Recycler
		{
			get
			{
				if (_recycler == null)
				{
					_recycler = gameObject.GetOrAddComponent<ElementRecycler>();
					var container = new GameObject("ReusableCells", typeof(RectTransform)).GetComponent<RectTransform>();
					container.SetParent(transform, false);
					_recycler.ReusableElementsContainer = container;
				}
				return _recycler;
			}
		}

		private void ResizeContent()
		{
			if (Content != null)
			{
				Content.sizeDelta = ContentSize(TotalLength);
			}
		}

		private void RefreshVisibleCells()
		{
			float scroll = ScrollPosition;
			_lastScrollPosition = scroll;
			float viewEnd = scroll + ViewportLength;

			// Store the cells that left the viewport, then ask for the ones that entered it.
			var hidden = new List<int>();
			foreach (KeyValuePair<int, GameObject> cell in _visibleCells)
			{
				if (!IsCellVisible(cell.Key, scroll, viewEnd))
				{
					hidden.Add(cell.Key);
				}
			}
			for (int i = 0; i < hidden.Count; i++)
			{
				RecycleCell(hidden[i]);
			}

			if (_dataSource == null || Content == null)
			{
				return;
			}

			for (int i = 0; i < _cellSizes.Count; i++)
			{
				if (_visibleCells.ContainsKey(i) || !IsCellVisible(i, scroll, viewEnd))
				{
					continue;
				}

				GameObject cell = _dataSource.GetCellForIndexInTableView(this, i);
				if (cell == null)
				{
					continue;
				}
				cell.transform.SetParent(Content, false);
				PlaceCell(cell.transform as RectTransform, i);
				_visibleCells[i] = cell;
			}
		}

		private bool IsCellVisible(int index, float viewStart, float viewEnd)
		{
			return index < _cellSizes.Count && _cellStarts[index + 1] > viewStart && _cellStarts[index] < viewEnd;
		}

		private void PlaceCell(RectTransform cell, int index)
		{
			if (cell == null)
			{
				return;
			}
			cell.anchorMin = new Vector2(0f, 1f);
			cell.anchorMax = new Vector2(0f, 1f);
			cell.pivot = new Vector2(0f, 1f);
			cell.sizeDelta = _cellSizes[index];
			cell.anchoredPosition = CellPosition(_cellStarts[index]);
		}

		private void RecycleCell(int index)
		{
			GameObject cell = _visibleCells[index];
			_visibleCells.Remove(index);
			if (cell != null)
			{
				Recycler.StoreElementForReuse(cell);
			}
		}

		private void RecycleAllCells()
		{
			foreach (int index in new List<int>(_visibleCells.Keys))
			{
				RecycleCell(index);
			}
		}

		#endregion
	}
}
