namespace DorsaVo.Common.Data.Ux
{
	/// <summary>
	/// Actions a lookup editor button can stand for.
	/// </summary>
	public enum LookupEditButtonTypes
	{
		AddNew, Delete, Edit,
		// Another name callers use.
		Add = AddNew
	}
}
