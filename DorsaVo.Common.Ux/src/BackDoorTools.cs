/*
 * Shows a code prompt and checks the typed answer against a number produced alongside it,
 * returning whether the user passed. The one-argument overload only looks up a localized caption
 * and hands off to the two-argument overload. BackDoorFormulaHelper supplies the displayed prompt
 * and the expected numeric response in a single call. A separate yes/no question, worded with the
 * short development company name, reports whether the user chose Yes.
 */
namespace DorsaVo.Common.Ux
{
	using A;

	using System;

	using DevExpress.XtraEditors;

	using DorsaVo.Common.Interface;
	using DorsaVo.Common.Services;


			public static class BackDoorTools
			{
			    public static bool ShowCodeAndGetValidResponse(System.Windows.Forms.Form owner)
			    {
			        ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
			        // The caption comes from the localization service, using this class as the
			        // lookup context.
			        return BackDoorTools.ShowCodeAndGetValidResponse(owner, localization.Get<string>(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3593), typeof(BackDoorTools)));
			    }
			
			    public static bool ShowCodeAndGetValidResponse(System.Windows.Forms.Form owner, String formCaption)
			    {
			        ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
			        IProductInformation productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
			
			        String prompt;
			        int response;
			        // The prompt and the expected response are produced together. Only the prompt
			        // is shown, and the response stays local to this call.
			        BackDoorFormulaHelper.GetRandomCodePromptAndResonse(out prompt, out response);
			        InputBoxArgs inputEnterEmployeeCode = new InputBoxArgs(owner, formCaption, string.Format(localization.Get<string>(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3662), typeof(BackDoorTools)), productInformation.DevelopmentCompanyNameShort), prompt);
			        string inputResult = string.Empty;
			        // Only OK leads to the comparison, so Cancel or closing the dialog returns
			        // false without an error message.
			        var resultToReturn = InputBox.ShowDialog(inputEnterEmployeeCode, InputBoxStringType.Normal, ref inputResult) == System.Windows.Forms.DialogResult.OK;
			
			        if (resultToReturn)
			        {
			            // The comparison is an exact string match on the number's default
			            // formatting. For a response of 1234, only "1234" passes; " 1234" or
			            // "01234" fail.
			            resultToReturn = string.Compare(inputResult, response.ToString()) == 0;
			            if (!resultToReturn)
			                QpMessageBox.ShowError(owner, localization.Get<string>(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3693), typeof(BackDoorTools)));
			        }
			        return resultToReturn;
			    }
			
			    public static bool ShowYouMustBeInContactWithTechSupport()
			    {
			        ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
			        IProductInformation productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
			        // There is no owner form, and only a Yes answer returns true.
			        return QpMessageBox.AskQuestionYesNo(null, string.Format(localization.Get<string>(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3740), typeof(BackDoorTools)), productInformation.DevelopmentCompanyNameShort)) == System.Windows.Forms.DialogResult.Yes;
			    }
		}
}
