/*
 * Declares an empty class with only a public parameterless constructor.
 */
namespace Brimeto.QuickLink.Core
{
   public class RequiredMessageIds
   {
      #region Constructors and Destructors

      public RequiredMessageIds()
      {
      }

      #endregion
   }
}
