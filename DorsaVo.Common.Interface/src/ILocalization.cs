/*
 * Looks up localized values by key, optionally within a category, scoped by a Type.
 * ResolveNamedFormatParameters returns a string with its named format parameters resolved,
 * optionally for a given Product.
 */
namespace DorsaVo.Common.Interface
{
    using System;

    public interface ILocalization
    {
        bool Contains<T>(string key, Type type);

        bool Contains<T>(string key, string category, Type callingType);

        T Get<T>(string key, Type type);

        T Get<T>(string key, string category, Type type);

        string GetFormatedString(string key, Type type);

        string GetFormatedString(string key, string category, Type type);

        string ResolveNamedFormatParameters(string originalString);

        string ResolveNamedFormatParameters(string originalString, Product product);
    }
}
