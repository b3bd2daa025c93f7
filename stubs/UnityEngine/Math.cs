// A stand-in for the Unity engine (not the engine): its vector, colour and maths types.
using System;

namespace UnityEngine{
	public struct Vector2 {
		public float x, y;

		public Vector2(float x_, float y_){
			x = x_;
			y = y_;
		}

		public static implicit operator Vector3(Vector2 v){
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		/// <summary>
		/// These are writable static fields in this stub, unlike Unity, where they are read-only
		/// properties, so assigning to one here would change it for every later use.
		/// </summary>
		public static Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 one = new Vector3(1, 1, 1);
		public static Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x_, float y_, float z_){
			x = x_;
			y = y_;
			z = z_;
		}

		public static Vector3 Scale(Vector3 a, Vector3 b){
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 Min(Vector3 a, Vector3 b){
			return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
		}

		public static Vector3 Max(Vector3 a, Vector3 b){
			return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float f){
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4(float x_, float y_, float z_, float w_){
			x = x_;
			y = y_;
			z = z_;
			w = w_;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r_, float g_, float b_, float a_){
			r = r_;
			g = g_;
			b = b_;
			a = a_;
		}
	}

	public static class Mathf {
		public static float Infinity = float.PositiveInfinity;

		public static float Sqrt(float f){
			return (float)Math.Sqrt(f);
		}

		public static float Pow(float f, float p){
			return (float)Math.Pow(f, p);
		}

		public static float Abs(float f){
			return Math.Abs(f);
		}

		/// <summary>
		/// Math.Clamp throws when min is greater than max, unlike Unity's Mathf.Clamp, which
		/// returns one of the bounds instead of throwing.
		/// </summary>
		public static int Clamp(int value, int min, int max){
			return Math.Clamp(value, min, max);
		}

		public static int FloorToInt(float f){
			return (int)Math.Floor(f);
		}
	}

	public static class Time {
		/// <summary>
		/// Set by MonoBehaviour.RunFrame, the host's part.
		/// </summary>
		public static float time;
		public static float deltaTime;
	}
}
