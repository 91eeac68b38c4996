using System;

namespace Level9
{
	/// <summary>
	/// Starts level 9 and plays it from standard input, a line each; --easy starts in easy mode.
	/// </summary>
	static class Program
	{
		static void Main( string[] args )
		{
			Session session = new Session( Console.Out, Array.IndexOf( args, "--easy" ) >= 0 );
			string line;
			while( ( line = Console.ReadLine() ) != null )
				session.Play( line );
		}
	}
}
