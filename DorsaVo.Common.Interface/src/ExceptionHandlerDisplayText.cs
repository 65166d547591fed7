/*
 * Keys for the captions and texts of an exception dialog. Caption is another name for
 * DialogCaption and shares its value.
 */
namespace DorsaVo.Common.Interface
{
    public enum ExceptionHandlerDisplayText
    {
        DialogCaption,
        EmailInformationText,
        HowAffectedFatalText,
        HowAffectedNonFatalText,
        WhatHappenedText,
        WhatToDoText,
        WhatToDoTextWithEmail,
        EmailInformationCaption,
        HowAffectedCaption,
        WhatHappenedCaption,
        WhatToDoCaption,
        EmailSubjectText,

        Caption = DialogCaption
    }
}
