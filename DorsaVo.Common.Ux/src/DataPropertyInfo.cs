/*
 * Holds the display settings for one data property in the UI: caption, format, editor kind, lookup
 * types, grid placement, layout tab and group, and visibility. Every member is a plain settable
 * property except DisplayCaption, which returns Caption but can be overridden.
 */
using System;
using DevExpress.Utils;
using DevExpress.Xpo.Metadata;
using DorsaVo.Common.Data.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;

namespace DorsaVo.Common.Ux
{
	public class DataPropertyInfo
	{
		public DataPropertyInfo()
		{
		}

		#region Properties

		public string Caption
		{
			get;
			set;
		}

		/// <summary>
		/// Returns Caption unchanged here. Because it is virtual, a derived type can show a
		/// different label while Caption still holds the stored text.
		/// </summary>
		public virtual string DisplayCaption
		{
			get
			{
				return this.Caption;
			}
		}

		public string DisplayFormat
		{
			get;
			set;
		}

		public int DisplayPrecision
		{
			get;
			set;
		}

		public EditorType EditorType
		{
			get;
			set;
		}

		public Type EnumLookupType
		{
			get;
			set;
		}

		public string FilterColumnName
		{
			get;
			set;
		}

		public Type FilterColumnType
		{
			get;
			set;
		}

		public bool FixedLeftInGrid
		{
			get;
			set;
		}

		public int GroupSortOrder
		{
			get;
			set;
		}

		public HorzAlignment HeaderAlignment
		{
			get;
			set;
		}

		public Type InjectUserControlType
		{
			get;
			set;
		}

		public LookupEditPropertyAttribute LookupEditHelper
		{
			get;
			set;
		}

		public int MaxLength
		{
			get;
			set;
		}

		public Type NameIDLookupType
		{
			get;
			set;
		}

		public Type ImageNameIDLookupType
		{
			get;
			set;
		}

		public bool Nullable
		{
			get;
			set;
		}

		public bool ReadOnly
		{
			get;
			set;
		}

		//The name of the layout tab
		public string LayoutTab
		{
			get;
			set;
		}

		//An index used to order the layout tabs
		public int LayoutTabIndex
		{
			get;
			set;
		}

		//The name of the group on the layout tab
		public string LayoutGroup
		{
			get;
			set;
		}

		//The data visibility
		public ColumnVisibility Visibility
		{
			get;
			set;
		}


		#endregion
	}
}
