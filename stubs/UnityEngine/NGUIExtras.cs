// Stand-in for the engine members NGUI's UIViewport (src/UIViewport.cs) uses: Component.camera, and an orthographic Camera's rect, size and WorldToScreenPoint.
namespace UnityEngine
{
	public partial class Component
	{
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public partial class Camera
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1f;

		/// <summary>Pixels from the screen's bottom left, for an orthographic camera looking along z
		/// that shows orthographicSize world units above and below its centre within its rect.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float pixelsPerUnit = rect.height * Screen.height / (2f * orthographicSize);
			return new Vector3((rect.x + rect.width / 2f) * Screen.width + (p.x - c.x) * pixelsPerUnit,
				(rect.y + rect.height / 2f) * Screen.height + (p.y - c.y) * pixelsPerUnit, p.z - c.z);
		}
	}

	public partial struct Rect
	{
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect r && this == r; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ width.GetHashCode() >> 2 ^ height.GetHashCode() << 4; }
	}
}
