/*
 * Wraps HTTP access for the application. GetStandardUri turns a stored address into a requestable
 * one, and the probe, download and launch methods pass their input through it first. Failures are
 * caught, logged through EventBroker and reported as false, and GetFile also produces a localized
 * error message. The two GetFile overloads stack: the text version calls the stream version and
 * closes the stream it receives.
 */
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using System;
using System.IO;
using System.Net;
/////////////////////////////////////////////////////////////////////
namespace DorsaVo.Common.Services
{
    /// <summary>
    /// Contains extended helper functions for dealing with HTTP streams and data.
    /// </summary>
    public static class HttpHelper
    {
        public static bool CanConnectedToWebSite(string uri)
        {
            var returnValue = true;
            try
            {
                var s = WebRequest.Create(GetStandardUri(uri)) as HttpWebRequest;
                // Timeout is in milliseconds, so the probe gives up after 10 seconds.
                s.Timeout = 1000 * 10;
                var response = s.GetResponse() as HttpWebResponse;
                response.Close();
            }
            catch (Exception e)
            {
                EventBroker.LogException(string.Format("Could not connect to web site {0}", uri), e, LoggerLevel.Medium);
                returnValue = false;
            }
            return returnValue;
        }

        public static bool CanConnectToCompanyWebSite()
        {
            return CanConnectedToWebSite(CreationFactory.Factory.GetInterfacedInstance<IProductInformation>().CustomerInteropWebSite);
        }

        public static bool GetFile(string uri, out string fileText, out string errorMessage)
        {
            var returnValue = true;
            fileText = string.Empty;
            var stream = default(System.IO.Stream);
            try
            {
                // errorMessage comes straight from the stream overload; on failure fileText stays
                // empty.
                returnValue = GetFile(uri, out stream, out errorMessage);
                if (returnValue)
                {
                    using (var sr = new StreamReader(stream))
                    {
                        fileText = sr.ReadToEnd();
                    }
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return returnValue;
        }

        public static bool GetFile(string uri, out Stream stream, out string errorMessage)
        {
            errorMessage = string.Empty;
            stream = null;
            var returnValue = true;
            var response = default(HttpWebResponse);
            try
            {
                var s = WebRequest.Create(GetStandardUri(uri)) as HttpWebRequest;
                // Downloads get 30 seconds, three times the connectivity probe.
                s.Timeout = 1000 * 30;
                s.Method = "GET";
                response = s.GetResponse() as HttpWebResponse;
                // On success the caller owns this stream and must close it; the text overload does
                // so in its finally block.
                stream = response.GetResponseStream();
            }
            catch (Exception e)
            {
                EventBroker.LogException(string.Format("Could not perform HTTP GET for file {0}", uri), e, LoggerLevel.Medium);
                // The localized CannotUpdateFromWeb template is filled with the URI and the
                // exception message.
                errorMessage = string.Format(CreationFactory.Factory.GetInterfacedInstance<ILocalization>().Get<string>("CannotUpdateFromWeb", typeof(HttpHelper)), uri, e.Message);
                returnValue = false;
            }
            return returnValue;
        }

        public static string GetStandardUri(string uri)
        {
            var returnValue = default(string);
            if (uri.StartsWith("{Local}", StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = uri.Substring("{Local}".Length, uri.Length - "{Local}".Length);
            }
            else if (uri.StartsWith("file://", StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = uri;
            }
            else if (uri.IndexOf("{Local}", StringComparison.InvariantCultureIgnoreCase) < 0 && uri.Length > 0)
            {
                returnValue = "http://" + uri;
            }
            else
            {
                returnValue = uri;
            }
            return returnValue;
        }

        public static bool IsConnectedToInternet()
        {
            return CanConnectedToWebSite("DorsaVo.com");
        }

        public static bool LaunchUri(string uri)
        {
            var returnValue = ProcessHelper.Start(HttpHelper.GetStandardUri(uri), CreationFactory.Factory.GetInterfacedInstance<ILocalization>());
            return returnValue;
        }

        internal static string CombinePaths(bool includeTrailingPathDelimiter, params string[] paths)
        {
            // Always joins with a backslash and checks only the end of the path built so far. For
            // (true, "C:\a", "b\", "c") the path becomes "C:\a\b\", then "C:\a\b\c", then
            // "C:\a\b\c\" with the trailing delimiter. No segments gives an empty string.
            var pathDelimiter = @"\";
            if (paths.Length == 0)
            {
                return string.Empty;
            }
            var path = paths[0];
            for (int i = 1; i < paths.Length; i++)
            {
                if (path.EndsWith(pathDelimiter))
                {
                    path = string.Format("{0}{1}", path, paths[i]);
                }
                else
                {
                    path = string.Format("{0}{1}{2}", path, pathDelimiter, paths[i]);
                }
            }
            if (includeTrailingPathDelimiter && !path.EndsWith(pathDelimiter))
            {
                path = string.Format("{0}{1}", path, pathDelimiter);
            }
            return path;
        }
    }
}
