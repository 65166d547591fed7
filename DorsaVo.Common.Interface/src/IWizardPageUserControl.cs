namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    /// <summary>
    /// This defines all pages that will be embedded within a wizard implementation.
    /// </summary>
    public interface IWizardPageUserControl : IUserControl
    {
        #region Public Properties

        /// <summary>
        /// For the Employee Wizard working with an existing employee force the display of certain pages.
        /// </summary>
        bool? ForcePageDisplay
        { get; set; }

        #endregion Public Properties

        #region Public Methods and Operators
        /// <summary>
        /// This function is called when the user presses the next or finish buttons.  If processing succeeds the function should return true.
        /// For example, on an employee wizard, this would be where you would save the user name and password information to the database as they press
        /// 'next' and move on to the following page in the wizard.
        /// </summary>
        bool Process();

        /// <summary>
        /// Lets a page skip itself when it does not apply; ForcePageDisplay can override this.
        /// </summary>
        bool ShouldBeShown();
        #endregion Public Methods and Operators
    }
}
