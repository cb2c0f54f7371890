// Stand-in for the Unity engine (not Unity's code): the built-in components that the scripts
// use. There is no art, sound or physics simulation here: these keep what the scripts set.
using System;

namespace UnityEngine
{
	/// <summary>Keeps the name of the clip last asked for.</summary>
	public class Animation : Behaviour
	{
		string clip;
		public bool Play(string animation) { clip = animation; return true; }
		public void CrossFade(string animation) => clip = animation;
		public bool IsPlaying(string name) => clip == name;
	}

	/// <summary>Velocity and forces are kept; nothing moves the body by them.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		const float fixedDeltaTime = 0.02f;

		/// <summary>A force for one physics step of a body of mass 1: the velocity changes by force
		/// times the step.</summary>
		public void AddForce(Vector3 force) => velocity += force * fixedDeltaTime;

		public void AddTorque(Vector3 torque) => angularVelocity += torque * fixedDeltaTime;
	}

	/// <summary>There is no sound device: nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public void Play() { }
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component { }

	public class GUITexture : Behaviour
	{
		public Color color;
	}

	/// <summary>A blank placeholder: there is no art, only the name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
