// Stands in for the missing DataErrors enum, written from its callers (the Ux validation rules); a name is the resource key of its message.
namespace DorsaVo.Common.Data.Ux
{
	/// <summary>
	/// Data entry errors; ToString() of a value is the resource key of its message.
	/// </summary>
	public enum DataErrors
	{
		CanNotBeBlank
	}
}
