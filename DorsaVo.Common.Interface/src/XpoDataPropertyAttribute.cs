namespace DorsaVo.Common.Interface
{
	using System;




	/// <summary>
	/// The XpoDataPropertyAttribute class is used to mark properties for inclusion into Xpo data layer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class XpoDataPropertyAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the XpoDataPropertyAttribute class.
		/// </summary>
		public XpoDataPropertyAttribute()
			: this(string.Empty)
		{ }

		/// <summary>
		/// Initializes a new instance of the XpoDataPropertyAttribute class.
		/// </summary>
		/// <param name="displayKey">The key into localization to obtain the display name.</param>
		public XpoDataPropertyAttribute(string displayKey)
		{
			// An empty DisplayKey comes from the parameterless constructor, and Description stays
			// null unless it is set.
			this.DisplayKey = displayKey;
			// Every flag starts false, so a bare attribute only marks the property for inclusion.
			this.Infrastructure = false;
			this.ReadOnly = false;
			this.Nullable = false;
			this.Document = false;
			this.UseBaseClassAttributes = false;
		}

		public string Description
		{ get; set; }
		public string DisplayKey
		{ get; set; }
		public bool Document
		{ get; set; }
		public bool Nullable
		{ get; set; }
		public bool Infrastructure
		{ get; set; }
		public bool ReadOnly
		{ get; set; }
		public bool UseBaseClassAttributes
		{ get; set; }

		/// <summary>
		/// Copies every settable property from the source, so a property added later must be added
		/// here too. A null source throws.
		/// </summary>
		public void AssignFrom(XpoDataPropertyAttribute source)
		{
			this.DisplayKey = source.DisplayKey;
			this.Description = source.Description;
			this.Document = source.Document;
			this.Nullable = source.Nullable;
			this.Infrastructure = source.Infrastructure;
			this.ReadOnly = source.ReadOnly;
			this.UseBaseClassAttributes = source.UseBaseClassAttributes;
		}
	}

	/// <summary>
	/// The XpoDataClassAttribute class is used to add Category and Description information to classes for Xpo data layer.
	/// </summary>
	public class XpoDataClassAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the XpoDataClassAttribute class.
		/// </summary>
		/// <param name="description">The description of this class/table.</param>
		public XpoDataClassAttribute(string description)
		{
			this.Document = false;
			this.Description = description;
		}

		/// <summary>
		/// Initializes a new instance of the XpoDataClassAttribute class.
		/// </summary>
		public XpoDataClassAttribute()
			: this(string.Empty)
		{ }

		/// <summary>
		/// Category is never set by a constructor and stays null unless it is assigned.
		/// </summary>
		public string Category
		{ get; set; }
		public string Description
		{ get; set; }
		public bool Document
		{ get; set; }
	}
}
