/*
 * Kinds of setting; Local is another name for Personal, value 2.
 */
namespace DorsaVo.Common.Interface
{
    public enum SettingType
    {
        Invalid,
        Company,
        Personal,

        Local = Personal
    }
}
