/*
 * Holds a customer identity made of a numeric ID and SubID plus two strings, BrimetoNumber and
 * BrimetoID, all set only through the constructor. The formatting methods build display text from
 * these parts: DorsaVoCustomerNumber gives "ID.SubID", BrimetoCustomerNumber gives the
 * BrimetoNumber, and ToString combines whichever of the two is present.
 */
namespace DorsaVo.Common.Security
{
    using System.ComponentModel;

    [TypeConverter(typeof(CustomerNumberTypeConverter))]
    public class CustomerNumber
    {
        public const int UnregisteredCustomerID = 99;
        /// <summary>
        /// Matches what DorsaVoCustomerNumber yields for Unregistered, which has ID 99 and SubID 0.
        /// </summary>
        public const string UnregisteredCustomerIDString = "99.0";

        /// <summary>
        /// State key under which the customer number is kept.
        /// </summary>
        public const string Key = "CustomerNumber";

        public CustomerNumber(string brimetoNumber, string brimetoID, int id, int subID)
        {
            this.ID = id;
            this.SubID = subID;
            this.BrimetoNumber = brimetoNumber;
            this.BrimetoID = brimetoID;
        }

        public static CustomerNumber Empty
        {
            get
            {
                return new CustomerNumber(string.Empty, string.Empty, 0, 0);
            }
        }

        public int ID { get; private set; }

        /// <summary>
        /// Compares all four parts. string.Compare treats two nulls as equal, so two Unregistered
        /// instances compare equal. compareTo must not be null.
        /// </summary>
        public bool IsEqual(CustomerNumber compareTo)
        {
            if (this.ID == compareTo.ID)
            {
                return ((this.SubID == compareTo.SubID) && ((string.Compare(this.BrimetoID, compareTo.BrimetoID) == 0) && (string.Compare(this.BrimetoNumber, compareTo.BrimetoNumber) == 0)));
            }
            return false;
        }

        public string DorsaVoCustomerNumber()
        {
            // Gives an empty string when neither number is positive, so Empty yields "". For
            // example, ID 12 and SubID 3 give "12.3".
            if ((this.ID > 0) || (this.SubID > 0))
            {
                return string.Format("{0}.{1}", this.ID, this.SubID);
            }
            return string.Empty;
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.BrimetoNumber))
            {
                return this.DorsaVoCustomerNumber();
            }
            if (string.IsNullOrEmpty(this.DorsaVoCustomerNumber()))
            {
                return this.BrimetoCustomerNumber();
            }
            // Example: BrimetoNumber "A7", ID 12 and SubID 3 give "A7, [12.3]".
            return string.Format("{0}, [{1}]", this.BrimetoCustomerNumber(), this.DorsaVoCustomerNumber());
        }

        public string BrimetoCustomerNumber()
        {
            // Format turns a null BrimetoNumber, as in Unregistered, into an empty string.
            return string.Format("{0}", this.BrimetoNumber);
        }

        public static CustomerNumber Unregistered
        {
            get
            {
                return new CustomerNumber(null, null, UnregisteredCustomerID, 0);
            }
        }

        public string BrimetoID { get; private set; }

        public string BrimetoNumber { get; private set; }

        public int SubID { get; private set; }
    }
}
