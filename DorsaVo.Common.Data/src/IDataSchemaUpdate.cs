using System;

namespace DorsaVo.Common.Data
{
	/// <summary>
	/// Interface to describe a mapping to a schema version name.
	///
	/// Each pair of schema version associated with a schema update object which contains implementations for
	/// each overridable method.
	/// </summary>
	public interface IDataSchemaUpdate : IDisposable
	{
		/// <summary>
		/// Gets or sets the starting ID used for all queries.
		/// </summary>
		int FromVersionId { get; set; }

		/// <summary>
		/// Gets or sets the ending ID used for all queries.
		/// </summary>
		int ToVersionId { get; set; }

		/// <summary>
		/// Gets or sets the delegate used to add event items to a database event.
		/// </summary>
		AddEventItemDelegate AddEventItem { get; set; }

		/// <summary>
		/// Run any maintenance after XPO schema update.
		/// </summary>
		/// <returns>True or False indicating success.</returns>
		bool UpdateAfterXpoSchemaUpdate();

		/// <summary>
		/// Run any maintenance before XPO schema update.
		/// </summary>
		/// <returns>True or False indicating success.</returns>
		bool UpdateBeforeXpoSchemaUpdate();

		/// <summary>
		/// Run any maintenance before login.
		/// </summary>
		/// <returns>True or False indicating success.</returns>
		bool PreLoginSchemaUpdate();
	}
}
