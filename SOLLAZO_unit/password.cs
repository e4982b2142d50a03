/*
 * Turns a string into a self-contained encrypted token and back. EncryptStrByHash derives a
 * 16-character secret from an HMAC-SHA1 keyed by the input, uses it as both AES key and IV, and
 * prefixes it to the Base64 ciphertext. DecrypStrByHash splits that prefix off to rebuild the same
 * key and IV.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace SOLLAZO_unit
{
    public class password
    {
        public static string EncryptStrByHash(string src)
        {
            // A null src throws here; an empty string yields an empty token.
            if (src.Length == 0)
            {
                return "";
            }
            
            /// 計算密碼雜湊資料
            byte[] key = Encoding.ASCII.GetBytes((src + "Test").ToCharArray());
            // The HMAC runs over 20 zero bytes, so the digest depends solely on the key, that is
            // on src.
            byte[] cleanByte = new byte[20];
            HMACSHA1 hmac = new HMACSHA1(key);
            CryptoStream cs = new CryptoStream(Stream.Null, hmac,CryptoStreamMode.Write);
            try
            {
                /// 啟動雜湊串流進行雜湊資料
                cs.Write(cleanByte, 0, cleanByte.Length);
            }
            finally
            {
                /// 關閉雜湊串流
                /// 以便釋放資源
                cs.Close();
            }

            /// 計算依密碼雜湊資料建立的金鑰長度
            string secret = Convert.ToBase64String(hmac.Hash).Substring(0,16);

            /// 將密碼雜湊資料轉成陣列
            byte[] iv = Encoding.ASCII.GetBytes(secret.ToCharArray());
            byte[] originalBytes = Encoding.ASCII.GetBytes(src.ToCharArray());
            byte[] encryptedBytes = new byte[0];
            
            /// 依密碼雜湊資料建立AES金鑰 將明碼依該金鑰加密後轉成位元陣列
            MemoryStream ms = new MemoryStream();
            RijndaelManaged aes = new RijndaelManaged();
            // The 20-byte digest gives 28 Base64 characters, and the first 16 form a 128-bit key
            // that is also the IV, in RijndaelManaged's default mode and padding.
            cs = new CryptoStream(ms, aes.CreateEncryptor(iv, iv), CryptoStreamMode.Write);
            try
            {
                cs.Write(originalBytes, 0, originalBytes.Length);
                // Writes the padded last block, so the ciphertext is at least 16 bytes.
                cs.FlushFinalBlock();
                encryptedBytes = ms.ToArray();
            }
            finally
            {
                /// 關閉記憶體串流 
                /// 以便釋放資源
                ms.Close();
                cs.Close();
            }

            /// 將密碼雜湊資料和密文合併輸出以便解密
            return secret + Convert.ToBase64String(encryptedBytes);
        }

        public static string DecrypStrByHash(string src)
        {
            // The shortest token is 16 secret characters plus one 16-byte block in Base64 (24
            // characters), which makes 40.
            if (src.Length < 40)
            {
                return "";
            }


            /// 依密碼取得加密時的金鑰及密文
            byte[] encryptedBytes = Convert.FromBase64String(src.Substring(16));
            byte[] iv = Encoding.ASCII.GetBytes(src.Substring(0, 16).ToCharArray());


            // Padding makes the plaintext shorter than this buffer, so the tail stays zero.
            byte[] decryptedBytes = new byte[encryptedBytes.Length];
            RijndaelManaged aes = new RijndaelManaged();
            MemoryStream ms = new MemoryStream(encryptedBytes);
            CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(iv, iv), CryptoStreamMode.Read);
            try
            {
                /// 依該金鑰解密密文 然後轉成明碼
                cs.Read(decryptedBytes, 0, decryptedBytes.Length);
            }
            finally
            {
                /// 關閉記憶體串流 和加密串流
                /// 以便釋放資源
                ms.Close();
                cs.Close();
            }


            StringBuilder decryptedStr = new StringBuilder();

            for (int i = 0; i < decryptedBytes.Length; i++)
            {
                // Dropping zero bytes removes that unused tail, and each remaining byte maps
                // straight to a char, matching the ASCII encoding.
                if (decryptedBytes[i] > 0)
                    decryptedStr.Append((char)decryptedBytes[i]);
            }
            return decryptedStr.ToString();
        }

        /// <summary>
        /// Public and writable by any caller; it starts at 90.
        /// </summary>
        public static int days = 90;
    }
}
