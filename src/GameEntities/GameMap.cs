using System;
using System.Collections.Generic;
using Engine.MapSystem;
using Engine.MathEx;

namespace GameEntities
{
	public delegate void GameMapEventDelegate( GameMap entity, String name );

	/// <summary>
	/// The map being played: the task notes, the progress, the messages for the game screen, the hint,
	/// and the events that the game screen raises.
	/// </summary>
	public class GameMap : Map
	{
		public static GameMap Instance;

		readonly List<Note> notes = new List<Note>();
		readonly List<string> screenMessages = new List<string>();

		/// <summary>
		/// A line of the task list.
		/// </summary>
		public class Note
		{
			public string Key { get; set; }

			public string Text { get; set; }

			public float Size { get; set; }

			public ColorValue Color { get; set; }

			public bool Strikeout { get; set; }
		}

		public GameMap()
		{
			Instance = this;
		}

		/// <summary>
		/// The task list, in order, for the screen.
		/// </summary>
		public IList<Note> Notes
		{
			get { return notes.AsReadOnly(); }
		}

		/// <summary>
		/// The messages for the game screen, in order; the screen takes them.
		/// </summary>
		public List<string> ScreenMessages
		{
			get { return screenMessages; }
		}

		public int ProgressCurrent { get; set; }

		public int ProgressTotal { get; set; }

		/// <summary>
		/// The hint the avatar gives.
		/// </summary>
		public string AvatarHelp { get; set; }

		public bool EasyMode { get; set; }

		/// <summary>
		/// The inventory item that the player holds as the cursor; the screen sets it.
		/// </summary>
		public string Cursor { get; set; }

		public event GameMapEventDelegate DialogClosed;

		public event GameMapEventDelegate InvertoryItemClick;

		public event GameMapEventDelegate Skip;

		/// <summary>
		/// Adds a note, or puts the text in place of the note with that key, no longer struck out.
		/// </summary>
		public void AddNote( string key, string text, float size, ColorValue color )
		{
			Note note = notes.Find( delegate( Note n ) { return n.Key == key; } );
			if( note == null )
			{
				note = new Note();
				note.Key = key;
				notes.Add( note );
			}
			note.Text = text;
			note.Size = size;
			note.Color = color;
			note.Strikeout = false;
		}

		public void StrikeoutNote( string key )
		{
			foreach( Note note in notes )
			{
				if( note.Key == key )
					note.Strikeout = true;
			}
		}

		public void RemoveNote( string key )
		{
			notes.RemoveAll( delegate( Note note ) { return note.Key == key; } );
		}

		/// <summary>
		/// Strikes out every note whose key starts with the prefix.
		/// </summary>
		public void StrikeoutNotes( string prefix )
		{
			foreach( Note note in notes )
			{
				if( note.Key.StartsWith( prefix, StringComparison.Ordinal ) )
					note.Strikeout = true;
			}
		}

		/// <summary>
		/// Removes every note whose key starts with the prefix.
		/// </summary>
		public void RemoveNotes( string prefix )
		{
			notes.RemoveAll( delegate( Note note ) { return note.Key.StartsWith( prefix, StringComparison.Ordinal ); } );
		}

		public void AddScreenMessage( string text )
		{
			screenMessages.Add( text );
		}

		public void ShowWindow( string name )
		{
			AddScreenMessage( "wnd:" + name );
		}

		public bool IsCursor( string image )
		{
			return Cursor == image;
		}

		/// <summary>
		/// The screen closed a dialog or a puzzle window.
		/// </summary>
		public void RaiseDialogClosed( string name )
		{
			if( DialogClosed != null )
				DialogClosed( this, name );
		}

		/// <summary>
		/// The player clicked an inventory item that has a name.
		/// </summary>
		public void RaiseInvertoryItemClick( string name )
		{
			if( InvertoryItemClick != null )
				InvertoryItemClick( this, name );
		}

		/// <summary>
		/// The player pressed the Skip button.
		/// </summary>
		public void RaiseSkip( string name )
		{
			if( Skip != null )
				Skip( this, name );
		}
	}
}
