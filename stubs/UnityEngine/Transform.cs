// Stand-in for the engine's Transform and RectTransform: a 2D hierarchy in which a child's world
// position is its parent's world position plus the parent's z-rotation and scale applied to
// localPosition.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Rotation is kept as a single z angle. Rotate ignores its x and y arguments, rotation and
    /// eulerAngles carry only z, and up can be set but not read, unlike Unity's full 3D Transform.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        internal float localAngle;
        public Vector3 localScale = Vector3.one;

        internal float worldAngle => (parentValue == null ? 0 : parentValue.worldAngle) + localAngle;
        public Vector3 lossyScale
        {
            get
            {
                if (parentValue == null) return localScale;
                Vector3 p = parentValue.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        internal static Vector3 Turn(Vector3 v, float degrees)
        {
            double a = degrees * Math.PI / 180.0, c = Math.Cos(a), s = Math.Sin(a);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }

        public Vector3 position
        {
            get
            {
                if (parentValue == null) return localPosition;
                Vector3 s = parentValue.lossyScale;
                return parentValue.position + Turn(new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z), parentValue.worldAngle);
            }
            set
            {
                if (parentValue == null) { localPosition = value; return; }
                Vector3 s = parentValue.lossyScale;
                Vector3 v = Turn(value - parentValue.position, -parentValue.worldAngle);
                localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(0, 0, worldAngle);
            set => localAngle = value.eulerAngles.z - (parentValue == null ? 0 : parentValue.worldAngle);
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 up
        {
            set => rotation = Quaternion.Euler(0, 0, (float)(Math.Atan2(-value.x, value.y) * 180.0 / Math.PI));
        }
        public void Rotate(float x, float y, float z) => localAngle += z;
        public void Rotate(Vector3 euler) => localAngle += euler.z;

        public Transform parent { get => parentValue; set => SetParent(value, true); }
        public Transform root => parentValue == null ? this : parentValue.root;
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            float angle = worldAngle;
            bool before = gameObject.activeInHierarchy;
            if (parentValue != null) parentValue.children.Remove(this);
            else Runtime.RemoveRoot(gameObject);
            parentValue = p;
            if (p != null) p.children.Add(this);
            else Runtime.AddRoot(gameObject);
            if (worldPositionStays)
            {
                position = pos;
                localAngle = angle - (p == null ? 0 : p.worldAngle);
            }
            bool after = gameObject.activeInHierarchy;
            if (!before && after) Runtime.Activated(gameObject);
            else if (before && !after) Runtime.Deactivated(gameObject);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parentValue == null ? 0 : parentValue.children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            if (parentValue == null) return;
            var list = parentValue.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
