/*
 * Plays level 9 one text line at a time. The constructor loads the map and routes engine log lines
 * to the same writer. Play checks a line and turns it into a click, a map event, a collision,
 * world ticks or a notes report, then writes the new screen messages. Every line that is not blank
 * or a # comment is echoed first.
 */
using System;
using System.IO;
using Engine;
using Engine.EntitySystem;
using Engine.MapSystem;
using Engine.PhysicsSystem;
using Engine.Renderer;
using GameEntities;

namespace Level9
{
	/// <summary>
	/// Level 9 being played: takes the player's actions, a line each, and writes what the game screen would
	/// show (the screen messages), what the engine hands on (console commands, sounds, designer methods), and
	/// which object did not take an action.
	/// </summary>
	public class Session
	{
		readonly TextWriter output;
		readonly Camera camera = new Camera();

		public Session( TextWriter output, bool easyMode )
		{
			this.output = output;
			// This is set before Load so that anything logged while loading reaches the output,
			// and the ShowScreen that follows prints messages queued during the load.
			Log.Handler = output.WriteLine;
			Map = Level9Map.Load( easyMode );
			ShowScreen();
		}

		public GameMap Map { get; private set; }

		public void Play( string line )
		{
			line = line.Trim();
			if( line.Length == 0 || line.StartsWith( "#" ) )
				return;
			output.WriteLine( "> " + line );

			string[] words = line.Split( new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries );
			string name = words.Length > 1 ? words[ 1 ] : null;
			int count = 1;
			// Each verb except tick and notes needs exactly one name, and hit needs two. "tick"
			// ticks once and "tick 3" three times, while "tick x" is wrong. An unknown verb with
			// one name passes this check and is reported below.
			if( words.Length != ( words[ 0 ] == "hit" ? 3 : 2 ) && words[ 0 ] != "tick" && words[ 0 ] != "notes" ||
				words[ 0 ] == "tick" && name != null && !int.TryParse( name, out count ) )
			{
				output.WriteLine( "wrong line: " + line );
				return;
			}

			// Only HOCollected objects are found, so "click Water" reports no such object because
			// Water is a WaterPlane.
			HOCollected item = name != null ? Entities.Instance.GetByName( name ) as HOCollected : null;
			switch( words[ 0 ] )
			{
			case "click":
				if( item == null )
					output.WriteLine( name + ": no such object" );
				else if( !item.RaiseClick() )
					output.WriteLine( name + " is not enabled" );
				break;
			case "close":
				Map.RaiseDialogClosed( name );
				break;
			case "item":
				Map.RaiseInvertoryItemClick( name );
				break;
			case "cursor":
				Map.Cursor = name;
				break;
			case "skip":
				Map.RaiseSkip( name );
				break;
			case "action":
			case "anim":
				if( item == null )
					output.WriteLine( name + ": no such object" );
				else if( words[ 0 ] == "action" )
					item.RaiseDoAction();
				else
				{
					// The animation is printed after the handlers run, so it shows whatever they
					// set.
					item.RaiseAnimFinished();
					output.WriteLine( name + " plays " + item.Animation );
				}
				break;
			case "hit":
				Body body = FindBody( name );
				Body other = FindBody( words[ 2 ] );
				if( body == null || other == null )
					output.WriteLine( ( body == null ? name : words[ 2 ] ) + ": no such body" );
				else
					body.RaiseCollision( other );
				break;
			case "tick":
				for( int n = 0; n < count; n++ )
				{
					World.Instance.Tick();
					foreach( Entity entity in Entities.Instance.EntitiesCollection )
					{
						MapObject mapObject = entity as MapObject;
						if( mapObject != null )
							mapObject.RaiseRender( camera );
					}
				}
				break;
			case "notes":
				foreach( GameMap.Note note in Map.Notes )
					output.WriteLine( "note " + note.Key + ": " + note.Text.Replace( "\n", "\\n" ) + ( note.Strikeout ? " (struck out)" : "" ) );
				output.WriteLine( "progress: " + Map.ProgressCurrent + " of " + Map.ProgressTotal );
				output.WriteLine( "hint: " + Map.AvatarHelp );
				break;
			default:
				output.WriteLine( "unknown line: " + line );
				break;
			}
			// Wrong lines return before this, so their screen messages wait for the next handled
			// line.
			ShowScreen();
		}

		/// <summary>
		/// Hands the new screen messages to the screen, here the output.
		/// </summary>
		void ShowScreen()
		{
			foreach( string message in Map.ScreenMessages )
				output.WriteLine( "screen: " + message );
			Map.ScreenMessages.Clear();
		}

		/// <summary>
		/// A body of an object's physics model, or the collision body of a mesh attached to an object.
		/// </summary>
		static Body FindBody( string name )
		{
			foreach( Entity entity in Entities.Instance.EntitiesCollection )
			{
				MapObject mapObject = entity as MapObject;
				if( mapObject == null )
					continue;
				// Entities are searched in collection order, and within one entity the physics
				// model comes before attached meshes, so the first match wins.
				if( mapObject.PhysicsModel != null && mapObject.PhysicsModel.GetBody( name ) != null )
					return mapObject.PhysicsModel.GetBody( name );
				foreach( MapObjectAttachedObject attachedObject in mapObject.AttachedObjects )
				{
					MapObjectAttachedMesh mesh = attachedObject as MapObjectAttachedMesh;
					if( mesh != null && mesh.CollisionBody != null && mesh.CollisionBody.Name == name )
						return mesh.CollisionBody;
				}
			}
			return null;
		}
	}
}
