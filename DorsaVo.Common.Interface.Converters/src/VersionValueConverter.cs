namespace DorsaVo.Common.Interface {
  using System;
  /// <summary>
  /// Класс VersionValueConverter. 
  /// 
  /// </summary>
  public class VersionValueConverter : DevExpress.Xpo.Metadata.ValueConverter {
    /// <summary>// VersionValueConverter constructor</summary>
    public VersionValueConverter() {
    }
    /// <summary>Storage type</summary>
    public override System.Type StorageType {
      get {
        return typeof(string);
      }
    }
    /// <summary>Convert from storage type</summary>
    public override object ConvertFromStorageType(object value) {
      Version version;
      bool parsed = Version.TryParse(value.ToString(), out version);
      if (parsed)
        return version;
      // Unparsable text loads as version 0.0 instead of throwing.
      return new System.Version(0, 0);
    }
    /// <summary>Convert to storage type</summary>
    public override object ConvertToStorageType(object value) {
      // Version.ToString keeps only the parts that were set, so "2.1" round-trips unchanged.
      return value.ToString();
    }
  }
}
