using System.IO;
using System.Linq;
using Engine.EntitySystem;
using GameEntities;
using Level9;
using Xunit;

// The engine's statics (GameMap.Instance, Entities.Instance, ...) are shared: one test at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Tests
{
	/// <summary>
	/// A fresh level 9 for each test, loaded and played through the example's session.
	/// </summary>
	public abstract class LevelTest
	{
		StringWriter output;
		Session session;

		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts from a freshly loaded
		/// level in normal mode.
		/// </summary>
		protected LevelTest()
		{
			Load( false );
		}

		/// <summary>
		/// Tests call this again mid-test to start over on a new level, with a new writer and
		/// session.
		/// </summary>
		protected void Load( bool easyMode )
		{
			output = new StringWriter();
			session = new Session( output, easyMode );
		}

		protected GameMap Map
		{
			get { return session.Map; }
		}

		/// <summary>
		/// What the session wrote since the last call.
		/// </summary>
		protected string Out()
		{
			string text = output.ToString();
			// Clearing the buffer means the next call sees only later text, which DoesNotContain
			// checks rely on.
			output.GetStringBuilder().Clear();
			return text;
		}

		protected void Play( params string[] lines )
		{
			foreach( string line in lines )
				session.Play( line );
		}

		protected void Click( params string[] names )
		{
			foreach( string name in names )
				Play( "click " + name );
		}

		protected static HOCollected Item( string name )
		{
			return (HOCollected)Entities.Instance.GetByName( name );
		}

		protected static string[] Numbered( string format, int count )
		{
			return Enumerable.Range( 1, count ).Select( n => string.Format( format, n ) ).ToArray();
		}

		protected GameMap.Note Note( string key )
		{
			// Null when no note has this key.
			return Map.Notes.FirstOrDefault( note => note.Key == key );
		}
	}
}
