/*
 * Encrypts strings with DES, using the provider's default mode and the key and IV held in the two
 * fields, and returns Base64 text. Decrypt reverses this, so both calls must use the same byte
 * arrays.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace Vallalor.Babel.Droid {

  public class StringCrypto {

    private byte[] KEY_64 = new byte[]{1, 2, 3, 4, 5, 6, 7, 8};
    private byte[] IV_64  = new byte[]{8, 7, 6, 5, 4, 3, 2, 1};

    public StringCrypto() {}

    /// <summary>
    /// Performs encryption of string
    /// </summary>
    public string Encrypt(string value) {

      // Null input throws here, whereas Decrypt returns null for null.
      if (value == null) throw new ArgumentNullException("value");

      DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();

      MemoryStream memStream = new MemoryStream();
      CryptoStream encStream = new CryptoStream(memStream, cryptoProvider.CreateEncryptor(KEY_64, IV_64), CryptoStreamMode.Write) ;

      StreamWriter encWriter = new StreamWriter(encStream);

      encWriter.Write(value);
      encWriter.Flush();

      // Writes the last padded block; without it the final bytes would be missing and Decrypt
      // would fail.
      encStream.FlushFinalBlock();
      memStream.Flush();

      // GetBuffer may be longer than the written data, so only Length bytes are encoded.
      return Convert.ToBase64String(memStream.GetBuffer(), 0, Convert.ToInt32(memStream.Length));
    }

    public string Decrypt(string value) {
      if(value == null)
        return null;

      DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();

      // Throws FormatException if the input is not valid Base64.
      MemoryStream memStream = new MemoryStream(Convert.FromBase64String(value));
      CryptoStream decStream = new CryptoStream(memStream, cryptoProvider.CreateDecryptor(KEY_64, IV_64), CryptoStreamMode.Read);

      StreamReader decReader = new StreamReader(decStream);

      return decReader.ReadToEnd();
    }

  }

}
