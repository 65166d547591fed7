/*
 * Integer agent IDs; a message's AgentID holds one, and StandardMessageHeader writes it as the
 * AgentID attribute of the QPIM root.
 */
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
  public  static class AgentIdentification
    {
        public const int Common = 0;
        public const int AllTrak = 2;
        public const int AutoBidMechanical = 3;
        public const int AutoBidSheetMetal = 4;
        public const int PipeDesigner3D = 5;
        public const int DuctDesigner3D = 7;
        public const int InHouse = 8;
        public const int Vulcan = 10;
        /// <summary>
        /// Matches the note beside the AgentID attribute in StandardMessageHeader, where 17 is
        /// QuickLink.
        /// </summary>
        public const int QuickLink = 17;
        public const int Licensing = 150;
        public const int BackupAndRestore = 151;
        public const int AutomatedUpdate = 152;
        public const int Management = 254;
        public const int None = 255;
    }
}
