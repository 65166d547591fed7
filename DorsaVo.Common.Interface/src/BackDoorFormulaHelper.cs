/*
 * Builds a challenge prompt and its expected numeric answer from the current clock time. The last
 * digit of the millisecond picks a formula, and GetPrefixForFormula supplies a text hint for it.
 * The prompt then shows the second, minute and millisecond values, and GetFormulaResponse computes
 * the answer from those same three numbers in that order. Nothing is stored between calls, so the
 * prompt and the response must be kept together by whoever calls this.
 */
namespace DorsaVo.Common.Interface
{
    using System;
    using System.Linq;
    using System.Text;

    public static class BackDoorFormulaHelper
    {
        /// <summary>
        /// Both outputs come from one DateTime.Now reading, so the prompt and the response always
        /// describe the same instant. Example: second 12, minute 34, millisecond 437 gives digit 7,
        /// which selects XOR6, so the response is (437 ^ 12) + 21 = 441 + 21 = 462.
        /// </summary>
        public static void GetRandomCodePromptAndResonse(out string prompt, out int response)
        {
            // first we pick a random formula we wanna go with
            BackDoorFormaula chosen = BackDoorFormaula.Invalid;

            DateTime now = DateTime.Now;

            int min = now.Minute;
            int sec = now.Second;
            int mill = now.Millisecond;
            


            // Digits 1 to 7 map to their own formulas, and 0, 8 and 9 all fall to Wierd1, so
            // Original, Invalid and Random are never chosen here.
            switch(mill % 10)
            {
                case 1:
                    chosen = BackDoorFormaula.MidMinusLastAllSquared;
                    break;
                case 2:
                    chosen = BackDoorFormaula.XOR1;
                    break;
                case 3:
                    chosen = BackDoorFormaula.XOR2;
                    break;
                case 4:
                    chosen = BackDoorFormaula.XOR3;
                    break;
                case 5:
                    chosen = BackDoorFormaula.XOR4;
                    break;
                case 6:
                    chosen = BackDoorFormaula.XOR5;
                    break;
                case 7:
                    chosen = BackDoorFormaula.XOR6;
                    break;
                default:
                    chosen = BackDoorFormaula.Wierd1;
                    break;
            }


            StringBuilder promptBuilder = new StringBuilder();            
            StringBuilder resBuilder;

            // Append returns the same builder, so resBuilder and promptBuilder are one object. The
            // prefix is followed directly by "What do" with no separator added.
            resBuilder = promptBuilder.Append(GetPrefixForFormula(chosen));


            promptBuilder.Append("What do \' ");
            // The first placeholder gets the second and the second placeholder gets the minute.
            // The number printed before "min" is the second, and the one before "sec" is the
            // minute. Read left to right, the numbers are num1, num2 and num3 of
            // GetFormulaResponse.
            promptBuilder.AppendFormat("{0}min{1}sec{2}ms", sec, min, mill);
            promptBuilder.Append("\' mean?");
            
            prompt = promptBuilder.ToString();

            response = GetFormulaResponse(chosen, sec, min, mill);


            
        }



        /// <summary>
        /// From the only caller, num1 is the second (0 to 59), num2 the minute (0 to 59) and num3
        /// the millisecond (0 to 999). With these ranges, no formula can overflow an int.
        /// </summary>
        private static int GetFormulaResponse(BackDoorFormaula forFormula, int num1, int num2, int num3)
        {
            switch(forFormula)
            {
                case BackDoorFormaula.Original:                    
                    return num1*num1 + num3;
                case BackDoorFormaula.MidMinusLastAllSquared:                    
                    return (num2 - num3) * (num2 - num3);

                case BackDoorFormaula.XOR1:
                    return num1 ^ num2 ^ num3;
                case BackDoorFormaula.XOR2:
                    // In C#, + binds tighter than ^, so this computes (num1 + num2) ^ num3, which
                    // matches the XOR2 prefix text.
                    return num1 + num2 ^ num3;
                case BackDoorFormaula.XOR3:
                    return (num1 ^ num3) * num2;
                case BackDoorFormaula.XOR4:
                    return (num1 ^ num2) + 0xA9;
                case BackDoorFormaula.XOR5:
                    return (num3 ^ num2) + 13;
                case BackDoorFormaula.XOR6:
                    return (num3 ^ num1) + 21;

                case BackDoorFormaula.Wierd1:
                    // * binds tighter than ^. The first branch needs a millisecond from 2 up to
                    // the minute value, so it is only reached when the millisecond is at most 59.
                    // Example: minute 30, millisecond 9 gives 81 ^ 0x14A1. The second branch needs
                    // a minute from 2 up to just below the millisecond. Otherwise the second is
                    // squared, XORed with the minute, and 0x14A0 is added.
                    if(num3 <= num2 && num3 > 1)
                        return num3*num3 ^ 0x14A1;
                    else if(num2 < num3  && num2 > 1)
                        return num2 * num2 ^ 0x14A2;
                    else
                        return (num1 * num1 ^ num2) + 0x14A0;


                // Invalid, Random, and any value with no case all give the same constant.
                default:
                    return 0x14A0;
            }          
        }

        /// <summary>
        /// Returns a sentence describing the formula's arithmetic, which becomes the start of the
        /// prompt. Values with no case give an empty prefix.
        /// </summary>
        private static string GetPrefixForFormula(BackDoorFormaula forFormula)
        {
            switch (forFormula)
            {
                case BackDoorFormaula.Original:
                    return "It Works as is,";
                case BackDoorFormaula.MidMinusLastAllSquared:
                    return "Middle minus the last all squared,";
                case BackDoorFormaula.XOR1:
                     return "The 3 numbers bitwise xor'd together.";
                case BackDoorFormaula.XOR2:
                    return "The first 2 added together then xor'd with the third";
                case BackDoorFormaula.XOR3:
                    return "The first and last xor'd together then times the second";
                case BackDoorFormaula.XOR4:
                    return "The first two xor'd plus 169";
                case BackDoorFormaula.XOR5:
                    return "The last and second number xor'd plus 13";
                case BackDoorFormaula.XOR6:
                    return "The last and first number xor'd plus 21";
                case BackDoorFormaula.Wierd1:
                    return "Too weird to explain in words......";
                default:
                    return string.Empty;
            }
        }
    }
}
