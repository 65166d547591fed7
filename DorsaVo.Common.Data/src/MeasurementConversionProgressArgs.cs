/*
 * Carries one progress report for the measurement conversion: either a text message, or counters
 * for the type being processed, the row within it and the values converted so far.
 */
using System;
using System.Reflection;

namespace DorsaVo.Common.Data
{
    public class MeasurementConversionProgressArgs
    {
        /// <summary>
        /// Parameter order differs from assignment order: the fourth argument is the sub-part total
        /// and the fifth the position. The manager's final report passes a position equal to
        /// totalParts and zero sub-counts to mark completion.
        /// </summary>
        public MeasurementConversionProgressArgs(Type type,
                                                 PropertyInfo propertyInfo,
                                                 int totalParts,
                                                 int totalSubParts,
                                                 int position,
                                                 int subPosition,
                                                 int totalValuesConverted)
        {
            Type = type;
            PropertyInfo = propertyInfo;
            ProgressTotalParts = totalParts;
            ProgressPosition = position;
            ProgressTotalSubParts = totalSubParts;
            ProgressSubPosition = subPosition;

            TotalValuesConverted = totalValuesConverted;
        }

        /// <summary>
        /// Message-only reports leave Type and PropertyInfo null and every counter at zero.
        /// </summary>
        public MeasurementConversionProgressArgs(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public Type Type { get; set; }
        public PropertyInfo PropertyInfo { get; set; }
        public int ProgressTotalParts { get; set; }
        public int ProgressPosition { get; set; }
        public int TotalValuesConverted { get; set; }
        public int ProgressTotalSubParts { get; set; }
        public int ProgressSubPosition { get; set; }
    }
}
