/*
 * Turns a stored resource blob back into raw bytes. The first byte is a flag set: bit 1 means the
 * rest is DES-encrypted, with an 8-byte IV and an 8-byte key ahead of the ciphertext. Bit 2 means
 * the bytes, after any decryption, are deflate-compressed. With flags 3 both steps run in that
 * order, and with neither set the bytes after the flag come back unchanged.
 */
using System;
using System.IO;
using System.Reflection;

namespace DorsaVo.Common.Tools
{
    class ResourceDecoder
    {
        static internal byte[] Decode(Stream stream)
        {
            byte flags = (byte)stream.ReadByte();
            // The stream must report its Length; everything after the flag byte is read into one
            // array.
            byte[] data = new byte[stream.Length - 1];
            stream.Read(data, 0, data.Length);
            if ((flags & 1) != 0)
            {
                var des = new System.Security.Cryptography.DESCryptoServiceProvider();

                var iv = new byte[8];
                System.Buffer.BlockCopy(data, 0, iv, 0, 8);
                des.IV = iv;

                var key = new byte[8];
                System.Buffer.BlockCopy(data, 8, key, 0, 8);
                var keyIsEmpty = true;
                foreach (byte keyByte in key)
                {
                    if (keyByte != 0)
                    {
                        keyIsEmpty = false;
                        break;
                    }
                }
                // When every stored key byte is zero, the executing assembly's public key token
                // serves as the DES key.
                if (keyIsEmpty)
                {
                    var publicKeyToken = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
                    key = publicKeyToken;
                }

                des.Key = key;
                // Decryption starts after the 16 header bytes of IV and key.
                data = des.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
            }
            if ((flags & 2) != 0)
            {
                // Any exception during decompression is swallowed, leaving data as it was before
                // this step.
                try
                {
                    var compressed = new System.IO.MemoryStream(data);
                    var inflater = new System.IO.Compression.DeflateStream(compressed, System.IO.Compression.CompressionMode.Decompress);
                    // The output buffer starts at twice the compressed size and grows as needed.
                    var output = new System.IO.MemoryStream((int)compressed.Length * 2);
                    const int bufferSize = 1000;
                    var buffer = new byte[bufferSize];
                    int bytesRead;
                    // The loop stops at the first read that returns fewer than 1000 bytes.
                    do
                    {
                        bytesRead = inflater.Read(buffer, 0, bufferSize);
                        if (bytesRead > 0)
                            output.Write(buffer, 0, bytesRead);
                    } while (bytesRead >= bufferSize);
                    data = output.ToArray();
                }
                catch (Exception) { }
            }

            return data;
        }
    }
}
