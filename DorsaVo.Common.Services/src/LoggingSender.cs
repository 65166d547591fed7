/*
 * A DorsaVoSender that reports every message size as zero and exposes the base MessageCount
 * through the IDorsaVoSender interface.
 */
using DorsaVo;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public class LoggingSender: DorsaVoSender, DorsaVo.Common.Interface.IDorsaVoSender
	{
	    public LoggingSender()
	    {
	    }

        protected override int GetMessageSize(string text)
        {
            return 0;
        }

        int DorsaVo.Common.Interface.IDorsaVoSender.MessageCount
        {
            get { return base.MessageCount;}
        }
	}
}
