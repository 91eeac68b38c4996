// A stand-in for the NeoAxis 1.x engine (Engine.MathEx), written for this project: the maths that the
// level 9 scripts and GameEntities use, and no more.
using System;
using System.Globalization;

namespace Engine.MathEx
{
	/// <summary>
	/// A point or a direction in space.
	/// </summary>
	public struct Vec3
	{
		public float X;
		public float Y;
		public float Z;

		public Vec3( float x, float y, float z )
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static Vec3 operator +( Vec3 a, Vec3 b )
		{
			return new Vec3( a.X + b.X, a.Y + b.Y, a.Z + b.Z );
		}

		public static Vec3 operator -( Vec3 a, Vec3 b )
		{
			return new Vec3( a.X - b.X, a.Y - b.Y, a.Z - b.Z );
		}

		public static Vec3 operator *( Vec3 v, float s )
		{
			return new Vec3( v.X * s, v.Y * s, v.Z * s );
		}

		/// <summary>
		/// The vector turned by the rotation.
		/// </summary>
		public static Vec3 operator *( Vec3 v, Quat q )
		{
			// t = 2 (q.xyz x v); v' = v + w t + q.xyz x t
			float tx = 2 * ( q.Y * v.Z - q.Z * v.Y );
			float ty = 2 * ( q.Z * v.X - q.X * v.Z );
			float tz = 2 * ( q.X * v.Y - q.Y * v.X );
			return new Vec3(
				v.X + q.W * tx + ( q.Y * tz - q.Z * ty ),
				v.Y + q.W * ty + ( q.Z * tx - q.X * tz ),
				v.Z + q.W * tz + ( q.X * ty - q.Y * tx ) );
		}

		public static Vec3 Lerp( Vec3 from, Vec3 to, float amount )
		{
			return from + ( to - from ) * amount;
		}

		/// <summary>
		/// Reads "x y z".
		/// </summary>
		public static Vec3 Parse( string text )
		{
			string[] parts = text.Split( new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
			return new Vec3( float.Parse( parts[ 0 ], CultureInfo.InvariantCulture ),
				float.Parse( parts[ 1 ], CultureInfo.InvariantCulture ),
				float.Parse( parts[ 2 ], CultureInfo.InvariantCulture ) );
		}

		public float Length()
		{
			return (float)Math.Sqrt( X * X + Y * Y + Z * Z );
		}

		public Vec3 GetNormalize()
		{
			return this * ( 1 / Length() );
		}

		public override string ToString()
		{
			return string.Format( CultureInfo.InvariantCulture, "{0} {1} {2}", X, Y, Z );
		}
	}

	/// <summary>
	/// A rotation; new Quat() is no turn at all.
	/// </summary>
	public struct Quat
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Quat()
		{
			X = 0;
			Y = 0;
			Z = 0;
			W = 1;
		}

		public Quat( float x, float y, float z, float w )
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		/// <summary>
		/// The turn that points the X axis along the direction, with Z up.
		/// </summary>
		public static Quat FromDirectionZAxisUp( Vec3 direction )
		{
			float horizontal = (float)Math.Sqrt( direction.X * direction.X + direction.Y * direction.Y );
			float pitch = -(float)Math.Atan2( direction.Z, horizontal );
			float yaw = (float)Math.Atan2( direction.Y, direction.X );
			return new Angles( 0, pitch * Angles.DegreesPerRadian, yaw * Angles.DegreesPerRadian ).ToQuat();
		}

		public Angles ToAngles()
		{
			float roll = (float)Math.Atan2( 2 * ( W * X + Y * Z ), 1 - 2 * ( X * X + Y * Y ) );
			float pitch = (float)Math.Asin( Math.Clamp( 2 * ( W * Y - Z * X ), -1, 1 ) );
			float yaw = (float)Math.Atan2( 2 * ( W * Z + X * Y ), 1 - 2 * ( Y * Y + Z * Z ) );
			return new Angles( roll * Angles.DegreesPerRadian, pitch * Angles.DegreesPerRadian,
				yaw * Angles.DegreesPerRadian );
		}
	}

	/// <summary>
	/// A rotation as roll (about X), pitch (about Y) and yaw (about Z), in degrees, done in that order.
	/// </summary>
	public struct Angles
	{
		internal const float DegreesPerRadian = (float)( 180 / Math.PI );

		public float Roll;
		public float Pitch;
		public float Yaw;

		public Angles( float roll, float pitch, float yaw )
		{
			Roll = roll;
			Pitch = pitch;
			Yaw = yaw;
		}

		public Quat ToQuat()
		{
			double r = Roll / DegreesPerRadian / 2;
			double p = Pitch / DegreesPerRadian / 2;
			double y = Yaw / DegreesPerRadian / 2;
			double cr = Math.Cos( r ), sr = Math.Sin( r );
			double cp = Math.Cos( p ), sp = Math.Sin( p );
			double cy = Math.Cos( y ), sy = Math.Sin( y );
			return new Quat( (float)( sr * cp * cy - cr * sp * sy ), (float)( cr * sp * cy + sr * cp * sy ),
				(float)( cr * cp * sy - sr * sp * cy ), (float)( cr * cp * cy + sr * sp * sy ) );
		}

		public override string ToString()
		{
			return string.Format( CultureInfo.InvariantCulture, "{0} {1} {2}", Roll, Pitch, Yaw );
		}
	}

	/// <summary>
	/// A colour with alpha, each part from 0 to 1.
	/// </summary>
	public struct ColorValue
	{
		public float Red;
		public float Green;
		public float Blue;
		public float Alpha;

		public ColorValue( float red, float green, float blue, float alpha = 1 )
		{
			Red = red;
			Green = green;
			Blue = blue;
			Alpha = alpha;
		}

		public static ColorValue operator *( ColorValue color, float s )
		{
			return new ColorValue( color.Red * s, color.Green * s, color.Blue * s, color.Alpha * s );
		}
	}
}
