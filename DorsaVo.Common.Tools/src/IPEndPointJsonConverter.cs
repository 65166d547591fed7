/*
 * Serializes an IPEndPoint as a two-property JSON object, IPAddress then Port, with the port
 * written as a string. ReadJson walks the same layout token by token without comparing property
 * names. The read order must therefore match what WriteJson writes. A missing or non-numeric port
 * reads back as 0.
 */
namespace DorsaVo.Common.Tools
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using Newtonsoft.Json;

    public class IPEndPointJsonConverter : Newtonsoft.Json.JsonConverter
    {
        #region Constructors and Destructors

            public IPEndPointJsonConverter()
            {
            }

        #endregion

        #region Methods

            public override bool CanConvert(Type objectType)
            {
                if (objectType == typeof(IPEndPoint))
                {
                    return true;
                }

                return false;
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }

                // Moves from StartObject to the first property name. For "{}" this lands on
                // EndObject, whose Value is null, so the result is null.
                reader.Read();
                if (reader.Value == null)
                {
                    return null;
                }

                // Moves onto the address value. A JSON null there returns null.
                var temporaryIpAddress = reader.Read();
                if (reader.Value == null)
                {
                    return null;
                }

                var ipAddressText = reader.Value.ToString();

                // These two reads land first on the Port property name and then on its value.
                // Names are never checked, so the address must come before the port.
                var temporaryPort = reader.Read();
                reader.Read();

                int port;
                if (reader.Value == null)
                {
                    port = 0;
                }
                else
                {
                    var portText = reader.Value.ToString();
                    // Handles the port as a JSON string, as WriteJson writes it, or as a number.
                    // Surrounding quotes are trimmed, and text that StringHelper.IsAllDigits
                    // rejects gives port 0.
                    var portTextTrimmed = portText.Trim(new char[] { '\"' });
                    var portTextTrimmedString = portTextTrimmed;
                    if (StringHelper.IsAllDigits(portTextTrimmedString))
                    {
                        port = System.Convert.ToInt32(portTextTrimmedString);
                    }
                    else
                    {
                        port = 0;
                    }
                }

                // Advances onto the object's closing EndObject token, where Json.NET expects a
                // converter to leave the reader.
                reader.Read();

                // IPAddress.Parse throws FormatException for text that is not an address.
                return new IPEndPoint(IPAddress.Parse(ipAddressText), port);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var ipEndPoint = value as IPEndPoint;

                writer.WriteStartObject();

                if (value == null)
                {
                    writer.WriteNull();
                }
                else
                {
                    writer.WritePropertyName("IPAddress");
                    writer.WriteValue(ipEndPoint.Address.ToString());

                    writer.WritePropertyName("Port");
                    writer.WriteValue(ipEndPoint.Port.ToString());
                }

                writer.WriteEndObject();
            }

        #endregion
    }
}
