namespace DorsaVo.Common.Interface {
  using System;
  /// <summary>
  /// Класс CadViewDirectionValueConverter. 
  /// 
  /// </summary>
  public class CadViewDirectionValueConverter : DevExpress.Xpo.Metadata.ValueConverter {
    /// <summary>// CadViewDirectionValueConverter constructor</summary>
    public CadViewDirectionValueConverter() {
    }
    /// <summary>Storage type</summary>
    public override Type StorageType {
      get {
        return typeof(String);
      }
    }
    /// <summary>Convert from storage type</summary>
    public override object ConvertFromStorageType(object value) {
      // Member names are matched ignoring case, so "top" and "Top" both load. A null value throws
      // here, and a name that is not a member throws from Enum.Parse.
      return Enum.Parse(typeof(CadViewDirection), value.ToString(), true);
    }
    /// <summary>Convert to storage type</summary>
    public override object ConvertToStorageType(object value) {
      // Writes the member name, which must stay readable by Enum.Parse above. Renaming a member
      // orphans rows stored under the old name.
      return value.ToString();
    }
  }
}
