// Stand-in for Unity's Transform and RectTransform: local values, world values along the parent chain, children and lookup by name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		internal Transform p;
		internal List<Transform> kids = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position
		{
			get { return (object)p == null ? lp : p.TransformPoint(lp); }
			set { lp = (object)p == null ? value : p.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return (object)p == null ? lr : p.rotation * lr; }
			set { lr = (object)p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		// A zero vector keeps the rotation.
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { if (value.magnitude > 1e-6f) rotation = Quaternion.LookRotation(value); }
		}
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		internal Vector3 WorldScale { get { return (object)p == null ? ls : Vector3.Scale(p.WorldScale, ls); } }

		public Transform parent { get { return p; } set { SetParent(value); } }
		public Transform root { get { return (object)p == null ? this : p.root; } }
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }
		public int GetSiblingIndex() { return (object)p == null ? World.Roots().IndexOf(go) : p.kids.IndexOf(this); }

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			if ((object)parent == p) return;
			Vector3 pos = position, scale = WorldScale;
			Quaternion rot = rotation;
			var before = World.Snapshot(go);
			if ((object)p != null) p.kids.Remove(this);
			p = parent;
			if ((object)parent != null) parent.kids.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				ls = (object)parent == null ? scale : Div(scale, parent.WorldScale);
			}
			World.Apply(before);
		}

		// A direct child by name; "A/B" goes down through the children.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.kids.Find(k => k.go._name == part);
				if ((object)t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 w = lr * Vector3.Scale(ls, position) + lp;
			return (object)p == null ? w : p.TransformPoint(w);
		}
		public Vector3 InverseTransformPoint(Vector3 position)
		{
			if ((object)p != null) position = p.InverseTransformPoint(position);
			return Div(Quaternion.Inverse(lr) * (position - lp), ls);
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) lr = lr * q;
			else rotation = q * rotation;
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		// In self space: along the object's own axes.
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Plain stored values: unlike Unity, setting them moves or resizes nothing.
		/// </summary>
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
	}
}
