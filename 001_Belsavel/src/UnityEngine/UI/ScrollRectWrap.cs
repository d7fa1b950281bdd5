/*
 * Drives a scroll view that reuses a fixed set of child cells. Dragging, wheel scrolling, paging
 * and flinging all lead into SetContentAnchoredPosition. That method moves every child by the same
 * delta, then moves any child that no longer overlaps the root content to the opposite end of the
 * strip. Each such move shifts a window of element indices forward or back, wrapping around the
 * total element count, and fires hide, show and range-changed events. Awake needs rootContent
 * assigned, and Initialize must run once the cells exist, before any scrolling. LateUpdate
 * advances paging and slows down flings each frame.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using Belsavel.Core;

namespace UnityEngine.UI
{
  [ExecuteInEditMode]
  [RequireComponent(typeof(RectTransform))]
  [SelectionBase]
  public class ScrollRectWrap :
    UIBehaviour,
    ICanvasElement,
    IScrollHandler,
    IBeginDragHandler,
    IDragHandler,
    IEndDragHandler,
    IInitializePotentialDragHandler
  {
    /// <summary>
    /// Carries the first and last visible element indices after cells are moved; both wrap around
    /// the total, so start can exceed end (10 elements, 4 cells, start 8 gives 8 and 1).
    /// </summary>
    [Serializable]
    public class ScrollVisibleRange : UnityEvent<Int32,Int32>
    {
    }

    /// <summary>
    /// Carries an element index together with the cell GameObject that now shows it or has just
    /// stopped showing it.
    /// </summary>
    [Serializable]
    public class ScrollElementChange : UnityEvent<Int32, GameObject>
    {
    }

    public enum ScrollType
    {
      Horizontal,
      Vertical
    }

    /// <summary>
    /// Parent of the reused cells; its GridLayoutGroup supplies cell size and spacing, and overlap
    /// tests against it decide when a cell is moved.
    /// </summary>
    [SerializeField]
    private RectTransform m_rootContent;
    /// <summary>
    /// Its anchored position stands for the scroll position; Initialize resets it to the root's
    /// first child, and IsActive is false while it is null.
    /// </summary>
    [SerializeField]
    private RectTransform m_contentHead;
    [SerializeField]
    private Boolean m_Inertia = true;
    /// <summary>
    /// LateUpdate multiplies velocity by this value raised to the frame time, so 0.135 leaves about
    /// 13.5% of the speed after one second.
    /// </summary>
    [SerializeField]
    private Single m_DecelerationRate = 0.135f; // Only used when inertia is enabled
    [SerializeField]
    private Single m_ScrollSensitivity = 1.0f;
    [SerializeField]
    private ScrollType m_scrollType = ScrollType.Horizontal;
    /// <summary>
    /// Blocks only drag and wheel input; PageBack, PageForward and a fling already under way still
    /// move the content.
    /// </summary>
    [SerializeField]
    private Boolean m_draggingDisabled = false;
    [SerializeField]
    private ScrollVisibleRange m_OnElementRangeChanged = new ScrollVisibleRange();
    [SerializeField]
    private ScrollElementChange m_OnElementHide = new ScrollElementChange();
    [SerializeField]
    private ScrollElementChange m_OnElementShow = new ScrollElementChange();

    private RectTransform m_ViewRect;
    private Vector2 m_Velocity;
    /// <summary>
    /// Drag snapshot: OnDrag places content at the start position plus the cursor's offset from
    /// here, so drag positions are absolute rather than summed.
    /// </summary>
    private Vector2 m_PointerStartLocalCursor = Vector2.zero;
    private Vector2 m_ContentStartPosition = Vector2.zero;
    private Boolean m_Dragging;

    /// <summary>
    /// Scales the end-of-drag velocity, which is the whole drag displacement and not a per-second
    /// rate: at 1, a 300-unit drag starts a fling of 300 units per second.
    /// </summary>
    [SerializeField]
    private Single _flingMultiplier = 1f;
    [SerializeField]
    private Single _pageSmoothTime = 0.1f;

    private Boolean _isPaging;
    /// <summary>
    /// Last position applied while dragging or paging; drag start and the first page call seed it
    /// from ContentHead, and paging eases from it toward _pageTarget.
    /// </summary>
    private Vector2 _tempAnchorPosition;
    /// <summary>
    /// Gains one cell offset per page call, so three quick PageForward calls aim three cells ahead.
    /// </summary>
    private Vector2 _pageTarget = Vector2.zero;
    private Vector2 _pageVelocity = Vector2.zero;

    /// <summary>
    /// Spans between the outermost child anchors along x and y, recomputed on every move; they feed
    /// the jump distance for moved cells.
    /// </summary>
    private Single _cellRowLength;
    private Single _cellColumnLength;
    private GridLayoutGroup _layout;

    /// <summary>
    /// _rangeStart and _rangeEnd are the element indices shown by the head and tail cells, kept
    /// within 0 to _totalElements - 1.
    /// </summary>
    private Int32 _rangeStart;
    private Int32 _rangeEnd;
    /// <summary>
    /// Sibling indices of the head and tail cells; they rotate through childCount, so cells are
    /// never reordered in the hierarchy.
    /// </summary>
    private Int32 _childHeadIndex;
    private Int32 _childTailIndex;
    private Int32 _totalElements;

    /// <summary>
    /// Set by Rebuild at PostLayout; once true, EnsureLayoutHasRebuilt stops forcing canvas updates
    /// until the next disable.
    /// </summary>
    [System.NonSerialized]
    private Boolean m_HasRebuiltLayout = false;

    public RectTransform rootContent
    {
      get { return m_rootContent; }
    }

    public RectTransform ContentHead
    {
      get { return m_contentHead; }
      set { m_contentHead = value; }
    }

    public Boolean inertia
    {
      get { return m_Inertia; }
      set { m_Inertia = value; }
    }

    public Single decelerationRate
    {
      get { return m_DecelerationRate; }
      set { m_DecelerationRate = value; }
    }

    public Single scrollSensitivity
    {
      get { return m_ScrollSensitivity; }
      set { m_ScrollSensitivity = value; }
    }

    public ScrollVisibleRange onElementRangeChanged
    {
      get { return m_OnElementRangeChanged; }
      set { m_OnElementRangeChanged = value; }
    }

    public ScrollElementChange onElementDismissed
    {
      get { return m_OnElementHide; }
      set { m_OnElementHide = value; }
    }

    public ScrollElementChange onElementShow
    {
      get { return m_OnElementShow; }
      set { m_OnElementShow = value; }
    }

    private RectTransform viewRect
    {
      get
      {
        if (m_ViewRect == null)
        {
          m_ViewRect = transform as RectTransform;
        }

        return m_ViewRect;
      }
    }

    public Vector2 velocity
    {
      get { return m_Velocity; }
      set { m_Velocity = value; }
    }

    /// <summary>
    /// Step from one cell's anchor to the next along x, e.g. cell width 100 plus spacing 10 gives
    /// 110.
    /// </summary>
    private Single CellWidthOffset
    {
      get { return _layout.cellSize.x + _layout.spacing.x; }
    }

    private Single CellHeightOffset
    {
      get { return _layout.cellSize.y + _layout.spacing.y; }
    }

    private Single HorizontalOffset
    {
      // Jump for a moved cell: with four cells 110 apart, the row span is 330, and adding 110
      // gives 440, one step past the far end.
      get { return _cellRowLength + CellWidthOffset; }
    }

    private Single VerticalOffset
    {
      get { return _cellColumnLength + CellHeightOffset; }
    }

    protected override void Awake()
    {
      base.Awake();

      // Fetches the grid layout, or adds one; rootContent must already be assigned, because the
      // lookup goes through it.
      _layout = rootContent.GetComponent<GridLayoutGroup>();
      if (_layout == null)
      {
        _layout = rootContent.gameObject.AddComponent<GridLayoutGroup>();
      }
    }

    public void Initialize(Int32 totalElements)
    {
      Initialize(totalElements, 0);
    }

    /// <summary>
    /// Assumes the children are already in display order and that the first one shows
    /// startingElementIndex. totalElements must be positive, since zero makes the modulo throw.
    /// </summary>
    public void Initialize(Int32 totalElements, Int32 startingElementIndex)
    {
      m_contentHead = rootContent.FirstChild();
      _totalElements = totalElements;
      _childHeadIndex = 0;
      _childTailIndex = rootContent.childCount - 1;
      _rangeStart = startingElementIndex;
      _rangeEnd = (startingElementIndex + (rootContent.childCount - 1)) % _totalElements;
    }

    protected override void OnEnable()
    {
      base.OnEnable();
      // Registration makes the canvas call Rebuild, which sets m_HasRebuiltLayout.
      CanvasUpdateRegistry.RegisterCanvasElementForLayoutRebuild(this);
    }

    protected override void OnDisable()
    {
      CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this);
      // Cleared so that, after re-enabling, reads force a canvas update again until the layout is
      // rebuilt.
      m_HasRebuiltLayout = false;

      base.OnDisable();
    }

    public override Boolean IsActive()
    {
      return base.IsActive() && ContentHead != null;
    }

    protected void EnsureLayoutHasRebuilt()
    {
      // Forces a synchronous canvas update so that positions read next are current; it is skipped
      // while a layout rebuild is already running.
      if (!m_HasRebuiltLayout && !CanvasUpdateRegistry.IsRebuildingLayout())
      {
        Canvas.ForceUpdateCanvases();
      }
    }

    public virtual void StopMovement()
    {
      m_Velocity = Vector2.zero;
    }

    /// <summary>
    /// Pushes the target one cell along +x or +y. The first call in a page run seeds the start and
    /// target from ContentHead; later calls during the run only extend the target.
    /// </summary>
    public virtual void PageBack()
    {
      StopMovement();

      if (!_isPaging)
      {
        _tempAnchorPosition = ContentHead.anchoredPosition;
        _pageTarget = ContentHead.anchoredPosition;
      }

      _isPaging = true;

      if (m_scrollType == ScrollType.Horizontal)
      {
        _pageTarget.x += CellWidthOffset;
      }
      else
      {
        _pageTarget.y += CellHeightOffset;
      }
    }

    /// <summary>
    /// Mirror of PageBack: moves the target one cell along -x or -y.
    /// </summary>
    public virtual void PageForward()
    {
      StopMovement();

      if (!_isPaging)
      {
        _tempAnchorPosition = ContentHead.anchoredPosition;
        _pageTarget = ContentHead.anchoredPosition;
      }

      _isPaging = true;

      if (m_scrollType == ScrollType.Horizontal)
      {
        _pageTarget.x -= CellWidthOffset;
      }
      else
      {
        _pageTarget.y -= CellHeightOffset;
      }
    }

    public virtual void Rebuild(CanvasUpdate executing)
    {
      if (executing != CanvasUpdate.PostLayout)
      {
        return;
      }

      m_HasRebuiltLayout = true;
    }

    public virtual void LayoutComplete()
    {

    }

    public virtual void GraphicUpdateComplete()
    {
    }

    /// <summary>
    /// Wheel input moves the content directly and gives it no velocity, so a wheel turn never
    /// starts a fling.
    /// </summary>
    public virtual void OnScroll(PointerEventData data)
    {
      // Don't scroll if not active or dragging is disabled
      if (!IsActive() || m_draggingDisabled)
      {
        return;
      }

      EnsureLayoutHasRebuilt();

      Vector2 delta = data.scrollDelta;

      // Down is positive for scroll events, while in UI system up is positive.
      delta.y *= -1f;

      if (m_scrollType == ScrollType.Vertical)
      {
        if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
        {
          delta.y = delta.x;
        }

        delta.x = 0f;
      }

      if (m_scrollType == ScrollType.Horizontal)
      {
        // Uses whichever axis moved more, so an ordinary vertical wheel also drives a horizontal
        // list.
        if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
        {
          delta.x = delta.y;
        }

        delta.y = 0f;
      }

      Vector2 position = ContentHead.anchoredPosition;
      position += delta * m_ScrollSensitivity;
      SetContentAnchoredPosition(position);
    }

    public virtual void OnInitializePotentialDrag(PointerEventData eventData)
    {
      // A new press stops any fling that is running.
      m_Velocity = Vector2.zero;
    }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
      if (eventData.button != PointerEventData.InputButton.Left)
        return;

      if (!IsActive() || m_draggingDisabled)
        return;

      m_PointerStartLocalCursor = Vector2.zero;
      RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
      m_ContentStartPosition = ContentHead.anchoredPosition;
      // Baseline for the first drag delta in SetContentAnchoredPosition.
      _tempAnchorPosition = m_ContentStartPosition;

      m_Dragging = true;
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
      if (eventData.button != PointerEventData.InputButton.Left)
        return;

      if (m_draggingDisabled)
      {
        return;
      }

      m_Dragging = false;

      if (m_Inertia)
      {
        Vector2 pointerPositionAtEnd;
        // If the pointer can't be mapped into the view's plane, the drag ends with no fling.
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out pointerPositionAtEnd))
        {
          return;
        }

        // Based on total displacement from drag start, so a long slow drag flings as hard as a
        // fast one of equal length.
        m_Velocity = (pointerPositionAtEnd - m_PointerStartLocalCursor) * _flingMultiplier;
      }
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
      if (eventData.button != PointerEventData.InputButton.Left)
        return;

      if (!IsActive() || m_draggingDisabled)
        return;

      Vector2 localCursor;

      if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out localCursor))
        return;

      // Offset measured from the drag start, not from the last event, so missed events cause no
      // drift.
      Vector2 pointerPositionDelta = localCursor - m_PointerStartLocalCursor;

      Vector2 position = m_ContentStartPosition + pointerPositionDelta;

      SetContentAnchoredPosition(position);
    }

    /// <summary>
    /// Moves a cell that left past the left edge to just beyond the right end and advances the
    /// range; unlike the reverse move, it keeps the move without an overlap check.
    /// </summary>
    private Boolean MoveChildLeftToRight(RectTransform child)
    {
      // update child position
      Vector2 position = child.anchoredPosition;
      position.x += HorizontalOffset;
      child.anchoredPosition = position;

      ShiftRangeForward();

      return true;
    }

    /// <summary>
    /// Called for a cell that left on the right; the return value tells the caller whether the
    /// range moved.
    /// </summary>
    private Boolean MoveChildRightToLeft(RectTransform child)
    {
      // update child position
      Vector2 position = child.anchoredPosition;
      position.x -= HorizontalOffset;
      child.anchoredPosition = position;

      if (!rootContent.IsChildOverlapping(child))
      {
        // if we are out of range, this child would have overlapped with the previous child
        // undo our change and return.
        position.x += HorizontalOffset;
        child.anchoredPosition = position;
        return false;
      }

      ShiftRangeBack();

      return true;
    }

    /// <summary>
    /// Vertical counterpart: a cell above the root drops by VerticalOffset to below the others, and
    /// the range advances.
    /// </summary>
    private Boolean MoveChildTopToBottom(RectTransform child)
    {
      // update child position
      Vector2 position = child.anchoredPosition;
      position.y -= VerticalOffset;
      child.anchoredPosition = position;

      ShiftRangeForward();

      return true;
    }

    /// <summary>
    /// A cell below the root rises by VerticalOffset; the move is kept only if it lands overlapping
    /// the root.
    /// </summary>
    private Boolean MoveChildBottomToTop(RectTransform child)
    {
      // update child position
      Vector2 position = child.anchoredPosition;
      position.y += VerticalOffset;
      child.anchoredPosition = position;

      if (!rootContent.IsChildOverlapping(child))
      {
        // if we are out of range, this child would have overlapped with the previous child
        // undo our change and return.
        position.y -= VerticalOffset;
        child.anchoredPosition = position;
        return false;
      }

      ShiftRangeBack();

      return true;
    }

    /// <summary>
    /// Order matters: the head cell is hidden with the old start, then all indices step forward,
    /// then the former head, now the tail, is renamed and shown with the new end. Example: 4 cells,
    /// range 8 to 1, head child 0 gives range 9 to 2, head child 1, tail child 0 showing element 2.
    /// </summary>
    private void ShiftRangeForward()
    {
      onElementDismissed.Invoke(_rangeStart, rootContent.GetChild(_childHeadIndex).gameObject);

      _childHeadIndex = MathUtils.Wrap(_childHeadIndex + 1, 0, rootContent.childCount);
      _childTailIndex = MathUtils.Wrap(_childTailIndex + 1, 0, rootContent.childCount);

      _rangeStart = MathUtils.Wrap(_rangeStart + 1, 0, _totalElements);
      _rangeEnd = MathUtils.Wrap(_rangeEnd + 1, 0, _totalElements);

      GameObject go = rootContent.GetChild(_childTailIndex).gameObject;
      // Naming the cell after its element index makes the current mapping visible in the
      // hierarchy.
      go.name = _rangeEnd.ToString();

      onElementShow.Invoke(_rangeEnd, go);
    }

    private void ShiftRangeBack()
    {
      // Mirror of ShiftRangeForward: the tail is hidden with the old end, indices step back, and
      // the former tail becomes the head showing the new start.
      onElementDismissed.Invoke(_rangeEnd, rootContent.GetChild(_childTailIndex).gameObject);

      _childHeadIndex = MathUtils.Wrap(_childHeadIndex - 1, 0, rootContent.childCount);
      _childTailIndex = MathUtils.Wrap(_childTailIndex - 1, 0, rootContent.childCount);

      _rangeStart = MathUtils.Wrap(_rangeStart - 1, 0, _totalElements);
      _rangeEnd = MathUtils.Wrap(_rangeEnd - 1, 0, _totalElements);

      GameObject go = rootContent.GetChild(_childHeadIndex).gameObject;
      go.name = _rangeStart.ToString();

      onElementShow.Invoke(_rangeStart, go);
    }

    /// <summary>
    /// Sets the anchored position of the content
    /// </summary>
    /// <param name="position">Position.</param>
    protected virtual void SetContentAnchoredPosition(Vector2 position)
    {
      // Locks the off-axis coordinate to ContentHead, so only the scroll axis moves.
      if (m_scrollType != ScrollType.Horizontal)
      {
        position.x = ContentHead.anchoredPosition.x;
      }

      if (m_scrollType != ScrollType.Vertical)
      {
        position.y = ContentHead.anchoredPosition.y;
      }

      // calculate delta offset amount. use previous anchor position if pagin/scrollin
      // because they can overlap over slow framerates.
      Vector2 deltaOffset;
      if (m_Dragging || _isPaging)
      {
        deltaOffset = position - _tempAnchorPosition;
        _tempAnchorPosition = position;
      }
      else
      {
        // Wheel and fling measure from ContentHead itself, which moves together with the other
        // children in the loop below.
        deltaOffset = position - ContentHead.anchoredPosition;
      }

      Single minX, maxX;
      Single minY, maxY;
      // Seeded with opposite extremes so the first child sets both bounds.
      minX = minY = System.Single.MaxValue;
      maxX = maxY = System.Single.MinValue;

      Int32 children = rootContent.childCount;
      for (Int32 i = 0; i < children; i++)
      {
        RectTransform child = rootContent.GetChild(i) as RectTransform;
        // Every child, ContentHead included, moves by the same delta, so the cells keep their
        // spacing.
        child.anchoredPosition += deltaOffset;

        minX = System.Math.Min(minX, child.anchoredPosition.x);
        maxX = Mathf.Max(maxX, child.anchoredPosition.x);

        minY = Mathf.Min(minY, child.anchoredPosition.y);
        maxY = Mathf.Max(maxY, child.anchoredPosition.y);
      }

      // Recomputed before cells are moved so the jump distance fits the current strip; a single
      // horizontal row gives a column length of 0.
      _cellRowLength = maxX - minX;
      _cellColumnLength = maxY - minY;

      Boolean updatedChild = false;

      for (Int32 i = 0; i < children; i++)
      {
        RectTransform child = rootContent.GetChild(i) as RectTransform;
        // Only cells that no longer overlap the root get moved.
        if (rootContent.IsChildOverlapping(child))
        {
          continue;
        }

        // World offset from the root picks the edge a cell left by: a larger x offset means it
        // left sideways, and its sign picks left or right; otherwise y decides top or bottom.
        Vector2 posDelta = child.position - rootContent.position;

        if (Mathf.Abs(posDelta.x) > Mathf.Abs(posDelta.y))
        {
          if (posDelta.x <= 0f)
          {
            updatedChild |= MoveChildLeftToRight(child);
          }
          else
          {
            updatedChild |= MoveChildRightToLeft(child);
          }
        }
        else
        {
          if (posDelta.y > 0f)
          {
            updatedChild |= MoveChildTopToBottom(child);
          }
          else
          {
            updatedChild |= MoveChildBottomToTop(child);
          }
        }

      }

      if (updatedChild)
      {
        // Fires at most once per call, after all moves, with the final range.
        m_OnElementRangeChanged.Invoke(_rangeStart, _rangeEnd);
      }
    }

    protected virtual void LateUpdate()
    {
      if (!ContentHead)
        return;

      // While paging, fling velocity is ignored; page calls have already zeroed it.
      if (_isPaging)
      {
        Boolean finished = false;
        // Measured from the last applied position, which SetContentAnchoredPosition updates each
        // frame while paging.
        Vector2 anchorDifference = _pageTarget - _tempAnchorPosition;

        // set to end and finish transition if close enough
        if (anchorDifference.magnitude < 1f)
        {
          finished = true;
          SetContentAnchoredPosition(_pageTarget);
        }
        else
        {
          // Otherwise, use smooth damp and set to target
          // Moves part of the remaining distance toward the target each frame, paced by
          // _pageSmoothTime.
          Vector2 position = Vector2.SmoothDamp(_tempAnchorPosition, _pageTarget, ref _pageVelocity, _pageSmoothTime);
          SetContentAnchoredPosition(position);
        }

        if (finished)
        {
          _isPaging = false;
          _pageVelocity = Vector2.zero;
        }

      }
      else
      {
        EnsureLayoutHasRebuilt();

        // Unscaled time keeps flings moving even when the game's time scale is zero.
        var fDeltaTime = Time.unscaledDeltaTime;

        if (!m_Dragging && m_Velocity != Vector2.zero)
        {
          Vector2 position = ContentHead.anchoredPosition;
          for (Int32 axis = 0; axis < 2; axis++)
          {
            if (m_Inertia)
            {
              // At 60 fps with a rate of 0.135, each frame keeps 0.135^(1/60), about 0.967, of the
              // speed.
              m_Velocity[axis] *= Mathf.Pow(m_DecelerationRate, fDeltaTime);

              // Below one unit per second an axis stops, so the fling ends instead of creeping on.
              if (Mathf.Abs(m_Velocity[axis]) < 1)
                m_Velocity[axis] = 0;

              position[axis] += m_Velocity[axis] * fDeltaTime;
            }
            else
            {
              // Without inertia, any leftover velocity is cleared and the content stays put.
              m_Velocity[axis] = 0;
            }

          }

          // Nothing to apply once both axes have stopped.
          if (m_Velocity != Vector2.zero)
          {
            SetContentAnchoredPosition(position);
          }

        }
      }
    }

    Transform ICanvasElement.transform
    {
      get
      {
        return transform;
      }
    }

    Boolean ICanvasElement.IsDestroyed()
    {
      return IsDestroyed();
    }

  }
}
