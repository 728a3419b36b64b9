// A stand-in for the Unity engine: physics bodies and colliders, renderers, sprites, textures,
// cameras, audio sources and text assets. There is no renderer: art is blank.
using System;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Component
	{
		internal virtual Vector2 Box => Vector2.zero;
		// The box scaled by the object's scale, around its position.
		public Bounds bounds => new Bounds(transform.position, new Vector3(Box.x * Math.Abs(transform.localScale.x), Box.y * Math.Abs(transform.localScale.y), 0));
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Box => size;
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents => size * 0.5f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
	}

	public class Material : Object
	{
		public Material(string name) { nm = name; }
	}

	public class Renderer : Component
	{
		public Material material;
		internal virtual Vector3 Size => Vector3.zero;
		public Bounds bounds => new Bounds(transform.position, new Vector3(Size.x * transform.localScale.x, Size.y * transform.localScale.y, 0));
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		internal override Vector3 Size => sprite.bounds.size;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public float pixelsPerUnit;
		public Sprite(Texture2D texture, float pixelsPerUnit) { this.texture = texture; this.pixelsPerUnit = pixelsPerUnit; }
		public Bounds bounds => new Bounds(Vector3.zero, new Vector3(texture.width / pixelsPerUnit, texture.height / pixelsPerUnit, 0));
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public float aspect = (float)Screen.width / Screen.height;
		// The camera of the active object tagged MainCamera.
		public static Camera main => Engine.Tagged("MainCamera")?.GetComponent<Camera>();
	}

	public class AudioSource : Behaviour { }

	public class TextAsset : Object
	{
		public string text;
	}
}
