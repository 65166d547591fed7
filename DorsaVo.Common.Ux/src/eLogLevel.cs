// Stands in for the missing eLogLevel: the level names whose text keys the row styles of the message log grid.
namespace DorsaVo.Common.Ux
{
    public enum eLogLevel
    {
        CRITICAL,
        ERROR,
        WARNING,
        INFOS
    }
}
