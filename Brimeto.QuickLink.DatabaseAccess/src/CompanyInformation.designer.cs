namespace Brimeto.QuickLink.DatabaseAccess {
  using System;
  using Brimeto.QuickLink.Core;
  using DevExpress.Xpo;
  using DevExpress.Xpo.Metadata;
  
  
  public class CompanyInformation : DorsaVo.Common.Data.QPDataObject {
    
    private System.Nullable<System.DateTime> _CompanySync;
    
    private System.DateTime _ClearProductVersion;
    
    private int _CustomerID;
    
    private int _CustomerSubID;
    
    private int _LicenseNumber;
    
    private UniLicenseType _LicenseType;
    
    public CompanyInformation(DevExpress.Xpo.Session session)
        : base(session) {
    }
    
    public System.Nullable<System.DateTime> CompanySync {
      get {
        return _CompanySync;
      }
      set {
        SetPropertyValue<System.Nullable<System.DateTime>>("CompanySync", ref _CompanySync, value);
      }
    }
    
    public System.DateTime ClearProductVersion {
      get {
        return _ClearProductVersion;
      }
      set {
        SetPropertyValue<System.DateTime>("ClearProductVersion", ref _ClearProductVersion, value);
      }
    }
    
    public int CustomerID {
      get {
        return _CustomerID;
      }
      set {
        SetPropertyValue<int>("CustomerID", ref _CustomerID, value);
      }
    }
    
    public int CustomerSubID {
      get {
        return _CustomerSubID;
      }
      set {
        SetPropertyValue<int>("CustomerSubID", ref _CustomerSubID, value);
      }
    }
    
    public int LicenseNumber {
      get {
        return _LicenseNumber;
      }
      set {
        SetPropertyValue<int>("LicenseNumber", ref _LicenseNumber, value);
      }
    }
    
    public UniLicenseType LicenseType {
      get {
        return _LicenseType;
      }
      set {
        SetPropertyValue<UniLicenseType>("LicenseType", ref _LicenseType, value);
      }
    }
  }
}
