/*
 * Static helpers for file-system work: probing whether a directory can be read, written and
 * deleted from, checking path lengths, creating, copying and deleting directories and files,
 * building temp names, and reading attributes, sizes and drive data. Most checks return a bool and
 * report the reason through an errorMessage out parameter, and many of them catch exceptions to do
 * so. PathIsAccessible chains DirectoryExists, CanReadFromPath and CanWriteAndDeleteFromPath.
 * DirectoryExists sends UNC paths through a read probe instead of relying only on
 * Directory.Exists. Overloads fill in defaults: mask "*.*", 50 files to try, and granting the user
 * role full access.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.Devices;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Tools
{
	public static class SystemIOHelper
	{
		/// <summary>
		/// Compared against the length of the whole file-name string, directory included, not just
		/// the last segment.
		/// </summary>
		public const int MaxFileNameLength = 260;

		/// <summary>
		/// Compared against the directory part only, by CheckPathValidity.
		/// </summary>
		public const int MaxPathLength = 248;

		/// <summary>
		/// Uses the defaults: every file ("*.*") and at most 50 files to try.
		/// </summary>
		public static bool CanReadFromPath(string path, out string errorMessage)
		{
			return CanReadFromPath(path, "*.*", 50, out errorMessage);
		}

		public static bool CanReadFromPath(string path, string mask, out string errorMessage)
		{
			return CanReadFromPath(path, mask, 50, out errorMessage);
		}

		public static bool CanReadFromPath(string path, int fileCountToTry, out string errorMessage)
		{
			return CanReadFromPath(path, "*.*", fileCountToTry, out errorMessage);
		}

		/// <summary>
		/// The directory counts as readable if the enumeration returns no files, or if any one
		/// listed file opens for reading. Files locked by another process are skipped. If every
		/// listed file is locked, the method returns false with an empty errorMessage. Any other
		/// failure becomes false with a formatted message.
		/// </summary>
		public static bool CanReadFromPath(string path, string mask, int fileCountToTry, out string errorMessage)
		{
			errorMessage = string.Empty;
			try
			{
				var filesToTry = DirectoryEngine.Execute(mask, path, true, fileCountToTry);
				// An empty listing starts as true; otherwise the result stays false until a file
				// opens.
				bool result = filesToTry.Count == 0;
				foreach (var fileToTry in filesToTry)
				{
					try
					{
						// Only read access is requested, so a file that is only readable opens here.
						using (var fileStream = new FileStream(fileToTry.FullName, FileMode.Open, FileAccess.Read))
						{
							result = true;
							break;
						}
					}
					catch (IOException ex)
					{
						// Other IOExceptions are rethrown so the outer catch can build the
						// message; non-IO exceptions such as access denial go straight to it.
						if (!ex.Message.Contains("it is being used by another process"))
						{
							result = false;
							throw;
						}
					}
				}
				return result;
			}
			catch (Exception e)
			{
				errorMessage = String.Format("Cannot read from path '{0}'. Exception message: {1}", path, ExceptionHelper.GetText(e));
				return false;
			}
		}

		/// <summary>
		/// Probes by creating an empty file with a GUID name, e.g. "PathTest_&lt;guid&gt;", then
		/// running the read check, then deleting the file. If creation fails, the read and delete
		/// steps are skipped.
		/// </summary>
		public static bool CanWriteAndDeleteFromPath(string path, out string errorMessage)
		{
			bool result = true;
			errorMessage = string.Empty;
			var fileName = PathHelper.CombinePaths(path, String.Format("PathTest_{0}", Guid.NewGuid()));
			try
			{
				using (var fs = new FileStream(fileName, FileMode.Create))
				{
				}
				result = true;
			}
			catch (Exception e)
			{
				errorMessage = String.Format("Cannot write to path '{0}'. Exception message: {1}", path, ExceptionHelper.GetText(e));
				result = false;
			}
			try
			{
				if (result)
				{
					if (File.Exists(fileName))
					{
						// The read check runs while the probe file still exists, and its
						// errorMessage replaces the one set above.
						result = CanReadFromPath(path, out errorMessage);
						File.Delete(fileName);
						if (result)
						{
							// A delete that returns but leaves the file in place still counts as
							// failure.
							result = !File.Exists(fileName);
						}
					}
				}
			}
			catch (Exception e)
			{
				errorMessage = String.Format("Cannot delete from path '{0}'.  Exception message: {1}", path, ExceptionHelper.GetText(e));
				result = false;
			}
			return result;
		}

		public static string ChangeDriveLetter(string fileName, char newDriveLetter)
		{
			try
			{
				// Only a leading "X:" is rewritten, e.g. "C:\data\a.txt" with 'D' gives
				// "D:\data\a.txt". UNC and relative paths come back unchanged. A null fileName
				// throws ArgumentNullException, which the ArgumentException catch turns into a
				// null result.
				return Regex.Replace(fileName, "^[A-Za-z]{1}:{1}", String.Format(@"{0}:", newDriveLetter), RegexOptions.IgnoreCase);
			}
			catch (ArgumentException exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Checks the full string against 260 first. If it fits, the directory part is checked
		/// against 248 by CheckPathValidity.
		/// </summary>
		public static bool CheckFileNameValidity(string fileName, out string errorMessage)
		{
			bool validity = true;
			errorMessage = string.Empty;

			if (fileName.Length > MaxFileNameLength)
			{
				errorMessage = String.Format("The file name path exceeds the maximum file name length. File name: '{0}', file length: {1}, max: {2}", fileName, fileName.Length, MaxFileNameLength);
				validity = false;
			}
			else
			{
				string calculatedWorkingDirectory = string.Empty;
				try
				{
					calculatedWorkingDirectory = Path.GetDirectoryName(fileName);
					validity = CheckPathValidity(calculatedWorkingDirectory, out errorMessage);
				}
				catch (PathTooLongException ex)
				{
					string message = String.Format("Error occurred checking validity of path '{0}'. Length of {1} exceeds {2}, cause exception: {3}", calculatedWorkingDirectory, calculatedWorkingDirectory.Length, MaxPathLength, ex);
					errorMessage = message;
					validity = false;
				}
			}
			return validity;
		}

		public static bool CheckPathValidity(string path, out string errorMessage)
		{
			bool validity = path.Length <= MaxPathLength;
			if (!validity)
			{
				errorMessage = String.Format("The off path for executable exceeds the maximum path length. Path: '{0}', path length: {1}, max: {2}", path, path.Length, MaxPathLength);
			}
			else
			{
				errorMessage = string.Empty;
			}
			return validity;
		}

		/// <summary>
		/// Copies every file ("*.*") from the source tree.
		/// </summary>
		public static void CopyConfigurationFiles(string sourceConfigPath, string destinationConfigPath)
		{
			CopyConfigurationFiles(sourceConfigPath, destinationConfigPath, "*.*");
		}

		/// <summary>
		/// Configures a CopyFiles instance with the mask, both paths and the flags below, then runs
		/// it; nothing is returned to the caller.
		/// </summary>
		public static void CopyConfigurationFiles(string sourceConfigPath, string destinationConfigPath, string fileMask)
		{
			var copyFiles = new CopyFiles(null);
			copyFiles.GiveUserRoleFullAccess = false;
			copyFiles.FileMask = fileMask;
			copyFiles.DestinationPath = destinationConfigPath;
			copyFiles.CopySubDirectories = true;
			copyFiles.OnlyCopyFilesThatDontExist = true;
			copyFiles.SourcePath = sourceConfigPath;
			bool success = copyFiles.Execute();
		}

		public static bool CopyDirectory(string sourcePath, string destinationPath, out string errorMessage)
		{
			return CopyDirectory(sourcePath, destinationPath, false, out errorMessage);
		}

		/// <summary>
		/// Uses the Visual Basic FileSystem.CopyDirectory, which copies the whole tree. With
		/// overwrite false, an existing destination file makes it throw, and that is reported as
		/// false.
		/// </summary>
		public static bool CopyDirectory(string sourcePath, string destinationPath, bool overwrite, out string errorMessage)
		{
			errorMessage = string.Empty;
			try
			{
				Computer computer = new Computer();
				computer.FileSystem.CopyDirectory(sourcePath, destinationPath, overwrite);
				return true;
			}
			catch (Exception exception)
			{
				errorMessage = String.Format("Copying from {0} to {1} failed with exception: {2}", sourcePath, destinationPath, ExceptionHelper.GetText(exception));
				return false;
			}
		}

		/// <summary>
		/// Copies only the top-level files of sourcePath that match filemask. With combine true,
		/// each file keeps its name inside destinationPath. With combine false, every file is
		/// copied to destinationPath itself, so a second match fails because File.Copy does not
		/// overwrite. Files copied before a failure stay in place, and only the exception's Message
		/// is returned.
		/// </summary>
		public static bool CopyFiles(string filemask, string sourcePath, string destinationPath, bool combine, out string errorMessage)
		{
			errorMessage = string.Empty;
			var destinationFile = string.Empty;
			string[] files;
			try
			{
				files = Directory.GetFiles(sourcePath, filemask);
				foreach (string file in files)
				{
					if (combine)
					{
						destinationFile = Path.Combine(destinationPath, Path.GetFileName(file));
					}
					else
					{
						destinationFile = destinationPath;
					}

					File.Copy(file, destinationFile);
				}
			}
			catch (Exception exception)
			{
				errorMessage = exception.Message;
				return false;
			}

			return true;
		}

		public static bool CreateDirectory(string path)
		{
			return CreateDirectory(path, true);
		}

		public static bool CreateDirectory(string path, bool giveUserRoleFullAccess)
		{
			string errorMessage;
			return CreateDirectory(path, giveUserRoleFullAccess, out errorMessage);
		}

		public static bool CreateDirectory(string path, out string errorMessage)
		{
			return CreateDirectory(path, true, out errorMessage);
		}

		/// <summary>
		/// Rejects paths over 248 characters before touching the disk. Exceptions from
		/// Directory.CreateDirectory are not caught here; TryCreateDirectory wraps them. The final
		/// DirectoryExists call resets errorMessage, so a message from the access-grant step does
		/// not survive a successful creation.
		/// </summary>
		public static bool CreateDirectory(string path, bool giveUserRoleFullAccess, out string errorMessage)
		{
			if (!CheckPathValidity(path, out errorMessage))
			{
				return false;
			}

			if (!DirectoryExists(path, out errorMessage))
			{
				DirectoryInfo di = Directory.CreateDirectory(path);
				if (giveUserRoleFullAccess)
				{
					AclHelper.GiveUsersRoleFullAccessToPath(path, out errorMessage);
				}
			}

			if (DirectoryExists(path, out errorMessage))
			{
				return true;
			}

			// Make sure error message is set.
			if (string.IsNullOrWhiteSpace(errorMessage))
			{
				errorMessage = String.Format("Unable to create path '{0}'.", path);
			}

			return false;
		}

		public static bool CreateDirectoryFromFileName(string fileName)
		{
			string errorMessage;
			return CreateDirectoryFromFileName(fileName, out errorMessage);
		}

		public static bool CreateDirectoryFromFileName(string fileName, out string errorMessage)
		{
			if (!CheckFileNameValidity(fileName, out errorMessage))
			{
				return false;
			}
			else
			{
				// Returns false when the file name has no directory part.
				return !string.IsNullOrEmpty(Path.GetDirectoryName(fileName)) && CreateDirectory(Path.GetDirectoryName(fileName), out errorMessage);
			}
		}

		public static bool DirectoryExists(string directoryName)
		{
			string errorMessage;
			return DirectoryExists(directoryName, out errorMessage);
		}

		/// <summary>
		/// UNC paths (leading "\\") fall back to a read probe when Directory.Exists says no. Local
		/// paths use Directory.Exists alone and never set errorMessage.
		/// </summary>
		public static bool DirectoryExists(string directoryName, out string errorMessage)
		{
			errorMessage = string.Empty;
			if (IsUncPath(directoryName))
			{
				return BruteForceDirectoryExists(directoryName, out errorMessage);
			}
			return Directory.Exists(directoryName);
		}

		public static ulong GetDirectorySize(string path)
		{
			DirectoryInfo dirInfo = new DirectoryInfo(path);
			// Sums the lengths of all files in the whole tree; an empty directory gives 0.
			ulong size = Convert.ToUInt64(dirInfo.EnumerateFiles("*.*", SearchOption.AllDirectories).Sum(fileInfo => fileInfo.Length));
			return size;
		}

		public static DriveInfo GetDriveInfo(string driveName)
		{
			// Matches the drive name exactly and case-sensitively, e.g. "C:\" matches but "C:" or
			// "c:\" do not. Drives that are not ready are never returned.
			return DriveInfo.GetDrives().Where(i => i.IsReady && i.Name == driveName).FirstOrDefault();
		}

		public static long GetFileSize(string fileName)
		{
			if (File.Exists(fileName))
			{
				FileInfo fileInfo = new FileInfo(fileName);
				if (fileInfo != null)
				{
					return fileInfo.Length;
				}

				return 0;
			}

			return 0;
		}

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Wanted to keep consistent.")]
        public static DriveType GetPathDriveType(string path)
		{
			if (IsUncPath(path)) return DriveType.Network;

            // Takes the first drive whose root prefixes the path, e.g. "C:\data" resolves to the
            // "C:\" drive. UNC paths were already answered as Network.
            var driveInfo = DriveInfo.GetDrives().Where(i => path.StartsWith(i.Name)).FirstOrDefault();
			if (driveInfo == null) return DriveType.Unknown;
			return driveInfo.DriveType;
		}

		public static string GetSystemDirectory()
		{
			// Returns only the root of the system directory, e.g. "C:\" for "C:\Windows\system32".
			return Path.GetPathRoot(Environment.SystemDirectory);
		}

		/// <summary>
		/// Builds a GUID-based name under the temp path, optionally inside a subfolder, e.g.
		/// extension "log" gives "&lt;guid&gt;.log". This code creates no file or folder.
		/// </summary>
		public static string GetTempFileName(string extension, string additionalPathName = null)
		{
			var tempPath = System.IO.Path.GetTempPath();

			if (!string.IsNullOrWhiteSpace(additionalPathName))
			{
				tempPath = PathHelper.CombinePaths(tempPath, additionalPathName);
			}

			return PathHelper.CombinePaths(tempPath, String.Format("{0}{1}", Guid.NewGuid(), extension.StartsWith(".") ? extension : "." + extension));
		}

		public static string GetTempFileName()
		{
			return GetTempFileName(".tmp");
		}

		public static string GetTempPath(string additionalPathName = null)
		{
			string result;
			if (!string.IsNullOrWhiteSpace(additionalPathName))
			{
				var path = PathHelper.CombinePaths(System.IO.Path.GetTempPath(), additionalPathName);
				result = path;
			}
			else
			{
				result = System.IO.Path.GetTempPath();
			}
			// A fresh GUID folder name is appended on every call; the folder is not created here.
			result = PathHelper.CombinePaths(result, Guid.NewGuid().ToString());

			return result;
		}

		public static bool IsDirectoryReadOnly(string directory)
		{
			return IsDirectoryAttributeSet(directory, FileAttributes.ReadOnly);
		}

		public static bool IsDrive(string driveName)
		{
			return GetDriveInfo(driveName) != null;
		}

		/// <summary>
		/// Any exception from building the FileInfo or reading attributes yields false.
		/// </summary>
		public static bool IsFile(string fileName)
		{
			try
			{
				FileInfo fileInfo = new FileInfo(fileName);
				return IsFile(fileInfo);
			}
			catch
			{
				return false;
			}
		}

		public static bool IsFile(FileSystemInfo fileSystemInfo)
		{
			try
			{
				// Determines a FileInfo is a file, not directory.
				var result = (fileSystemInfo.Attributes & FileAttributes.Directory) == 0;
				return result;
			}
			catch
			{
				return false;
			}
		}

		public static bool IsFileHidden(string path)
		{
			return IsFileAttributeSet(path, FileAttributes.Hidden);
		}

		public static bool IsFileReadOnly(string path)
		{
			return IsFileAttributeSet(path, FileAttributes.ReadOnly);
		}

		/// <summary>
		/// Only a leading double backslash counts; a null argument throws.
		/// </summary>
		public static bool IsUncPath(string directoryName)
		{
			return directoryName.StartsWith(@"\\");
		}

		public static void NukeFiles(string path)
		{
			NukeFiles(path, false);
		}

		/// <summary>
		/// Deletes the files that DirectoryEngine lists, then, if requested, deletes each top-level
		/// subdirectory with all its contents. Failures from File.Delete or Directory.Delete
		/// propagate to the caller.
		/// </summary>
		public static void NukeFiles(string path, bool nukeSubDirectories)
		{
			if (DirectoryExists(path))
			{
				var filesToNuke = DirectoryEngine.Execute("*.*", path, nukeSubDirectories, DirectoryEngine.SortBy.CreationDate);
				for (int j = 0; j < filesToNuke.Count; j++)
				{
					File.Delete(filesToNuke[j].FullName);
				}

				if (nukeSubDirectories)
				{
					var subDirectories = Directory.GetDirectories(path);
					var childDirectories = subDirectories.Select(d => d);
					foreach (var child in childDirectories)
					{
						Directory.Delete(child, true);
					}
				}
			}
		}

		/// <summary>
		/// Deletes only when the file count exceeds nukeWhenFilesExceedNumber, and then removes the
		/// first (count - numberOfFilesToKeep) entries in the creation-date order returned.
		/// Example: 12 files, keep 5, threshold 10 gives 12 &gt; 10, so 7 are deleted and 5 remain.
		/// If keep exceeds the count, nothing is deleted.
		/// </summary>
		public static void NukeFiles(string path, int numberOfFilesToKeep, int nukeWhenFilesExceedNumber)
		{
			if (!DirectoryExists(path)) return;

			var filesToNuke = DirectoryEngine.Execute("*.*", path, false, DirectoryEngine.SortBy.CreationDate);
			if (filesToNuke.Count > nukeWhenFilesExceedNumber)
			{
				var filesToKeepInPlace = filesToNuke.Count - numberOfFilesToKeep;

				for (int j = 0; j < filesToKeepInPlace; j++)
				{
					File.Delete(filesToNuke[j].FullName);
				}
			}
		}

		public static bool PathIsAccessible(string path, FileShare permission, out string errorMessage)
		{
			return PathIsAccessible(path, "*.*", permission, out errorMessage, string.Empty);
		}

		/// <summary>
		/// Checks existence first, then runs the read probe if permission has the Read flag and the
		/// write/delete probe if it has Write; FileShare.ReadWrite runs both. Each probe replaces
		/// errorMessage. The log file is written only when debugFileName is non-empty.
		/// </summary>
		public static bool PathIsAccessible(string path, string fileMask, FileShare permission, out string errorMessage, string debugFileName)
		{
			bool result = true;
			errorMessage = string.Empty;

			result = DirectoryExists(path, out errorMessage);

			if (!result && string.IsNullOrWhiteSpace(errorMessage))
			{
				errorMessage = String.Format("Path '{0}' is not accessible.", path);
			}

			if (result && permission.HasFlag(FileShare.Read))
			{
				result = CanReadFromPath(path, fileMask, out errorMessage);
			}

			if (result && permission.HasFlag(FileShare.Write))
			{
				result = CanWriteAndDeleteFromPath(path, out errorMessage);
			}

			if (!string.IsNullOrEmpty(debugFileName))
			{
				List<string> logContents = new List<string>();
				logContents.Add(String.Format("Evaluated: {0}", result));
				logContents.Add(String.Format("Path     : {0}", path));
				logContents.Add(String.Format("Permission: {0}", permission));
				logContents.Add(String.Format("ErrorMess: {0}", errorMessage));
				var saved = StringHelper.SaveToFile(debugFileName, logContents);
			}

			return result;
		}

		public static string StringToValidPathString(string value)
		{
			return StringToValidPathString(value, '_');
		}

		/// <summary>
		/// Replaces every invalid file-name or path character, including directory separators, so
		/// "a/b:c" becomes "a_b_c" and the result is a single segment.
		/// </summary>
		public static string StringToValidPathString(string value, char replacementCharacter)
		{
			foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
			{
				value = value.Replace(invalidFileNameChar, replacementCharacter);
			}

			foreach (char invalidFileNameChar in Path.GetInvalidPathChars())
			{
				value = value.Replace(invalidFileNameChar, replacementCharacter);
			}

			return value;
		}

		public static void ToggleFileHidden(string path)
		{
			ToggleFileAttribute(path, FileAttributes.Hidden);
		}

		public static bool TryCreateDirectory(string directoryName, out string errorMessage)
		{
			return TryCreateDirectory(directoryName, true, out errorMessage);
		}

		/// <summary>
		/// Catches exceptions from CreateDirectory. If creation left a message, the final existence
		/// check uses the overload without a message, so that earlier text is kept.
		/// </summary>
		public static bool TryCreateDirectory(string directoryName, bool giveUserRoleFullAccess, out string errorMessage)
		{
			errorMessage = string.Empty;
			if (!DirectoryExists(directoryName, out errorMessage))
			{
				try
				{
					CreateDirectory(directoryName, giveUserRoleFullAccess, out errorMessage);
				}
				catch (Exception exception)
				{
					errorMessage = String.Format("Unable to create directory '{0}'. Details: {1}", directoryName, ExceptionHelper.GetText(exception));
					return false;
				}
			}

			if (string.IsNullOrWhiteSpace(errorMessage))
			{
				return DirectoryExists(directoryName, out errorMessage);
			}

			return DirectoryExists(directoryName);
		}

		/// <summary>
		/// Directory.Delete here is not recursive, so a non-empty directory fails and returns false
		/// with the exception text. A directory that is already missing returns true.
		/// </summary>
		public static bool TryDeleteDirectory(string directoryName, out string errorMessage)
		{
			errorMessage = string.Empty;
			if (DirectoryExists(directoryName))
			{
				try
				{
					Directory.Delete(directoryName);
				}
				catch (Exception exception)
				{
					errorMessage = ExceptionHelper.GetText(exception);
					return false;
				}
			}

			return !DirectoryExists(directoryName);
		}

		public static bool TryGetDiskSpaceInfo(string folderName, DiskSpaceInfo diskSpaceInfo)
		{
			GuardAgainst.ArgumentIsNullOrWhiteSpace(folderName, "folderName");

			// A trailing backslash is added, e.g. "D:\data" becomes "D:\data\".
			if (!folderName.EndsWith(@"\")) folderName += '\\';

			// Fills the caller's DiskSpaceInfo instance in place.
			var result = PInvoke.TryGetDiskSpaceInfo(folderName, diskSpaceInfo);
			return result;
		}

		public static bool TryGetDiskSpaceInfo(string folderName, out DiskSpaceInfo diskSpaceInfo)
		{
			diskSpaceInfo = new DiskSpaceInfo();
			return TryGetDiskSpaceInfo(folderName, diskSpaceInfo);
		}

		/// <summary>
		/// When Directory.Exists reports false, a successful read probe counts as existing.
		/// </summary>
		private static bool BruteForceDirectoryExists(string directoryName, out string errorMessage)
		{
			errorMessage = string.Empty;
			bool exists = Directory.Exists(directoryName);
			if (!exists)
			{
				if (CanReadFromPath(directoryName, out errorMessage))
				{
					exists = true;
				}
			}

			return exists;
		}

		private static bool IsDirectoryAttributeSet(string directory, FileAttributes attribute)
		{
			if (!DirectoryExists(directory))
			{
				return false;
			}

			DirectoryInfo di = new DirectoryInfo(directory);
			FileAttributes currentAttributes = di.Attributes;
			// Every bit in attribute must be set for a true result.
			return (currentAttributes & attribute) == attribute;
		}

		private static bool IsFileAttributeSet(string path, FileAttributes attribute)
		{
			if (!File.Exists(path))
				return false;

			var fileAttributes = File.GetAttributes(path);
			return (fileAttributes & attribute) == attribute;
		}

		private static FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
		{
			return attributes & ~attributesToRemove;
		}

		/// <summary>
		/// Flips one attribute: if Hidden is set it is cleared, otherwise it is added. A missing
		/// file is ignored.
		/// </summary>
		private static void ToggleFileAttribute(string path, FileAttributes attribute)
		{
			if (!File.Exists(path))
				return;

			var fileAttributes = File.GetAttributes(path);
			if ((fileAttributes & attribute) == attribute)
			{
				// File attribute is set; remove it.
				fileAttributes = RemoveAttribute(fileAttributes, attribute);
				File.SetAttributes(path, fileAttributes);
				return;
			}

			File.SetAttributes(path, File.GetAttributes(path) | attribute);
		}
	}
}
