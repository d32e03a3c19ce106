// Engine stand-in: a plain Transform (hierarchy, position, rotation, scale) for the game's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentField;
            set
            {
                // Only world position and rotation are kept across reparenting here, where Unity
                // also adjusts localScale to keep the world scale.
                Vector3 p = position;
                Quaternion r = rotation;
                SetParentLocal(value);
                position = p;
                rotation = r;
            }
        }

        internal void SetParentLocal(Transform p)
        {
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
        }

        public Transform root => parentField == null ? this : parentField.root;

        public Vector3 lossyScale => parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale);

        public Vector3 position
        {
            get => parentField == null ? localPosition
                : parentField.position + parentField.rotation * Vector3.Scale(parentField.lossyScale, localPosition);
            set
            {
                if (parentField == null) { localPosition = value; return; }
                Vector3 s = parentField.lossyScale;
                Vector3 v = Quaternion.Inverse(parentField.rotation) * (value - parentField.position);
                localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parentField == null ? localRotation : parentField.rotation * localRotation;
            set => localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public void Translate(Vector3 translation) => position += rotation * translation;

        internal void Collect(List<GameObject> all)
        {
            all.Add(gameObject);
            foreach (var c in children) c.Collect(all);
        }
    }
}
