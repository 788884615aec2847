/*
 * Builds absolute paths for the app's files in a Babel folder on Android external storage, and
 * creates the containing directory each time a path is requested. Every public path getter goes
 * through GetFilePath, which joins the storage root, Babel, an optional subfolder and a file name.
 * The move and copy helpers let a failure pass when the destination already exists.
 */
using System;
using System.IO;
using Android.OS;

namespace Vallalor.Babel.Droid.Util
{
	public class AndroidPathUtil
	{
		private const string babelFolder = "Babel";
		private const string logFileFolder = "Logging";
		private const string dbFileFolder = "Data";
		private const string updateFolder = "Update";
		private const string updateFileName = "com.vallalor.babel-Signed.apk";
		private const string logFileName = "Babel.log";
		private const string navigationFileName = "navigation.xml";
		private const string dbFileName = "Babel.db";
		private const string validationFileName = "Validation.xml";
		private const string xmlAsset = "xml/";

		public static string GetUpdateFilePath()
		{
			return GetFilePath(updateFolder, updateFileName);
		}

		public static string GetUpdateDirectory()
		{
			// An empty file name makes Path.Combine return the folder path itself, so this gives
			// the directory, not a file.
			return GetFilePath(updateFolder, string.Empty);
		}

		public static string GetValidationFilePath()
		{
			return GetFilePath(string.Empty, validationFileName);
		}

		public static string GetLogFilePath()
		{
			return GetFilePath(logFileFolder, logFileName);
		}

		public static string GetNavigationFilePath()
		{
			return GetFilePath(string.Empty, navigationFileName);
		}

		public static string GetDbFilePath()
		{
			return GetFilePath(dbFileFolder, dbFileName);
		}

		public static void FileMoveTo(FileInfo fileInfo, string destination)
		{
			try
			{
				if (fileInfo.Exists)
				{
					fileInfo.MoveTo(destination);
				}
			}
			catch (Exception ex)
			{
				// A failed move whose destination exists is counted as done, so the source copy is
				// deleted; any other failure is rethrown.
				if (new FileInfo(destination).Exists)
				{
					fileInfo.Delete();
				}
				else
				{
					throw ex;
				}
			}
		}

		public static void FileCopyTo(FileInfo fileInfo, string destination)
		{
			try
			{
				if (fileInfo.Exists)
				{
					fileInfo.CopyTo(destination);
				}
			}
			catch (Exception ex)
			{
				// CopyTo without overwrite throws when the destination exists, and that case is
				// swallowed here.
				if (!new FileInfo(destination).Exists)
				{
					throw ex;
				}
			}
		} 

		public static string GetLanguageSettingsFilePath(string file)
		{
			return GetFilePath(string.Empty, file);
		}

		public static string GetESignFilePath(string folder)
		{
			return GetFilePath(folder,string.Empty);
		}

		/// <summary>
		/// For example, Logging with Babel.log gives storage/Babel/Logging/Babel.log after creating
		/// storage/Babel/Logging. An empty folder skips the subfolder.
		/// </summary>
		private static string GetFilePath(string folder, string file)
		{
			string resultPath = Path.Combine(GetStoragePath(), babelFolder);
			resultPath = folder.Equals(string.Empty) ? resultPath : Path.Combine(resultPath, folder);
			CreateSubDirectory(resultPath);
			resultPath = Path.Combine(resultPath, file);
			return resultPath;
		}

		private static string GetStoragePath()
		{
			return Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
		}

		private static void CreateSubDirectory(string subDir)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(subDir);
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
		}

		public static string ValidationAssetName
		{
			// These are relative asset names under xml/, not storage paths.
			get { return xmlAsset + validationFileName; }
		}

		public static string NavigationAssetName
		{
			get { return xmlAsset + navigationFileName; }
		}
	}
}
