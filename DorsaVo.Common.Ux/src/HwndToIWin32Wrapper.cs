using System;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux {
   /// <summary>
   ///   This class allows to wrap a simple win32 handle into a class thath implements the odd <see cref="IWin32Window" />
   ///   interface.
   /// </summary>
   public class HwndToIWin32Wrapper : IWin32Window
   {
      /// <summary>
      /// The handle is kept exactly as given; the wrapper never checks, copies or frees the window
      /// it points to.
      /// </summary>
      private IntPtr handle;

      /// <summary>
      ///   Default Constructor
      /// </summary>
      /// <param name="ownerHandle"> Win32 handle of the class to wrap </param>
      public HwndToIWin32Wrapper(IntPtr ownerHandle) {
         handle = ownerHandle;
      }

      /// <summary>
      ///   Implementing IWin32Window
      /// </summary>
      public IntPtr Handle
      {
         get { return handle; }
      }
   }
}
