namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Whether or not to track items created in CreationFactory.
	/// </summary>
	public enum CreationFactoryTrackReference
	{
		/// <summary>
		/// Do not track items.
		/// </summary>
		False,

		/// <summary>
		/// Track items.
		/// </summary>
		True,

		/// <summary>
		/// Another name callers use: do not track items.
		/// </summary>
		None = False
	}
}
