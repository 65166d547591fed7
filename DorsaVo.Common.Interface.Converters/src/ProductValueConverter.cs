namespace DorsaVo.Common.Interface {
  using System;
  /// <summary>
  /// Класс ProductValueConverter. 
  /// 
  /// </summary>
  public class ProductValueConverter : DevExpress.Xpo.Metadata.ValueConverter {
    /// <summary>// ProductValueConverter constructor</summary>
    public ProductValueConverter() {
    }
    /// <summary>Storage type</summary>
    public override System.Type StorageType {
      get {
        return typeof(string);
      }
    }
    /// <summary>Convert from storage type</summary>
    public override object ConvertFromStorageType(object value) {
      // A null column loads as Product.UnsetUser instead of throwing, so missing rows get a
      // defined product.
      if (value == null)
        return DorsaVo.Common.Interface.Product.UnsetUser;
      // Case is ignored, and an unknown name still throws from Enum.Parse.
      return Enum.Parse(typeof(Product), value.ToString(), true);
    }
    /// <summary>Convert to storage type</summary>
    public override object ConvertToStorageType(object value) {
      // Stores the member name, so renaming a Product member breaks rows stored under the old
      // name.
      return value.ToString();
    }
  }
}
