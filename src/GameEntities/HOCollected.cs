using System.Collections.Generic;
using Engine.MapSystem;
using Engine.MathEx;
using Engine.SoundSystem;

namespace GameEntities
{
	public delegate void DynamicEventDelegate( Dynamic entity );

	/// <summary>
	/// The game's base of live objects.
	/// </summary>
	public class Dynamic : MapObject
	{
	}

	/// <summary>
	/// How an object moves along its path.
	/// </summary>
	public enum MoveTypes
	{
		/// <summary>
		/// It does not move.
		/// </summary>
		None,
		/// <summary>
		/// Along its path to the end and back.
		/// </summary>
		Round,
		/// <summary>
		/// Along its path to the end, where it stays.
		/// </summary>
		AllForward,
	}

	/// <summary>
	/// An object of the scene that the player clicks, collects or sets moving. It ticks from its creation.
	/// </summary>
	public class HOCollected : Dynamic
	{
		/// <summary>
		/// How far a moving object goes in a second.
		/// </summary>
		const float PathSpeed = 2.0f;

		MoveTypes moveOnPath;
		readonly List<Vec3> route = new List<Vec3>();

		public HOCollected()
		{
			Path = new List<Vec3>();
			AddTimer();
		}

		/// <summary>
		/// A click reaches Click only while it is true.
		/// </summary>
		public bool Enabled { get; set; }

		public bool Collected { get; set; }

		public int Status { get; set; }

		public float HorizontalValue { get; set; }

		/// <summary>
		/// The points of the object's path, which the map gives it.
		/// </summary>
		public List<Vec3> Path { get; private set; }

		/// <summary>
		/// The animation the object now plays.
		/// </summary>
		public string Animation { get; private set; }

		public event DynamicEventDelegate Click;

		public event DynamicEventDelegate TrackFinished;

		public event DynamicEventDelegate DoAction;

		public event DynamicEventDelegate AnimFinished;

		/// <summary>
		/// Sets the object moving along its path from where it stands; at the end it stops and raises
		/// TrackFinished once.
		/// </summary>
		public MoveTypes MoveOnPath
		{
			get { return moveOnPath; }
			set
			{
				moveOnPath = value;
				route.Clear();
				if( value == MoveTypes.None )
					return;
				route.AddRange( Path );
				if( value == MoveTypes.Round )
				{
					for( int n = Path.Count - 2; n >= 0; n-- )
						route.Add( Path[ n ] );
					route.Add( Position );
				}
			}
		}

		/// <summary>
		/// Collected, and gone from the scene.
		/// </summary>
		public void ObjectCollected()
		{
			Collected = true;
			Enabled = false;
			Visible = false;
		}

		public void PlaySound( string name )
		{
			PlaySound( name, 1 );
		}

		public void PlaySound( string name, float volume )
		{
			SoundWorld.Instance.Play( name, volume, false );
		}

		public void SetAnimation( string name, bool loop )
		{
			Animation = name;
		}

		/// <summary>
		/// The player clicks the object; false when it is not enabled.
		/// </summary>
		public bool RaiseClick()
		{
			if( !Enabled )
				return false;
			if( Click != null )
				Click( this );
			return true;
		}

		public void RaiseTrackFinished()
		{
			if( TrackFinished != null )
				TrackFinished( this );
		}

		public void RaiseDoAction()
		{
			if( DoAction != null )
				DoAction( this );
		}

		/// <summary>
		/// The engine: the animation has ended.
		/// </summary>
		public void RaiseAnimFinished()
		{
			if( AnimFinished != null )
				AnimFinished( this );
		}

		protected override void OnTick()
		{
			base.OnTick();
			if( moveOnPath == MoveTypes.None )
				return;

			float step = PathSpeed * TickDelta;
			while( route.Count != 0 && step > 0 )
			{
				Vec3 way = route[ 0 ] - Position;
				float length = way.Length();
				if( length <= step )
				{
					Position = route[ 0 ];
					route.RemoveAt( 0 );
					step -= length;
				}
				else
				{
					Position = Position + way * ( step / length );
					step = 0;
				}
			}

			if( route.Count == 0 )
			{
				moveOnPath = MoveTypes.None;
				RaiseTrackFinished();
			}
		}
	}
}
