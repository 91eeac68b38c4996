// A stand-in for the NeoAxis 1.x engine (Engine.PhysicsSystem), written for this project from what the
// level 9 scripts call. There is no simulation: the host reports when two bodies touch.
using System.Collections.Generic;
using Engine.MathEx;

namespace Engine.PhysicsSystem
{
	public delegate void CollisionDelegate( ref CollisionEvent collisionEvent );

	public struct CollisionEvent
	{
		public Shape ThisShape;
		public Shape OtherShape;
	}

	public class Shape
	{
		internal Shape( Body body )
		{
			Body = body;
		}

		public Body Body { get; private set; }
	}

	public class Body
	{
		readonly Shape shape;

		public Body()
		{
			shape = new Shape( this );
		}

		public string Name { get; set; }

		public bool Static { get; set; }

		public Vec3 LinearVelocity { get; set; }

		public float LinearDamping { get; set; }

		public Vec3 AngularVelocity { get; set; }

		public float AngularDamping { get; set; }

		public event CollisionDelegate Collision;

		/// <summary>
		/// The host reports that this body touches the other: each of the two hears of it.
		/// </summary>
		public void RaiseCollision( Body other )
		{
			CollisionEvent thisSide = new CollisionEvent { ThisShape = shape, OtherShape = other.shape };
			if( Collision != null )
				Collision( ref thisSide );
			CollisionEvent otherSide = new CollisionEvent { ThisShape = other.shape, OtherShape = shape };
			if( other.Collision != null )
				other.Collision( ref otherSide );
		}
	}

	/// <summary>
	/// The bodies of a map object.
	/// </summary>
	public class PhysicsModel
	{
		public PhysicsModel()
		{
			Bodies = new List<Body>();
		}

		public List<Body> Bodies { get; private set; }

		public Body GetBody( string name )
		{
			return Bodies.Find( delegate( Body body ) { return body.Name == name; } );
		}
	}
}
