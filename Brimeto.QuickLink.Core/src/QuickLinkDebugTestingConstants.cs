/*
 * Holds one string constant, ShowThrowExceptionButton, for debug testing.
 */
namespace Brimeto.QuickLink.Core
{
	public class QuickLinkDebugTestingConstants
	{
		public const string DebugTestingShowThrowExceptionButton = "ShowThrowExceptionButton";
	}
}
