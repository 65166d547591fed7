namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Image keys of the common message icons, as registered under ButtonImageConstants.
    /// </summary>
    public static class IconManager
    {
        public static class CommonImages
        {
            /// <summary>
            /// There is no separate fatal-error image; it shows the error image.
            /// </summary>
            public const string FatalError = ButtonImageConstants.Error;
            public const string Error = ButtonImageConstants.Error;
            public const string Warning = ButtonImageConstants.Warning;
            public const string Information = ButtonImageConstants.Information;
            public const string Question = ButtonImageConstants.Question;
        }
    }
}
