namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Chooses how an input box treats the entered string: plain or password.
    /// </summary>
    public enum InputBoxStringType { Normal, Password }
}
