using System.Collections.Generic;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Data
{
	/// <summary>
	/// Maps a requested version name to a stored schema ID: an exact match wins, otherwise the
	/// nearest known version at or below it, clamped to the earliest or latest known version.
	/// </summary>
	public static class VersionToIdMapHelper
	{
		/// <summary>
		/// Resolve a schema version name to its corresponding database schema ID.
		/// </summary>
		/// <param name="schemaVersion">the schema version name</param>
		/// <param name="updateSchemaVersionMap">the map of all schema version names and the corresponding database schema ID</param>
		/// <returns>the ID of the database</returns>
		public static int ResolveSchemaVersionToId(string schemaVersion, Dictionary<string, VersionMapItem> updateSchemaVersionMap)
		{
			// Stays 0 when the map is empty, so callers get 0 rather than an exception for an
			// empty map.
			int id = 0;

			// look for an exact match in the database schema version name.
			// if we have an exact match, use its database ID.
			if (updateSchemaVersionMap.ContainsKey(schemaVersion))
			{
				if (!TryGetVersionId(schemaVersion, updateSchemaVersionMap, out id))
				{
					// couldn't get a database ID for the schema version name.
					throw new System.InvalidOperationException(string.Format(Resources.DorsaVoString.Could_Not_Resolve_Version, schemaVersion));
				}
			}
			else
			{
				// the schema version name we want does not appear.  Convert the database names to a list,
				// and sort it.
				List<string> allVersionNames = new List<string>();
				// Keys are copied into a list because dictionary order is not defined and the
				// search below needs them sorted.
				foreach (string schemaVersionName in updateSchemaVersionMap.Keys)
				{
					allVersionNames.Add(schemaVersionName);
				}

				allVersionNames.Sort(new VersionComparer());
				// With no keys, every branch is skipped and 0 is returned.
				if (allVersionNames.Count > 0)
				{
					// check to see if the schema version name we want is earlier than all names in the database.
					// if it is, return database ID of the earliest schema version name.
					if (VersionHelper.Compare(schemaVersion, allVersionNames[0]) < 0)
					{
						if (!TryGetVersionId(allVersionNames[0], updateSchemaVersionMap, out id))
						{
							// Couldn't get a database ID for the earliest version. 
							throw new System.InvalidOperationException(string.Format(Resources.DorsaVoString.Could_Not_Resolve_Version, allVersionNames[0]));
						}
					}
					// check to see if the schema version name we want is after all names in the database.
					// if it is, return database ID of the latest schema version name.
					else if (VersionHelper.Compare(schemaVersion, allVersionNames[allVersionNames.Count - 1]) > 0)
					{
						if (!TryGetVersionId(allVersionNames[allVersionNames.Count - 1], updateSchemaVersionMap, out id))
						{
							throw new System.InvalidOperationException(string.Format(Resources.DorsaVoString.Could_Not_Resolve_Version, allVersionNames[allVersionNames.Count - 1]));
						}
					}
					else
					{
						// search the sorted list.
						string smallerVersion = allVersionNames[0];
						// Walks upward keeping the last version not greater than the request; with
						// known versions 1.0, 2.0 and 3.0, a request for 2.5 stops at 3.0 and
						// returns the ID of 2.0.
						for (int i = 0; i < allVersionNames.Count; i++)
						{
							string largerVersion = allVersionNames[i];
							// if the schema version name we want is smaller than this one, return the database
							// ID of the previous schema version name.
							if (VersionHelper.Compare(schemaVersion, largerVersion) < 0)
							{
								// The loop always breaks here for an in-range request, because the
								// request is below the last name only when the earlier branch did
								// not match it.
								if (!TryGetVersionId(smallerVersion, updateSchemaVersionMap, out id))
								{
									// Couldn't get a database ID for the schema version name. 
									throw new System.InvalidOperationException(string.Format(Resources.DorsaVoString.Could_Not_Resolve_Version, allVersionNames[i - 1]));
								}

								break;
							}

							// Requests equal by comparison to a name (but not an exact key) pass
							// this point and resolve to that name or a later equal one.
							smallerVersion = largerVersion;
						}
					}
				}
			}

			return id;
		}

		/// <summary>
		/// Returns false and sets the ID to 0 when the name is not a key.
		/// </summary>
		private static bool TryGetVersionId(string schemaVersion, Dictionary<string, VersionMapItem> updateSchemaVersionMap, out int id)
		{
			VersionMapItem versionMapItem;
			bool retVal = updateSchemaVersionMap.TryGetValue(schemaVersion, out versionMapItem);
			if (retVal)
			{
				id = versionMapItem.ID;
			}
			else
			{
				id = 0;
			}

			return retVal;
		}
	}
}
