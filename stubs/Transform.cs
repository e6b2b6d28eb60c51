/*
 * Plain world fields, so moving a parent leaves its children in place, unlike Unity.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    // Stand-in for UnityEngine.Transform: a world position, euler angles and the parent chain.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        internal readonly List<Transform> children = new();
        private Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }
    }
}
