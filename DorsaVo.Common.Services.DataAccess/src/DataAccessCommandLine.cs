/*
 * Declares the no-value ForceXpoUpdate command-line switch as a bool property for the
 * attribute-driven parser to set.
 */
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    [ContainsCommandLineArguments]
    public class DataAccessCommandLine
    {
        public DataAccessCommandLine()
        {
        }

        [CommandLineArgument("ForceXpoUpdate", CommandLineArgumentType.NoValue)]
        public bool ForceXpoUpdate { get; set; }
    }
}
