namespace DorsaVo.Common.Interface {
  using System;
  /// <summary>
  /// Класс SystemOfMeasurementValueConverter. 
  /// 
  /// </summary>
  public class SystemOfMeasurementValueConverter : DevExpress.Xpo.Metadata.ValueConverter {
    /// <summary>
    /// SystemOfMeasurementValueConverter constructor
    /// </summary>
    public SystemOfMeasurementValueConverter() {
    }
    /// <summary>Storage type</summary>
    public override Type StorageType {
      get {
        return typeof(String);
      }
    }
    /// <summary>Convert from storage type</summary>
    public override object ConvertFromStorageType(object value) {
      // Case is ignored. Unlike the product converter there is no null check, so a null column
      // throws here, as does an unknown name.
      return Enum.Parse(typeof(SystemOfMeasurement), value.ToString(), true);
    }
    /// <summary>Convert to storage type</summary>
    public override object ConvertToStorageType(object value) {
      // Stores the member name that the parse above expects.
      return value.ToString();
    }
  }
}
