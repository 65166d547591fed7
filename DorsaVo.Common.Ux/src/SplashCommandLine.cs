/*
 * Declares the command-line switch, DoNotShowSplash or NoSplash, that lets SplashBase skip the
 * splash.
 */
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
	[ContainsCommandLineArguments()]
	public class SplashCommandLine
	{
		[CommandLineArgument("DoNotShowSplash", CommandLineArgumentType.UnquotedExplicitBooleanWithTrueDefault, ShortKey="NoSplash")]
		public bool DoNotShowSplash { get; set; }
	}
}
