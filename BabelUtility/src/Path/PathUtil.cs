/*
 * Takes the directory part of a code base path and strips a leading "file:\" prefix from it.
 */
using System;
using System.IO;


namespace Vallalor.Babel.Utility.Path
{
	/// <summary>
	/// Summary description for PathUtil.
	/// </summary>
	public class PathUtil
	{
		public static string GetDirectoryName(string codebase)
		{
			string path       = "file:\\";
			string directory  = System.IO.Path.GetDirectoryName( codebase );
			
			// Example: "file:\C:\app" becomes "C:\app"; directories without the prefix are
			// returned unchanged.
			if ( directory.StartsWith( path ) )
			{
				directory = directory.Substring( path.Length );
			}
				
			return directory;
			
		}
	}
}
