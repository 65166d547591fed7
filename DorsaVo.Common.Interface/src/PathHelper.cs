/*
 * Joins path segments with Path.Combine, skipping null segments and optionally adding a trailing
 * separator.
 */
namespace DorsaVo.Common.Interface
{
	using System.IO;




	public static class PathHelper
	{
		public static string CombinePaths(bool includeTrailingPathDelimiter, bool treatPathsAsRelative, params string[] paths)
		{
			if ( paths.Length == 0 )
			{
				return string.Empty;
			}

			string result = paths[0];

			for ( int index = 1; index < paths.Length; index++ )
			{
				string part = paths[index];
				if ( part != null )
				{
					if ( treatPathsAsRelative )
					{
						// Path.Combine drops everything before a segment that starts with a
						// separator, so one leading backslash is stripped: "C:\a" plus "\b" gives
						// "C:\a\b".
						if ( part != null && part.StartsWith("\\") )
						{
							part = part.Remove(0, 1);
						}
					}

					result = Path.Combine(result, part);
				}
			}

			if ( includeTrailingPathDelimiter )
			{
				// Combining with a space and then trimming leaves a trailing separator, so "C:\a"
				// becomes "C:\a\".
				result = Path.Combine(result, " ").Trim();
			}

			return result;
		}

		public static string CombinePaths(bool includeTrailingPathDelimiter, params string[] paths)
		{
			return CombinePaths(includeTrailingPathDelimiter, true, paths);
		}

		public static string CombinePaths(params string[] paths)
		{
			return CombinePaths(false, paths);
		}
	}
}
