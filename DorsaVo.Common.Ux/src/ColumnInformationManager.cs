/*
 * Builds, caches and serves per-type column metadata for UI grids and layouts, driven by attribute
 * A on each public instance property. FillColumnInformation reflects over a type and makes one
 * pooled D per property, filling it from the attribute, localization lookups and debug-column
 * state. It stores the result in a per-type cache and makes it the current dictionary.
 * GetColumnInfo and TryGetColumnDisplayInfo read only that current dictionary, so a Fill call must
 * come first. The validation-rule methods reflect on the given type directly and ignore the cache.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.Xpo;
using DorsaVo.Common.Data;
using DorsaVo.Common.Data.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;

#endregion

namespace DorsaVo.Common.Ux
{
public partial class ColumnInformationManager<D, A>
	where D : DataPropertyInfo
	where A : XpoDataPropertyUxAttribute
{
	#region Fields and Constants
	/// <summary>
	/// Key looked up in IState; when present and true, Debug and Infrastructure columns are
	/// reported as Always visible.
	/// </summary>
	private const string ShowDebugColumnsStateName = "ShowDebugColumns";
	/// <summary>
	/// Members of the name/ID lookup items (BaseLookupItem): the stored value and the shown name.
	/// </summary>
	public const string NAMEID_ID = "ID";
	public const string NAMEID_NAME = "Name";

	/// <summary>
	/// Property name to column info for the type most recently passed to FillColumnInformation;
	/// null before the first fill and after a clear.
	/// </summary>
	protected Dictionary<string, D> currentObjectColumnInfo;
	protected ILocalization localization;
	protected ILogger logger;
	/// <summary>
	/// Cache of built dictionaries keyed by type, so filling the same type again only re-points
	/// currentObjectColumnInfo.
	/// </summary>
	private Dictionary<Type, Dictionary<string, D>> objectColumnInfo;
	protected IState state;
	#endregion

	#region ctor
	[Inject]
	public ColumnInformationManager(ILocalization localization, ILogger logger, IState state)
	{
		this.localization = localization;
		this.logger = logger;
		this.state = state;

		objectColumnInfo = new Dictionary<Type, Dictionary<string, D>>();
	}
	#endregion

	#region Properties
	/// <summary>
	/// Number of types currently cached, not the number of columns.
	/// </summary>
	public int Count
	{
		get { return objectColumnInfo.Count; }
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Releases the current type's entries, removes that type from objectColumnInfo (so Count
	/// falls by one) and drops the current pointer.
	/// </summary>
	public void ClearColumnInformation()
	{
		// Each entry came from CreationFactory, so entries are handed back before the dictionary
		// is dropped.
		if (currentObjectColumnInfo != null)
		{
			foreach (D d in currentObjectColumnInfo.Values)
				CreationFactory.Factory.Release(d);
			Type cachedType = null;
			// The cache is searched by reference, because only the dictionary is known here and
			// not its type key.
			foreach (KeyValuePair<Type, Dictionary<string, D>> pair in objectColumnInfo)
				if (pair.Value == currentObjectColumnInfo)
					cachedType = pair.Key;
			if (cachedType != null)
				objectColumnInfo.Remove(cachedType);
		}
		currentObjectColumnInfo = null;
	}

	public void FillColumnInformation(Type type)
	{
		// If type is null, nothing changes and the previous current dictionary stays. On a cache
		// hit, TryGetValue sets current to the cached dictionary and no rebuild happens. On a
		// miss, it sets current to null, which the next line replaces.
		if (type != null && !objectColumnInfo.TryGetValue(type, out currentObjectColumnInfo))
		{
			currentObjectColumnInfo = new Dictionary<string, D>();
			if (type != null)
			{
				foreach (PropertyInfo proeprty in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
				{
					// Starts as the reflected property but may be swapped for the base type's
					// same-named property, and every later value is read from the swapped one.
					PropertyInfo parameterProperty = proeprty;
					D info = CreationFactory.Factory.Get<D>();
					try
					{
						A dataPropertyAttribute = GetDataPropertyAttribute(proeprty);
						if (dataPropertyAttribute != null && dataPropertyAttribute.UseBaseClassAttributes)
							GetPropertyAttributesFromBaseType(type, ref parameterProperty, ref dataPropertyAttribute);
						string displayName = GetDisplayName(type, parameterProperty, dataPropertyAttribute);
						info.Caption = displayName;
						info.Visibility = GetVisiblity(parameterProperty, dataPropertyAttribute);
						int displayPrecision = GetDisplayPrecision(dataPropertyAttribute);
						info.DisplayPrecision = displayPrecision;
						bool readOnly = GetReadOnly(parameterProperty, dataPropertyAttribute);
						info.ReadOnly = readOnly;
						string layoutTabKey = GetLayoutTab(type, dataPropertyAttribute);
						info.LayoutTab = layoutTabKey;
						int layoutTabIndex = GetLayoutTabIndex(type, dataPropertyAttribute);
						info.LayoutTabIndex = layoutTabIndex;
						string layoutGroupKey = GetLayoutGroup(dataPropertyAttribute);
						info.LayoutGroup = layoutGroupKey;

						info.EnumLookupType = GetEnumLookupType(dataPropertyAttribute);
						info.NameIDLookupType = GetObjectLookupType(dataPropertyAttribute);
						Type imageNameIDLookupType = GetObjectImageLookupType(dataPropertyAttribute);
						info.ImageNameIDLookupType = imageNameIDLookupType;
						info.Nullable = GetNullableAttribute(dataPropertyAttribute);
						bool leftFixed = GetFixedLeftInGrid(dataPropertyAttribute);
						info.FixedLeftInGrid = leftFixed;
						info.GroupSortOrder = GetGroupSortOrder(dataPropertyAttribute);
						info.DisplayFormat = GetDisplayFormat(dataPropertyAttribute);
						EditorType editorType = GetEditorType(dataPropertyAttribute);
						info.EditorType = editorType;

						info.FilterColumnName = GetFilterColumnName(dataPropertyAttribute);
						Type filterColumnType = GetFilterColumnType(dataPropertyAttribute);
						info.FilterColumnType = filterColumnType;
						info.InjectUserControlType = GetInjectUserControlType(dataPropertyAttribute);

						Type propertyType = parameterProperty.PropertyType;
						// Numeric values without a name/ID lookup get a far-aligned header; lookup
						// columns keep the default alignment.
						if (propertyType.IsNumeric() && info.NameIDLookupType == null)
							info.HeaderAlignment = HorzAlignment.Far;
						int maxLength = GetSizeAttributeValue(parameterProperty);
						info.MaxLength = maxLength;
						LookupEditPropertyAttribute lookupEditHelper = GetLookupEditPropertyAttribute(parameterProperty);
						info.LookupEditHelper = lookupEditHelper;
						FillAdditionalColumnInformation(type, parameterProperty, info);
						currentObjectColumnInfo.Add(parameterProperty.Name, info);
					}
					catch
					{
						// The pooled object is returned before rethrowing. The type is not yet in
						// the cache, so a later call for it builds again from scratch.
						CreationFactory.Factory.Release(info);
						throw;
					}
				}
				// Added only after every property succeeded, so the cache never holds a type whose
				// loop threw.
				objectColumnInfo.Add(type, currentObjectColumnInfo);
			}
		}
	}

	private Type GetObjectImageLookupType(A dataPropertyAttribute)
	{
		Type imageNameIDLookupType = null;
		if (dataPropertyAttribute != null)
			imageNameIDLookupType = dataPropertyAttribute.ImageNameIDLookupType;
		return imageNameIDLookupType;
	}

	private int GetLayoutTabIndex(Type type, A dataPropertyAttribute)
	{
		// With no attribute, a column gets tab index 10.
		int layoutTabIndex = 10;
		if (dataPropertyAttribute != null)
			layoutTabIndex = dataPropertyAttribute.LayoutTabIndex;
		return layoutTabIndex;
	}

	private Type GetInjectUserControlType(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.InjectUserControlType;
		return null;
	}

	/// <summary>
	/// Get a specific Column Information about a specific type and field name.
	/// </summary>
	/// <param name="fullColumnName">The name of the field you want to get column information information for.</param>
	public D GetColumnInfo(string fullColumnName)
	{
		//if we are viewing a master detail, strip off the masterDetail tag before we check for the lookup column
		string columnName;
		// Strips naming decorations in a fixed order: the "MS_" prefix, then one trailing "1",
		// then "WithoutCellTemplate". For example, "MS_PriceWithoutCellTemplate1" becomes
		// "PriceWithoutCellTemplate1", then "PriceWithoutCellTemplate", then "Price".
		if (fullColumnName.StartsWith("MS_"))
			columnName = fullColumnName.Remove(0, 3);
		else
			columnName = fullColumnName;

		if (columnName.EndsWith("1"))
			columnName = columnName.Remove(columnName.Length - 1);
		if (columnName.EndsWith("WithoutCellTemplate"))
			columnName = columnName.Remove(columnName.Length - "WithoutCellTemplate".Length);
		D info;
		// Returns default(D) when no entry matches. currentObjectColumnInfo must already be set by
		// FillColumnInformation, or this call throws NullReferenceException.
		currentObjectColumnInfo.TryGetValue(columnName, out info);
		return info;
	}

	/// <summary>
	/// Get the LayoutValidationRules For a specific field name.  
	/// </summary>
	/// <param name="type">The type of the Xpo class</param>
	/// <param name="fieldName">The name of the field you are looking for layout validation rules for.</param>
	public LayoutValidationRuleBase GetLayoutValidationRule(Type type, string fieldName)
	{
		LayoutValidationRuleBase validationRuleInfoForType = null;
		XpoDataValidationRuleAttribute attribute = GetValidationRuleAttribute(type, fieldName,
			XpoValidationRuleUsage.Layout);
		if (attribute != null && attribute.Rule != null)
		{
			// The attribute's Rule type is instantiated through its public parameterless
			// constructor, and the cast fails unless it derives from LayoutValidationRuleBase.
			validationRuleInfoForType = (LayoutValidationRuleBase) Activator.CreateInstance(attribute.Rule);
			validationRuleInfoForType.ControlDisplayName = GetPropertyDisplayName(fieldName, attribute);
		}
		return validationRuleInfoForType;
	}

	/// <summary>
	/// Get the int value of the minimum value that the specific validation rule will allow for a given field.
	/// </summary>
	/// <param name="type">The type of the Xpo class.</param>
	/// <param name="fieldName">The name of the field you are get the minimiumValue for.</param>
	public int GetLayoutValidationRuleMinValue(Type type, string fieldName)
	{
		// Stays 0 when the property has no layout-usage rule attribute or that attribute names no
		// Rule type.
		int minimumValue = 0;

		XpoDataValidationRuleAttribute attribute = GetValidationRuleAttribute(type, fieldName,
			XpoValidationRuleUsage.Layout);
		if (attribute != null && attribute.Rule != null)
			minimumValue = attribute.MinIntValue;
		return minimumValue;
	}

	/// <summary>
	/// Get the int value of the maximum value that the specific validation rule will allow for a given field.
	/// </summary>
	/// <param name="type">The type of the Xpo class.</param>
	/// <param name="fieldName">The name of the field you are get the minimiumValue for.</param>
	public int GetLayoutValidationRuleMaxValue(Type type, string fieldName)
	{
		// Stays 0 under the same conditions as the minimum: no layout-usage attribute, or no Rule
		// type on it.
		int maximumValue = 0;
		XpoDataValidationRuleAttribute attribute = GetValidationRuleAttribute(type, fieldName,
			XpoValidationRuleUsage.Layout);
		if (attribute != null && attribute.Rule != null)
			maximumValue = attribute.MaxIntValue;
		return maximumValue;
	}

	/// <summary>
	/// Try and get the DataPropertyInfo that describes the columnDisplayInfo for the fieldName.
	/// </summary>
	public bool TryGetColumnDisplayInfo(string fieldName, out D columnDisplayInfo)
	{
		// Unlike GetColumnInfo, this checks that a current dictionary exists before the lookup.
		GuardAgainst.ValueIsNull(currentObjectColumnInfo, "currentObjectColumnInfo");
		return currentObjectColumnInfo.TryGetValue(fieldName, out columnDisplayInfo);
	}

	/// <summary>
	/// Hook called for each property after the built-in values are set and before the info is
	/// stored, so overrides can read or change those values.
	/// </summary>
	protected virtual void FillAdditionalColumnInformation(Type type, PropertyInfo property, D info)
	{}

	public virtual string GetPropertyDisplayName(string fieldName, XpoDataValidationRuleAttribute attribute)
	{
		if (attribute == null)
			return string.Empty;

		return attribute.PropertyDisplayName;
	}

	private A GetDataPropertyAttribute(PropertyInfo property)
	{
		return property.GetFirstAttribute<A>();
	}

	private string GetDisplayFormat(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.DisplayFormat;
		return null;
	}

	private string GetDisplayName(Type type, PropertyInfo property, A dataPropertyAttribute)
	{
		string displayName;
		// The display key is resolved against the entity type first, then its direct base type,
		// then this manager's own runtime type; the first match wins.
		if (dataPropertyAttribute != null && !string.IsNullOrEmpty(dataPropertyAttribute.DisplayKey))
		{
			if (localization.Contains<string>(dataPropertyAttribute.DisplayKey, type))
				displayName = localization.Get<string>(dataPropertyAttribute.DisplayKey, type);
			else if (localization.Contains<string>(dataPropertyAttribute.DisplayKey, type.BaseType))
				displayName = localization.Get<string>(dataPropertyAttribute.DisplayKey, type.BaseType);
			else if (localization.Contains<string>(dataPropertyAttribute.DisplayKey, GetType()))
				displayName = localization.Get<string>(dataPropertyAttribute.DisplayKey, GetType());
			else
				displayName = CouldNotFindDisplayName(type, property, dataPropertyAttribute);
		}
		else if (dataPropertyAttribute != null &&
				 (dataPropertyAttribute.Visibility == ColumnVisibility.Debug || dataPropertyAttribute.Infrastructure))
			displayName = dataPropertyAttribute.DisplayKey;
		else
			displayName = CouldNotFindDisplayName(type, property, dataPropertyAttribute);
		return displayName;
	}

	private string CouldNotFindDisplayName(Type type, PropertyInfo property, A dataPropertyAttribute)
	{
		// Logs only when an attribute exists and the column is Always visible or not
		// Infrastructure, so properties without an attribute fall back silently.
		if (dataPropertyAttribute != null && (dataPropertyAttribute.Visibility == ColumnVisibility.Always || !dataPropertyAttribute.Infrastructure))
			logger.Log(string.Format(LocalizableStrings.Shared.CouldNotFindLocalization, type.Name, property.Name), LoggerLevel.Exception);
		// The fallback caption is the property name passed through SentenceFromCamelCapped.
		return property.Name.SentenceFromCamelCapped();
	}

	private int GetDisplayPrecision(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.DisplayPrecision;
		// Default precision when a property has no attribute.
		return 3;
	}

	private EditorType GetEditorType(A dataPropertyAttribute)
	{
		EditorType editorType = EditorType.Default;
		if (dataPropertyAttribute != null)
			editorType = dataPropertyAttribute.EditorType;
		return editorType;
	}

	private Type GetEnumLookupType(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.EnumLookupType;
		return null;
	}

	private string GetFilterColumnName(A xpoDataProperyAttribute)
	{
		if (xpoDataProperyAttribute != null)
			return xpoDataProperyAttribute.FilterColumnName;
		return string.Empty;
	}

	private Type GetFilterColumnType(A xpoDataProperyAttribute)
	{
		if (xpoDataProperyAttribute != null)
			return xpoDataProperyAttribute.FilterColumnType;
		return null;
	}

	private bool GetFixedLeftInGrid(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.FixedLeftInGrid;
		return false;
	}

	private int GetGroupSortOrder(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.GroupSortOrder;
		// Properties without an attribute get 2147483547 (Int32.MaxValue - 100).
		return Int32.MaxValue - 100;
	}

	private string GetLayoutGroup(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.LayoutGroup;
		return string.Empty;
	}

	private string GetLayoutTab(Type type, A dataPropertyAttribute)
	{
		string result = string.Empty;

		if (dataPropertyAttribute != null)
		{
			// An attribute with an empty tab falls back to the class-level TabbedLayoutAttribute
			// default key. With no attribute at all, the result stays empty and the class
			// attribute is not consulted.
			if (string.IsNullOrEmpty(dataPropertyAttribute.LayoutTab))
			{
				TabbedLayoutAttribute tabbedLayoutAttribute = type.GetFirstAttribute<TabbedLayoutAttribute>();
				if (tabbedLayoutAttribute != null)
					result = tabbedLayoutAttribute.DefaultLayoutTabNameKey;
			}
			else
				result = dataPropertyAttribute.LayoutTab;
		}
		return result;
	}

	private LookupEditPropertyAttribute GetLookupEditPropertyAttribute(PropertyInfo property)
	{
		return property.GetFirstAttribute<LookupEditPropertyAttribute>();
	}

	private bool GetNullableAttribute(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.Nullable;
		return false;
	}

	private Type GetObjectLookupType(A dataPropertyAttribute)
	{
		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.NameIDLookupType;
		return null;
	}

	private void GetPropertyAttributesFromBaseType(Type type, ref PropertyInfo property,
		ref A xpoDataProperyAttribute)
	{
		// Only the direct base type is searched, by name and for public members.
		PropertyInfo baseProperty = type.BaseType.GetProperty(property.Name);
		if (baseProperty != null)
		{
			property = baseProperty;
			xpoDataProperyAttribute = GetDataPropertyAttribute(baseProperty);
		}
	}

	private bool GetReadOnly(PropertyInfo property, A dataPropertyAttribute)
	{
		// A property without a setter is always read-only, whatever the attribute says.
		if (!property.CanWrite)
			return true;

		if (dataPropertyAttribute != null)
			return dataPropertyAttribute.ReadOnly;
		return false;
	}

	private int GetSizeAttributeValue(PropertyInfo property)
	{
		int maxLength = 0;
		// MaxLength comes from the XPO Size attribute; 0 means no Size attribute was found.
		SizeAttribute attribute = property.GetFirstAttribute<SizeAttribute>();
		if (attribute != null)
			maxLength = attribute.Size;
		return maxLength;
	}

	public XpoDataValidationRuleAttribute GetValidationRuleAttribute(Type type, string fieldName, XpoValidationRuleUsage xpoValidationRuleUsage)
	{
		XpoDataValidationRuleAttribute foundAttribute = null;
		// Returns the first attribute, in GetAllAttributes order, whose Usage matches. The result
		// is null if the type has no public property of that name or no attribute matches.
		PropertyInfo field = type.GetProperty(fieldName);
		if (field != null)
		{
			List<XpoDataValidationRuleAttribute> allAttributes = field.GetAllAttributes<XpoDataValidationRuleAttribute>();
			foreach (XpoDataValidationRuleAttribute attribute in allAttributes)
			{
				if (attribute.Usage == xpoValidationRuleUsage)
				{
					foundAttribute = attribute;
					break;
				}
			}
		}

		return foundAttribute;
	}

	private ColumnVisibility GetVisiblity(PropertyInfo property, A dataPropertyAttribute)
	{
		// Properties without an attribute are always shown.
		if (dataPropertyAttribute == null)
			return ColumnVisibility.Always;
		// Debug and Infrastructure columns are promoted to Always only when the state holds the
		// debug flag and it is true; otherwise the attribute's own Visibility is returned.
		if ((dataPropertyAttribute.Visibility == ColumnVisibility.Debug || dataPropertyAttribute.Infrastructure)
			&& state.Contains(ShowDebugColumnsStateName) && state.GetState<bool>(ShowDebugColumnsStateName))
			return ColumnVisibility.Always;
		return dataPropertyAttribute.Visibility;
	}
	#endregion
}
}
