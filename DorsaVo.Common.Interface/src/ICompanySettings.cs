namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Company-level settings. Property changes are written out only by Save.
    /// </summary>
    public interface ICompanySettings
    {
        /// <summary>
        /// Gets or Sets the Client's Name.
        /// 
        /// </summary>
        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets whether the Client allows saving of passwords.
        /// 
        /// </summary>
        bool AllowUserToSavePassword
        {
            get;
            set;
        }
        
        
        /// <summary>
        /// Saves the settings to disk or provided storage.
        /// </summary>
        void Save();

        /// <summary>
        /// Saves the default values to disk or provided storage.
        /// </summary>
        void SaveDefaultValues();
    }
}
