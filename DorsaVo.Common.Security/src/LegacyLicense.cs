/*
 * Reads the seat type from a legacy license byte array. FillFromLicenseArray requires at least 128
 * bytes and maps only the first byte through LegacyFileTypeToSeatType. CompanyID starts at 100 and
 * CompanySubID at 0, and no shown code changes either of them.
 */
namespace DorsaVo.Common.Security
{
    using DorsaVo.Common.Interface.Security;
    using System;

    public class LegacyLicense
    {
        private int companyID;
        private int companySubID;
        private SeatType licenseType;

        public LegacyLicense()
        {
            this.companyID = 100;
        }

        public bool FillFromLicenseArray(byte[] licenseBytes, out string errorMessage)
        {
            errorMessage = "";
            // A null array throws here instead of returning false.
            bool flag = licenseBytes.Length >= 0x80;
            if (!flag)
            {
                errorMessage = "License file is incorrectly formatted";
                return flag;
            }
            this.licenseType = this.LegacyFileTypeToSeatType(licenseBytes[0]);
            // Byte 4 and unlisted values such as 8 both map to None and are reported as an unknown
            // type, for example "Type=8".
            flag = !this.licenseType.Equals(SeatType.None);
            if (!flag)
            {
                errorMessage = "License type is unknown.  Type=" + Convert.ToString(licenseBytes[0]);
            }
            return flag;
        }

        private SeatType LegacyFileTypeToSeatType(byte fileType)
        {
            switch (fileType)
            {
                case 0:
                    return SeatType.InternalWithoutCustomerID;

                case 1:
                    return SeatType.OnlyForDemonstrationAndTesting;

                case 2:
                    return SeatType.ForCommercialUse;

                case 3:
                    return SeatType.ForEvaluationPurposes;

                case 4:
                    return SeatType.None;

                // Three codes share one seat type, so the mapping cannot be reversed for them.
                case 5:
                case 6:
                case 7:
                    return SeatType.ForTestingPurposes;

                case 9:
                    return SeatType.ForOEMBundling;
            }
            return SeatType.None;
        }

        public int CompanyID
        {
            get
            {
                return this.companyID;
            }
        }

        public int CompanySubID
        {
            get
            {
                return this.companySubID;
            }
        }

        public SeatType LicenseType
        {
            get
            {
                return this.licenseType;
            }
        }
    }
}
