/*
 * Signs and encrypts requests for an upstream service. BuildSHA256Sign joins a RequestInfo's
 * fields and an app secret into a fixed key=value string, lowercases it, and hashes it with
 * SHA-256 into a hex digest through ConvertBinaryToHexValueString. BuildCorpSign AES-encrypts a
 * corp key joined with a timestamp through Encrypt, and Decrypt reverses Encrypt. Both AES methods
 * take the IV from the first 16 bytes of the key through GetIVValueByKey, so the same key string
 * must be used in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using VelraTro.Security.Upstream.QG.Request;

namespace VelraTro.Security.Upstream.QG.Common
{
    /// <summary>加密解密帮助类</summary>
    public class EncriptionHelper
    {
        /// <summary>生成SHA256 摘要</summary>
        /// <param name="request"></param>
        /// <param name="appsecret"></param>
        /// <returns></returns>
        public static string BuildSHA256Sign(RequestInfo request, string appsecret)
        {
            // Fields are joined in alphabetical order of their names, and the other side must
            // build the identical string, so reordering, renaming or dropping any segment changes
            // every signature.
            string str = @"appid=" + request.Appid;

            str += "&corpsign=" + request.Corpsign;
            str += "&data=" + request.Data;
            str += "&format=" + request.Format;
            str += "&method=" + request.Method;
            str += "&nonce=" + request.Nonce;
            str += "&timestamp=" + request.Timestamp;
            str += "&version=" + request.Version;
            // The secret is appended last rather than sorted in among the other fields.
            str += "&appsecret=" + appsecret;

            // The whole string is lowercased before hashing, values and secret included, so for
            // example Data values that differ only in case produce the same signature.
            string lowerStr = str.ToLower();

            using var sha256 = SHA256.Create();
            var sha256Result = sha256.ComputeHash(Encoding.UTF8.GetBytes(lowerStr));
            // A 32-byte SHA-256 digest becomes a 64-character lowercase hex string.
            var resultStr = ConvertBinaryToHexValueString(sha256Result);

            return resultStr.ToLower();
        }

        /// <summary>生成Corp Sign </summary>
        /// <param name="corpKey"></param>
        /// <param name="timestamp"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public static string BuildCorpSign(string corpKey, string timestamp, string secretKey)
        {
            // Corp key and timestamp are concatenated with no separator, so "ABC" and "1700" give
            // "ABC1700", which is then encrypted with the secret key under the CBC/PKCS7 defaults.
            return Encrypt($@"{corpKey}{timestamp}", secretKey);
        }

        /// <summary>字节转字符串</summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private static string ConvertBinaryToHexValueString(IEnumerable<byte> bytes)
        {
            var sb = new StringBuilder();
            foreach (byte item in bytes)
            {
                var hex = item.ToString("x");
                // ToString("x") drops the leading zero for bytes below 16, so 0x0A gives "a";
                // prepending "0" keeps exactly two digits per byte.
                if (hex.Length == 1)
                {
                    sb.Append(@"0");
                }
                sb.Append(hex);
            }
            return sb.ToString();
        }

        #region AES CBC PKCS7Padding 加密解密

        /// <summary>加密</summary>
        /// <param name="plainText"></param>
        /// <param name="mode"></param>
        /// <param name="padding"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static string Encrypt(string plainText, string strKey, CipherMode mode = CipherMode.CBC, PaddingMode padding = PaddingMode.PKCS7)
        {
            // Null or empty plaintext returns an empty string without encrypting anything, so
            // callers get no exception for it.
            if (string.IsNullOrEmpty(plainText))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(strKey)) throw new ArgumentException(@"Key is null.");

            // The UTF-8 bytes of the key are used directly as the AES key, so their length must be
            // one the cipher accepts (16, 24 or 32 bytes).
            var bytes = Encoding.UTF8.GetBytes(strKey);
            // Because the IV is derived from the key, Decrypt can rebuild it without it travelling
            // alongside the ciphertext.
            var IV = GetIVValueByKey(bytes);

            // Mode and padding default to CBC and PKCS7, and the transform created below receives
            // the key and IV explicitly as arguments.
            using var rDel = new RijndaelManaged
            {
                Key = bytes,
                IV = IV,
                KeySize = 256,
                BlockSize = 128,
                Mode = mode,
                Padding = padding
            };

            using ICryptoTransform transform = rDel.CreateEncryptor(bytes, IV);

            var pString = Encoding.UTF8.GetBytes(plainText);
            // TransformFinalBlock encrypts the whole buffer in one call and applies the padding;
            // the bytes are then Base64-encoded for text transport.
            var resultInByte = transform.TransformFinalBlock(pString, 0, pString.Length);
            return Convert.ToBase64String(resultInByte);
        }

        /// <summary>解密</summary>
        /// <param name="encryptedText"></param>
        /// <param name="mode"></param>
        /// <param name="strKey"></param>
        /// <param name="padding"></param>
        /// <returns></returns>
        public static string Decrypt(string encryptedText, string strKey, CipherMode mode = CipherMode.CBC, PaddingMode padding = PaddingMode.PKCS7)
        {
            // Mirrors Encrypt: empty input returns an empty string, and the same key, mode and
            // padding must be supplied for the text to come back.
            if (string.IsNullOrEmpty(encryptedText))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(strKey)) throw new ArgumentException(@"Key is null.");

            var bytes = Encoding.UTF8.GetBytes(strKey);
            var IV = GetIVValueByKey(bytes);

            using var rDel = new RijndaelManaged
            {
                Key = bytes,
                IV = IV,
                KeySize = 256,
                BlockSize = 128,
                Mode = mode,
                Padding = padding
            };

            using ICryptoTransform transform = rDel.CreateDecryptor(bytes, IV);

            // Input that is not Base64 throws here, while a wrong key or mismatched padding
            // typically fails in TransformFinalBlock with a CryptographicException.
            var eString = Convert.FromBase64String(encryptedText);
            var resultInByte = transform.TransformFinalBlock(eString, 0, eString.Length);
            return Encoding.UTF8.GetString(resultInByte);
        }

        private static byte[] GetIVValueByKey(byte[] key)
        {
            // Keys shorter than 16 bytes are rejected; a 32-byte key, for example, gives an IV
            // made of its bytes 0 through 15.
            if (key.Length < 16) throw new ArgumentException("无法从Key中获取偏移量!");
            return key.Take(16).ToArray();
        }

        #endregion
    }
}
