// Stands in for the missing DataBaseErrors enum, written from its caller (UniquePropertyValidationRule); a name is the resource key of its message.
namespace DorsaVo.Common.Data.Ux
{
	/// <summary>
	/// Database errors; ToString() of a value is the resource key of its message.
	/// </summary>
	public enum DataBaseErrors
	{
		NotUnique
	}
}
