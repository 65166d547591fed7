/*
 * Builds the two agreement items shown to the user, an end user license agreement and a service
 * agreement, each with a caption and a plain-text body. Both caption and body are fetched through
 * ILocalization by passing the English wording together with EulaHelper as the context type.
 */
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public static class EulaHelper
    {
        public static LicenseAgreementItem GetEndUserLicenseAgreement()
        {
            var Item = new LicenseAgreementItem();
            // The localization service is resolved from the factory on every call rather than
            // cached.
            var Ini = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            Item.Caption = Ini.Get<string>("Terms and Conditions: Please read before purchase", typeof(EulaHelper));
            Item.Text = Ini.Get<string>(
                "BY CLICKING THE \"ACCEPT\" BUTTON BELOW, YOU REPRESENT THAT YOU HAVE READ THIS AGREEMENT, THAT YOU UNDERSTAND IT, THAT YOU AGREE TO BE BOUND BY ITS TERMS, AND THAT THE PERSON ACCEPTING THIS AGREEMENT ON BEHALF OF A CORPORATION OR OTHER LEGAL ENTITY HAS THE RIGHT TO BIND THAT CORPORATION OR OTHER LEGAL ENTITY.  IF YOU ACCEPT OR AGREE TO THE TERMS OF THIS END USER LICENSE AGREEMENT, OR IF YOU USE OR COPY THE SOFTWARE, YOU ARE ALSO ACCEPTING THE TERMS AND CONDITIONS OF THIS AGREEMENT. IF YOU DO NOT ACCEPT THESE TERMS, FABRIKAM LLC DOES NOT GRANT YOU A LICENSE TO USE THE SOFTWARE, AND YOU MUST DISCONTINUE THE INSTALLATION PROCESS.  DOWNLOADING, INSTALLING, COPYING, ACCESSING OR USING THE SOFTWARE INDICATES ACCEPTANCE OF THIS AGREEMENT; (BUTTON: ACCEPT) IF YOU DO NOT ACCEPT THESE TERMS, SELECT BUTTON: CANCEL",
                typeof(EulaHelper));
            // The body is plain text, so IsRtf is false.
            Item.IsRtf = false;
            return Item;
        }

        /// <summary>
        /// Same steps as GetEndUserLicenseAgreement, with the service caption and service text.
        /// </summary>
        public static LicenseAgreementItem GetServiceAgreement()
        {
            var Item = new LicenseAgreementItem();
            var Ini = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            Item.Caption = Ini.Get<string>("Terms and Conditions of Service", typeof(EulaHelper));
            Item.Text = Ini.Get<string>(
                "BY CLICKING THE \"ACCEPT\" BUTTON BELOW, YOU REPRESENT THAT YOU HAVE READ THIS AGREEMENT, THAT YOU UNDERSTAND IT, THAT YOU AGREE TO BE BOUND BY ITS TERMS AND CONDITIONS, AND THAT THE PERSON ACCEPTING THIS AGREEMENT ON BEHALF OF A CORPORATION OR OTHER LEGAL ENTITY HAS THE RIGHT TO BIND THAT CORPORATION OR OTHER LEGAL ENTITY. IF YOU ACCEPT OR AGREE TO THE TERMS OF THIS AGREEMENT, OR IF YOU USE THE SERVICE, YOU ARE ALSO ACCEPTING THE TERMS AND CONDITIONS OF THIS AGREEMENT. IF YOU DO NOT ACCEPT THESE TERMS, [Comany Name] DOES NOT GRANT YOU A LICENSE TO USE THE SERVICE, IF YOU DO NOT ACCEPT THESE TERMS, YOU MAY NOT USE THE SERVICE; (BUTTON: ACCEPT) IF YOU DO NOT ACCEPT THESE TERMS, SELECT BUTTON: CANCEL",
                typeof(EulaHelper));
            Item.IsRtf = false;
            return Item;
        }
    }
}
