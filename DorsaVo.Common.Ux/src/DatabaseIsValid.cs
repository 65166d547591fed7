using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Method that is calld to check if a database is valid.  It will return true or false.
    /// </summary>
    /// <returns>true if th database supports the operation being performed</returns>
    public delegate bool DatabaseIsValid();

}
