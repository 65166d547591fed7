namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Chooses how an input box treats the entered string: plain, password, or letters and
    /// digits only.
    /// </summary>
    public enum InputBoxStringType { Normal, Password, AlphaNumericNoSpaces }
}
