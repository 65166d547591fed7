// Stands in for the missing StreamHelper: copies a downloaded stream into a file.
using System.IO;

namespace DorsaVo.Common.Services
{
	internal static class StreamHelper
	{
		/// <summary>
		/// Copies from the current position of input to its end; neither stream is closed.
		/// </summary>
		public static void CopyStream(Stream input, Stream output)
		{
			byte[] buffer = new byte[32768];
			int read;
			while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				output.Write(buffer, 0, read);
			}
		}
	}
}
