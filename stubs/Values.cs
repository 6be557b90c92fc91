// Engine stand-in: the vector and rotation values the scripts use, with just the operations they
// need; System.Numerics does the math.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right
		{
			get { return new Vector3(1, 0, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public float magnitude
		{
			get { return Numerics.Length(); }
		}

		internal N.Vector3 Numerics
		{
			get { return new N.Vector3(x, y, z); }
		}

		internal static Vector3 From(N.Vector3 v)
		{
			return new Vector3(v.X, v.Y, v.Z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return From(a.Numerics + b.Numerics);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return From(a.Numerics - b.Numerics);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return From(a.Numerics * d);
		}
	}

	public struct Quaternion
	{
		N.Quaternion value;

		public static Quaternion identity
		{
			get { return new Quaternion { value = N.Quaternion.Identity }; }
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			return Vector3.From(N.Vector3.Transform(point.Numerics, rotation.value));
		}

		/// <summary>The rotation that turns the forward axis to forward, keeping up above.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			// A zero forward vector, or one pointing straight up or down, yields NaN here, while
			// Unity still returns a finite rotation.
			N.Vector3 z = N.Vector3.Normalize(forward.Numerics);
			N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
			N.Vector3 y = N.Vector3.Cross(z, x);
			N.Matrix4x4 axes = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
			return new Quaternion { value = N.Quaternion.CreateFromRotationMatrix(axes) };
		}
	}
}
