/*
 * Holds a shared UI constant: the password masking character.
 */
#region Using Directives


#endregion

namespace DorsaVo.Common.Ux
{
	public class UxConstants 
	{
		public const char PasswordCharacter = '●';
	}
}
