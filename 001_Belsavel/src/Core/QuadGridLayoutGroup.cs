/*
 * Positions this object's children on a grid by child index. The layout runs once in Start, which
 * also runs in edit mode, so later changes to the children need an explicit ExecuteGridLayout
 * call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class QuadGridLayoutGroup : MonoBehaviour
    {

        [SerializeField]
        private GridLayoutGroup.Axis _startingAxis;
        [SerializeField]
        private Vector2 _cellSize = Vector2.one;
        [SerializeField]
        private Vector2 _spacing = Vector2.zero;
        [SerializeField]
        [Range(1, 20)] private int _columns = 4;

        public int Columns
        {
            get { return _columns; }
        }

        private void Start()
        {
            ExecuteGridLayout();

        }

        public void ExecuteGridLayout()
        {
            float x = 0;
            float y = 0;
            
            Vector3 originPos = Vector3.zero;
            
            var childCount = gameObject.transform.childCount;

            for (int i = 0; i < childCount; ++i)
            {
                IntVector2 coords = ConvertIndexToCoord(i);
                x = coords.x * _spacing.x;
                y = coords.y * _spacing.y;
                Vector3 newPosition = originPos;
                // Each step adds cell size plus spacing, rows go down along negative Y and Z stays
                // 0; with cell size 1, spacing 0.5 and 4 columns, child 5 lands at (1.5, -1.5, 0).
                newPosition.x += (coords.x * _cellSize.x) + x;
                newPosition.y += -((coords.y * _cellSize.y) + y);
                Transform t = gameObject.transform.GetChild(i);
                t.localPosition = newPosition;
            }
        }
        
        public IntVector2 ConvertIndexToCoord(int index)
        {
            if (_startingAxis == GridLayoutGroup.Axis.Horizontal)
                return IntVector2.Of(index % _columns, index / _columns);
                        
            // On the vertical axis the index fills down first and _columns acts as the count per
            // column, so with 4, child 6 maps to (1, 2) instead of (2, 1); the Range attribute
            // keeps the divisor at least 1 in the inspector.
            return IntVector2.Of(index / _columns, index % _columns);
        }
    }
}
