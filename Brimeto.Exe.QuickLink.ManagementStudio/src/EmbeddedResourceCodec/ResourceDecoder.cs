/*
 * Undoes the encoding of an embedded resource stream, with a leading flag byte selecting the
 * steps: bit 1 means DES decryption and bit 2 means Deflate decompression, and decryption runs
 * first when both are set. The rest of the stream is read whole into memory, using Length, so the
 * stream must be seekable. ResourceStrings passes its string table resource through here once.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;

namespace EmbeddedResourceCodec
{
    internal class ResourceDecoder
    {
        /// <summary>
        /// Reads the payload in a single Read call. When it is encrypted, the first 8 payload bytes
        /// are the IV, the next 8 are the key, and the ciphertext starts at offset 16.
        /// </summary>
        internal static byte[] DecodeResource(Stream stream)
        {
            byte flags = (byte)stream.ReadByte();
            byte[] data = new byte[stream.Length - 1L];
            stream.Read(data, 0, data.Length);

            if ((flags & 1) != 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                Buffer.BlockCopy(data, 0, iv, 0, 8);
                des.IV = iv;

                byte[] key = new byte[8];
                Buffer.BlockCopy(data, 8, key, 0, 8);
                bool keyIsEmpty = true;
                foreach (byte value in key)
                {
                    if (value != 0)
                    {
                        keyIsEmpty = false;
                        break;
                    }
                }
                // When all 8 stored key bytes are zero, the key comes from this assembly's public
                // key token instead.
                if (keyIsEmpty)
                {
                    key = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
                }
                des.Key = key;
                data = des.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
            }

            if ((flags & 2) != 0)
            {
                try
                {
                    MemoryStream input = new MemoryStream(data);
                    DeflateStream inflater = new DeflateStream(input, CompressionMode.Decompress);
                    MemoryStream output = new MemoryStream((int)input.Length * 2);
                    int chunkSize = 1000;
                    byte[] buffer = new byte[chunkSize];
                    int read;
                    do
                    {
                        read = inflater.Read(buffer, 0, chunkSize);
                        if (read > 0)
                        {
                            output.Write(buffer, 0, read);
                        }
                    }
                    while (read >= chunkSize);
                    // If inflation throws, the empty catch leaves data unchanged, so the method
                    // returns the decrypted but still compressed bytes.
                    data = output.ToArray();
                }
                catch (Exception)
                {
                }
            }

            return data;
        }
    }
}
