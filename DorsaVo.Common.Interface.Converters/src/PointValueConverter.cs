namespace DorsaVo.Common.Interface {
  using DorsaVo.Common.Tools;
  using System;
  /// <summary>
  /// Класс PointValueConverter.
  /// 
  /// </summary>
  public class PointValueConverter : DevExpress.Xpo.Metadata.ValueConverter {
    public PointValueConverter() {
    }
    public override Type StorageType {
      get {
        return typeof(String);
      }
    }
    /// <summary>Convert from storage type</summary>
    public override object ConvertFromStorageType(object value) {
      // Reads back text written by PointToString below, so the two formats must stay in step. A
      // null stored value throws here.
      return value.ToString().StringToPoint();
    }
    /// <summary>
    /// Convert to storage type
    /// </summary>
    public override object ConvertToStorageType(object value) {
      // The cast throws if the value is not a System.Drawing.Point, including null.
      return ((System.Drawing.Point)value).PointToString();
    }
  }
}
