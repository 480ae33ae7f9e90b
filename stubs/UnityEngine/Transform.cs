// Stand-in for the Unity engine: Transform and RectTransform, a plain hierarchy with local
// position, rotation and scale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// anchoredPosition here is simply localPosition's x and y; in Unity it is measured from the
	/// anchor reference point, so the two agree only when the anchors sit at the parent's pivot.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component
	{
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal IEnumerable<GameObject> Tree() { return new[] { gameObject }.Concat(children.SelectMany(c => c.Tree())); }

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
			if (!worldPositionStays) return;
			position = pos;
			rotation = rot;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void Translate(Vector3 translation, Space relativeTo) { position = position + (relativeTo == Space.World ? translation : rotation * translation); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}
}
