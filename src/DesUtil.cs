/*
 * Encrypts a string with DES into uppercase hexadecimal text, and turns such text back into a
 * string. The same key string is used for both the key and the initialization vector. Any
 * exception in either direction returns the input unchanged.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;

/// <summary>
/// DES加密/解密算法
/// </summary>
 public class DesUtil
 {
     /// <summary>
     /// DES加密算法
     /// </summary>
     /// <param name="toEncrypt">需要加密的字符串</param>
     /// <param name="sKey">加密密钥</param>
     /// <returns>加密后字符串</returns>
     public static string DesEncrypt(string toEncrypt, string sKey)
     {
         StringBuilder sb = new StringBuilder();
         try
         {
             DESCryptoServiceProvider desprovider = new DESCryptoServiceProvider();
             // Text becomes bytes with Encoding.Default, as in DesDecrypt, so a round trip relies
             // on both sides having the same default encoding.
             byte[] byEnc = Encoding.Default.GetBytes(toEncrypt);
             // DES needs exactly 8 key bytes, so sKey must be 8 ASCII characters. Other lengths
             // throw, and the catch returns the plain input.
             desprovider.Key = Encoding.ASCII.GetBytes(sKey);
             desprovider.IV = Encoding.ASCII.GetBytes(sKey);
             MemoryStream ms = new MemoryStream();
             CryptoStream cs = new CryptoStream(ms, desprovider.CreateEncryptor(), CryptoStreamMode.Write);
             cs.Write(byEnc, 0, byEnc.Length);
             // Flushing the final block applies padding, so the output is a whole number of 8-byte
             // blocks. A 5-byte input gives 8 bytes, or 16 hex characters.
             cs.FlushFinalBlock();
             foreach (byte b in ms.ToArray())
             {
                 // Each byte becomes two uppercase hex digits; for example, 10 becomes "0A".
                 sb.AppendFormat("{0:X2}", b);
             }
         }
         catch
         {
             return toEncrypt;
         }
         return sb.ToString();
     }

     /// <summary>
     /// DES解密算法
     /// </summary>
     /// <param name="toDecrypt">需要解密的字符串</param>
     /// <param name="sKey">解密密钥</param>
     /// <returns>解密后字符串</returns>
     public static string DesDecrypt(string toDecrypt, string sKey)
     {
         MemoryStream ms = new MemoryStream();
         try
         {
             DESCryptoServiceProvider desprovider = new DESCryptoServiceProvider();
             byte[] byEnc = new byte[toDecrypt.Length / 2];
             // Reads the hex in pairs; an odd final character is skipped by the integer division.
             for (int x = 0; x < toDecrypt.Length / 2; x++)
             {
                 int i = (System.Convert.ToInt32(toDecrypt.Substring(x * 2, 2), 16));
                 byEnc[x] = (byte)i;
             }
             desprovider.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
             desprovider.IV = System.Text.Encoding.ASCII.GetBytes(sKey);
             CryptoStream cs = new CryptoStream(ms, desprovider.CreateDecryptor(), CryptoStreamMode.Write);
             cs.Write(byEnc, 0, byEnc.Length);
             cs.FlushFinalBlock();
         }
         catch
         {
             // Bad hex, a wrong key or bad padding all end here, and the input text comes back
             // unchanged.
             return toDecrypt;
         }
         return System.Text.Encoding.Default.GetString(ms.ToArray());
     }
 }
