/*
 * Shared enums, delegate types and a character constant for the library. Several enums declare
 * aliases that reuse an existing member's underlying value, so an alias and its original compare
 * equal and are the same value at run time. The delegates give a callback shape for logging
 * network messages with both endpoints and for showing plain text.
 */
namespace DorsaVo.Common.Tools
{
    using System;

    public enum CommandLineArgumentType
    {
        /// <summary>
        /// Invalid is declared first, so it is value 0 and the default of an unset
        /// CommandLineArgumentType.
        /// </summary>
        Invalid,
        KeyBoolean,
        KeyValue,

        // Other names callers use for a switch that may stand alone (true) or carry true/false.
        Flag = KeyBoolean,
        NoValue = KeyBoolean,
        UnquotedExplicitBooleanWithTrueDefault = KeyBoolean,
    }

    public enum ComputerUnit
    {
        Byte,
        Kilobyte,
        Megabyte,
        Gigabyte,
        Terabyte,
        Petabyte,
        kibibyte,
        mebibyte,
        gibibyte,
        tebibyte,
        pebibyte,
        // Selects the best fit choice
        AutoCalc,
    }

    public enum CryptographyStringEncode
    {
        Base64,
        Hex,

        /// <summary>
        /// ToBase64 and HexBytes reuse the values of Base64 and Hex, so a switch cannot hold
        /// separate cases for an alias and its original.
        /// </summary>
        ToBase64 = Base64,
        HexBytes = Hex,
    }

    public enum DataColumnSpecialInstructionType
    {
        Visibility,
        DisplayFormat,
        Color,
    }

    public enum SendMessageDirection
    {
        Request, 
        Response,

        /// <summary>
        /// Incoming is the same value as Response, so a message tagged Incoming is handled exactly
        /// as a Response.
        /// </summary>
        Incoming = Response,
    }

    // ReSharper disable InconsistentNaming
    public static class UnicodeCharacter
        // ReSharper restore InconsistentNaming
    {
        /// <summary>
        /// Figure Space
        /// </summary>
        public const char FigureSpace = '\u2007';
    }

    /// <summary>
    /// Callback for a logged message, carrying the sender and receiver endpoints, the direction,
    /// the time and the text.
    /// </summary>
    public delegate void WriteMessage(System.Net.IPEndPoint fromEndPoint, System.Net.IPEndPoint toEndPoint,
        SendMessageDirection messageDirection, DateTime messageTime, string messageText);

    public delegate void ShowMessage(string message);

    public enum SystemWatcherStartStatus
    {
        Start,
        DoNotStart,

        /// <summary>
        /// AutomaticallyStart is the same value as Start.
        /// </summary>
        AutomaticallyStart = Start,
    }



    public enum TopLevelDomains
    {
        Generic,
        Sponsored,
        All,
    }

    public enum TreeTraversalDirection
    {
        BottomUp,
        TopDown
    }

    public enum TreeTraversalType
    {
        DepthFirst,
        BreadthFirst
    }
}
