// Stand-in for the Unity engine: Transform (hierarchy and parent-child math) and RectTransform (stored layout values).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        internal protected Transform() { }

        /// <summary>
        /// Only this transform's own local setters and SetParent set this flag; moving or rotating
        /// a parent leaves its children's flag false, whereas Unity sets it on them too.
        /// </summary>
        public bool hasChanged { get; set; }

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null)
                    t = t.parentTransform;
                return t;
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Walks a copy of the child list, so reparenting children inside a foreach still visits
        /// each of them, whereas Unity's enumerator reads live indices and skips some.
        /// </summary>
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTransform)
                return;
            for (Transform t = p; t != null; t = t.parentTransform)
                if (t == this)
                {
                    Debug.LogError("Cannot make a transform a child of itself or its children.");
                    return;
                }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            int handle = go.Root.sceneHandle;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null)
                p.children.Add(this);
            else
                go.sceneHandle = handle;
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            hasChanged = true;
            go.RefreshTree();
        }

        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.parentTransform)
                if (t == p)
                    return true;
            return false;
        }

        // A child by name, or a path of names separated by '/'.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                    if (child.go.name == part)
                    {
                        next = child;
                        break;
                    }
                if (next == null)
                    return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }

        internal List<Transform> SelfAndDescendants()
        {
            List<Transform> list = new List<Transform>();
            list.Add(this);
            for (int i = 0; i < list.Count; i++)
                list.AddRange(list[i].children);
            return list;
        }

        // Hands hierarchy and values to the RectTransform that replaces this Transform.
        internal void MoveTo(Transform other)
        {
            other.parentTransform = parentTransform;
            if (parentTransform != null)
                parentTransform.children[parentTransform.children.IndexOf(this)] = other;
            other.children.AddRange(children);
            foreach (Transform child in children)
                child.parentTransform = other;
            children.Clear();
            other.localPos = localPos;
            other.localRot = localRot;
            other.localScl = localScl;
            destroyed = true;
        }

        /// <summary>
        /// A root transform always reports 0 here and ignores SetSiblingIndex, whereas Unity orders
        /// root objects within their scene.
        /// </summary>
        public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null)
                return;
            List<Transform> list = parentTransform.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; hasChanged = true; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; hasChanged = true; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.localToWorldMatrix.MultiplyPoint3x4(localPos); }
            set { localPosition = parentTransform == null ? value : parentTransform.worldToLocalMatrix.MultiplyPoint3x4(value); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPos, localRot, localScl);
                return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
            }
        }
        public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

        public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint3x4(p); }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p) { return worldToLocalMatrix.MultiplyPoint3x4(p); }
        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 TransformVector(Vector3 v) { return localToWorldMatrix.MultiplyVector(v); }
        public Vector3 InverseTransformVector(Vector3 v) { return worldToLocalMatrix.MultiplyVector(v); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
                localRotation = localRot * q;
            else
                rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self)
                localRotation = localRot * Quaternion.AngleAxis(angle, axis);
            else
                rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir != Vector3.zero)
                rotation = Quaternion.LookRotation(dir, worldUp);
        }
    }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public enum Edge { Left, Right, Top, Bottom }

        Vector2 anchorMinValue = new Vector2(0.5f, 0.5f), anchorMaxValue = new Vector2(0.5f, 0.5f);
        Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        RectTransform() { }

        /// <summary>
        /// Setting the anchors only stores them and leaves localPosition where it was, so
        /// anchoredPosition shifts instead. In Unity, anchoredPosition is kept and the rectangle
        /// moves to the new anchors. Likewise, resizing a parent here leaves its children's
        /// localPosition unchanged.
        /// </summary>
        public Vector2 anchorMin { get { return anchorMinValue; } set { anchorMinValue = value; } }
        public Vector2 anchorMax { get { return anchorMaxValue; } set { anchorMaxValue = value; } }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get { return sizeDeltaValue; } set { sizeDeltaValue = value; } }

        // Where the anchors put the pivot in the parent's rectangle (the origin without a RectTransform parent).
        Vector2 AnchorReference
        {
            get
            {
                RectTransform p = parent as RectTransform;
                if (p == null)
                    return Vector2.zero;
                Rect pr = p.rect;
                Vector2 a = anchorMinValue + Vector2.Scale(anchorMaxValue - anchorMinValue, pivot);
                return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
            }
        }

        public Vector2 anchoredPosition
        {
            get { Vector3 lp = localPosition; return new Vector2(lp.x, lp.y) - AnchorReference; }
            set { Vector2 p = value + AnchorReference; localPosition = new Vector3(p.x, p.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { Vector2 a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); }
            set { anchoredPosition = new Vector2(value.x, value.y); localPosition = new Vector3(localPosition.x, localPosition.y, value.z); }
        }

        Vector2 Size
        {
            get
            {
                RectTransform p = parent as RectTransform;
                Vector2 stretch = p == null ? Vector2.zero : Vector2.Scale(p.Size, anchorMaxValue - anchorMinValue);
                return sizeDeltaValue + stretch;
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = Size;
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDeltaValue, pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                sizeDeltaValue -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - pivot);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDeltaValue, Vector2.one - pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                sizeDeltaValue += offset;
                anchoredPosition += Vector2.Scale(offset, pivot);
            }
        }

        static float Part(Vector2 v, int axis) { return axis == 0 ? v.x : v.y; }
        static Vector2 WithAxis(Vector2 v, int axis, float value) { return axis == 0 ? new Vector2(value, v.y) : new Vector2(v.x, value); }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            RectTransform p = parent as RectTransform;
            int i = (int)axis;
            float parentSize = p == null ? 0f : Part(p.Size, i);
            sizeDeltaValue = WithAxis(sizeDeltaValue, i, size - parentSize * (Part(anchorMaxValue, i) - Part(anchorMinValue, i)));
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            anchorMinValue = WithAxis(anchorMinValue, axis, end ? 1f : 0f);
            anchorMaxValue = WithAxis(anchorMaxValue, axis, end ? 1f : 0f);
            sizeDeltaValue = WithAxis(sizeDeltaValue, axis, size);
            float pv = Part(pivot, axis);
            anchoredPosition = WithAxis(anchoredPosition, axis, end ? -inset - size * (1f - pv) : inset + size * pv);
        }

        void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++)
                fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }
    }
}
