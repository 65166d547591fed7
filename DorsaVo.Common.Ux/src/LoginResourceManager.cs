// Stands in for the missing LoginResourceManager: the prefixes of the login form's resource keys and state names.
namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Prefixes of the login form's keys. BaseName starts its localized resource keys and layout
    /// key ("LoginForm>Title"), PlainText starts the names of the global states it sets
    /// ("Login>UserName").
    /// </summary>
    public static class LoginResourceManager
    {
        public const string BaseName = "LoginForm";
        public const string PlainText = "Login";
    }
}
