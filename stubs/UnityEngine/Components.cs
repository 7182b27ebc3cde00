// Stand-in for the Unity engine (UnityEngine 4.6): renderers, camera, text mesh, audio and
// GUI textures without output (a played sound prints its clip's name), and the assets they hold.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture (string name) : base (name) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Material (string name) : base (name) { }
	}

	public class Sprite : Object
	{
		public Bounds bounds = new Bounds (Vector3.zero, Vector3.one);
		public Sprite (string name) : base (name) { }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) : base (name) { }
	}

	// bounds: localSize around the object's position, scaled with it.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		public Vector3 localSize = Vector3.one;
		public Bounds bounds { get { return transform.Box (Vector3.zero, localSize); } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute, playOnAwake, loop;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Engine.Print ("[sound] " + (clip == null ? "(no clip)" : clip.name));
		}
		public void Stop () { isPlaying = false; }
	}

	// Its screen rectangle: the transform's position as a fraction of the screen, plus pixelInset.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest (Vector3 screenPosition) { return GetScreenRect ().Contains (screenPosition); }
	}
}
