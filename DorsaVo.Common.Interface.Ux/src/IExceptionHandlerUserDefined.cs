using System.Windows.Forms;

namespace DorsaVo.Common.Interface.Ux
{
    /// <summary>
    /// Defines a user defined part of the exception handler display.
    /// </summary>
    public interface IExceptionHandlerUserDefined
    {
        /// <summary>
        /// Data provided by the user defined part.
        /// </summary>
        string Data { get; }
        /// <summary>
        /// Text of the tab that hosts the user interface.
        /// </summary>
        string TabText { get; }
        /// <summary>
        /// User interface to show.
        /// </summary>
        UserControl UserInterface { get; }

        /// <summary>
        /// Finalize the user interface.
        /// </summary>
        void FinalizeUI();
        /// <summary>
        /// Initialize the user interface.
        /// </summary>
        void InitializeUI();
    }
}
