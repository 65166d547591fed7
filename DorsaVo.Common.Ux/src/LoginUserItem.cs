/*
 * Holds a login name, password, save-password flag and database login alias, and persists them
 * through an IConfigurationStore resolved when the item is constructed. Loading clears the item,
 * reads a stored LoginUserItem from the per-user local machine store, copies its fields in, then
 * decrypts the password. Saving encrypts the password in place, writes the whole object and then
 * decrypts it again, so the password stays plain in memory and is stored only in encrypted Base64
 * form.
 */
namespace DorsaVo.Common.Ux {
    using System.ComponentModel;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Tools;
    
    
    /// <summary>
    /// Attaches LoginUserItemConverter to the type for TypeDescriptor-based conversion.
    /// </summary>
    [TypeConverterAttribute(typeof(LoginUserItemConverter))]
    public class LoginUserItem {
        
        private const string employeeLoginPasswordKeyName = "EmployeeLoginPassword";
        
        private const string loginCategoryName = "UserLogin";
        
        private const string loginDataName = "UserLoginData";
        
        private IConfigurationStore store;
        
        public LoginUserItem() {
            // Each instance resolves its own store here, so loading and saving depend on the
            // factory returning a usable IConfigurationStore.
            this.store = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
        }
        
        public string DatabaseLoginAliasName {
            get;
            set;
        }
        
        public string LoginName {
            get;
            set;
        }
        
        public string Password {
            get;
            set;
        }
        
        public bool SavePassword {
            get;
            set;
        }
        
        /// <summary>
        /// Resets the strings to empty rather than null, and turns SavePassword off.
        /// </summary>
        public void Clear() {
            this.LoginName = string.Empty;
            this.Password = string.Empty;
            this.SavePassword = false;
            this.DatabaseLoginAliasName = string.Empty;
        }
        
        public void CopyFrom(LoginUserItem fromItem) {
            // Clearing first means a null source leaves the item cleared instead of keeping its
            // old values.
            this.Clear();
            if ((fromItem != null)) {
                this.LoginName = fromItem.LoginName;
                this.Password = fromItem.Password;
                this.SavePassword = fromItem.SavePassword;
                this.DatabaseLoginAliasName = fromItem.DatabaseLoginAliasName;
            }
        }
        
        public void LoadUserInfoFromConfig() {
            this.Clear();
            // The last argument is a null default, and if the read yields null, CopyFrom leaves
            // the item cleared.
            LoginUserItem userItem = this.store.Read<LoginUserItem>(ConfigurationStoreType.LocalMachinePerUser, global::A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(27818), global::A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(27839), global::A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(27858), default(LoginUserItem));
            this.CopyFrom(userItem);
            // Decrypt the stored password
            this.Password = Common.Ux.LoginUserItem.DecryptPassword(this.Password);
        }
        
        public void SaveUserInfoToConfig() {
            // Encrypt the password before storing it in the Config file
            this.Password = Common.Ux.LoginUserItem.EncryptPassword(this.Password);
            try {
                // The store writes this object while Password holds the encrypted text, and the
                // finally block puts the plain text back even if Write throws; the boolean result
                // is discarded.
                bool ignored = this.store.Write<LoginUserItem>(ConfigurationStoreType.LocalMachinePerUser, global::A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(27818), global::A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(27839), global::A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(27858), this);
            }
            finally {
                // Restore to decrypted password
                this.Password = Common.Ux.LoginUserItem.DecryptPassword(this.Password);
            }
        }
        
        private static string DecryptPassword(string encryptedPassword) {
            // Null or empty values are returned unchanged, so a cleared item round-trips without
            // calling the cryptography helper.
            if (string.IsNullOrEmpty(encryptedPassword)) {
                return encryptedPassword;
            }
            // Uses the same first argument and Base64 encoding as EncryptPassword, so text written
            // by a save can be read back by a load.
            return CryptographyHelper.DecryptViaMachineCredentials(global::A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(27885), encryptedPassword, CryptographyStringEncode.Base64);
        }
        
        private static string EncryptPassword(string unencryptedPassword) {
            if (string.IsNullOrEmpty(unencryptedPassword)) {
                return unencryptedPassword;
            }
            return CryptographyHelper.EncryptViaMachineCredentials(global::A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(27885), unencryptedPassword, CryptographyStringEncode.Base64);
        }
    }
}
