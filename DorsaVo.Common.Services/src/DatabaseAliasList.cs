/*
 * Keeps an in-memory list of database aliases and mirrors it to the user configuration store. Each
 * alias is stored under the AliasLogin category as a converted string with key "0", "1", "2" and
 * so on. FillAliasList replaces the list from the store, and SaveToConfig rewrites the whole
 * category from the list. Name lookups and deletion compare alias names ordinally, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public class DatabaseAliasList
	{
		private const string aliasCategoryName = "AliasLogin";
		/// <summary>
		/// Resolved once in the constructor, so every instance works against the same configuration
		/// store type from the factory.
		/// </summary>
		private IConfigurationStore store;

		public DatabaseAliasList()
		{
			AliasList = new List<DatabaseAliasInstance>();
			store = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
		}

		public List<DatabaseAliasInstance> AliasList { get; private set; }

		public int Count
		{
			get { return AliasList.Count; }
		}

		public void AddCopy(DatabaseAliasInstance instance)
		{
			// A copy is stored, so later changes to the caller's instance do not reach the list.
			var copy = new DatabaseAliasInstance();
			copy.CopyFrom(instance);
			AliasList.Add(copy);
		}

		public bool AliasExistsInList(string aliasName)
		{
			return GetAliasInstanceFromName(aliasName) != null;
		}

		public bool DeleteAliasName(string aliasName)
		{
			bool result = false;

			for (int i = 0; i < AliasList.Count; i++) {
				if (string.Compare(AliasList[i].AliasName, aliasName, StringComparison.OrdinalIgnoreCase) == 0) {
					AliasList.RemoveAt(i);
					result = true;
				}
			}

			return result;
		}

		public void FillAliasList()
		{
			AliasList.Clear();

			var index = 0;
			// Keys are consecutive indices, and reading stops at the first key that is missing or
			// empty. An entry that fails conversion is skipped, but the index still moves on.
			var aliasListXml = store.Read<string>(ConfigurationStoreType.User, aliasCategoryName, ConstantValues.Default_Category, index.ToString(), string.Empty);
			while (!string.IsNullOrEmpty(aliasListXml)) {
				bool conversionIsSuccessful;
				DatabaseAliasInstance instance = ConverterHelper.Convert<string, DatabaseAliasInstance>(aliasListXml, out conversionIsSuccessful);
				if (conversionIsSuccessful) {
					AliasList.Add(instance);
				}
				index++;
				aliasListXml = store.Read<string>(ConfigurationStoreType.User, aliasCategoryName, ConstantValues.Default_Category, index.ToString(), string.Empty);
			}
		}

		public DatabaseAliasInstance GetAliasInstanceFromName(string aliasName)
		{
			DatabaseAliasInstance aliasInstance = null;

			foreach (DatabaseAliasInstance alias in AliasList) {
				if (string.Compare(alias.AliasName, aliasName, StringComparison.OrdinalIgnoreCase) == 0) {
					aliasInstance = alias;
					break;
				}
			}

			return aliasInstance;
		}

		public void SaveToConfig()
		{
			// The category is cleared first, so aliases that were removed from the list do not
			// remain in the store.
			bool result = store.DeleteCategory(ConfigurationStoreType.User, aliasCategoryName, ConstantValues.Default_Category);
			if (AliasList.Count > 0) {
				DatabaseAliasInstance instance;
				for (int i = 0; i < AliasList.Count; i++) {
					instance = AliasList[i];
					bool conversionIsSuccessful;
					string instanceXml = ConverterHelper.Convert<DatabaseAliasInstance, string>(instance, out conversionIsSuccessful);
					if (conversionIsSuccessful) {
						// Keys follow list positions, so an entry that fails conversion leaves its
						// index unwritten, and FillAliasList stops at that gap.
						result = store.Write<string>(ConfigurationStoreType.User, aliasCategoryName, ConstantValues.Default_Category, i.ToString(), instanceXml);
					}
				}
			}
		}
	}
}
