/*
 * One license agreement with a caption and text; IsRtf tells whether Text holds rich text format.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    public interface ILicenseAgreementItem
    {
        #region public Properties

        string Caption
        { get; set; }

        string Text
        { get; set; }

        bool IsRtf
        { get; set; }

        #endregion public Properties
    }
}
