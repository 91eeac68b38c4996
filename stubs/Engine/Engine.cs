// A stand-in for the NeoAxis 1.x engine (namespace Engine, and GameCommon's console), written for this
// project: the engine is a host and is not rebuilt. What it would show or do outside the scripts (a
// console command, a sound, a logic-designer method) goes to the host through Log.
using System;

namespace Engine
{
	/// <summary>
	/// The engine's output to the host, a line each.
	/// </summary>
	public static class Log
	{
		/// <summary>
		/// Where the lines go; the host sets it.
		/// </summary>
		public static Action<string> Handler;

		public static void Info( string text )
		{
			if( Handler != null )
				Handler( text );
		}
	}

	/// <summary>
	/// The engine's translation lookup. This project ships no language files, so the text comes back.
	/// </summary>
	public class LanguageManager
	{
		public static LanguageManager Instance;

		public LanguageManager()
		{
			Instance = this;
		}

		public string Translate( string group, string text )
		{
			return text;
		}
	}
}

namespace GameCommon
{
	/// <summary>
	/// The engine's console. The puzzle screens that the scripts' commands open are not part of this
	/// project: the command line is handed to the host.
	/// </summary>
	public class EngineConsole
	{
		public static EngineConsole Instance;

		public EngineConsole()
		{
			Instance = this;
		}

		public void ExecuteString( string command )
		{
			Engine.Log.Info( "console: " + command );
		}
	}
}

// The scripts import these namespaces and use nothing of them; a namespace needs a type to exist.
namespace Engine.UISystem
{
	internal static class NamespaceMarker
	{
	}
}

namespace Engine.Utils
{
	internal static class NamespaceMarker
	{
	}
}

namespace Engine.FileSystem
{
	internal static class NamespaceMarker
	{
	}
}

namespace Engine.AIManagement
{
	internal static class NamespaceMarker
	{
	}
}
