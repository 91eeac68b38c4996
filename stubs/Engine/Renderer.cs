// A stand-in for the NeoAxis 1.x engine (Engine.Renderer and Engine.SoundSystem), written for this project:
// nothing is drawn or heard here; a sound that plays is handed to the host through Log.
using System.Collections.Generic;

namespace Engine.Renderer
{
	/// <summary>
	/// The camera a frame is drawn with.
	/// </summary>
	public class Camera
	{
	}

	public class MeshObject
	{
		public MeshObject()
		{
			SubObjects = new List<SubObject>();
		}

		public List<SubObject> SubObjects { get; private set; }

		public class SubObject
		{
			public string MaterialName { get; set; }
		}
	}
}

namespace Engine.SoundSystem
{
	public class SoundWorld
	{
		public static readonly SoundWorld Instance = new SoundWorld();

		/// <summary>
		/// Plays the named sound once, or looped until Stop.
		/// </summary>
		public void Play( string name, float volume, bool loop )
		{
			Log.Info( ( loop ? "sound loop: " : "sound: " ) + name + ( volume != 1 ? ", volume " + volume : "" ) );
		}

		public void Stop( string name )
		{
			Log.Info( "sound stop: " + name );
		}
	}
}
