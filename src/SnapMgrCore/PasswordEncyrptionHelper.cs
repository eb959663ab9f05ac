/*
 * Encrypts a password held in a SecureString into Base64 text with TripleDES, and decrypts such
 * text back into a SecureString. Both directions upper-case the caller's key, derive a 24-byte
 * TripleDES key from it the way CryptoAPI's CryptDeriveKey does with SHA1, build an 8-byte IV from
 * a fixed string, and run the bytes through a CryptoStream over a MemoryStream. Plaintext is
 * treated as UTF-16, two bytes per character, in both directions, so text encrypted here decrypts
 * here with a key that differs only in letter case. Key and IV buffers are zeroed, and the shared
 * provider is cleared, in finally blocks after each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Security; 
using System.IO;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using GaldaLor.SnapManager;

namespace SnapMgrCore
{
    public static class PasswordEncyrptionHelper
    {
        #region const
        /// <summary>
        /// Every call uses this same string as the IV, padded or cut to the block size.
        /// </summary>
        private static readonly string initializationVector = "SDWHARB1"; 
        private static readonly string encryptProviderName = "TripleDES";
        private static readonly string hashName = "SHA1"; 
        #endregion

        #region Private member
        /// <summary>
        /// One provider instance is shared by every encrypt and decrypt call; the key and IV are
        /// passed explicitly to each CreateEncryptor or CreateDecryptor, and Clear runs after each
        /// use.
        /// </summary>
        private static TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider(); 
        #endregion

        #region Public methods
        public enum EncryptionType
        {
            UnknownMin = 0,
            SdwClassic = 1,
            SdwNsf = 2,
            UnknownMax = 3
        } ;

        /// <summary>
        /// The key must be non-null, since Encrypt upper-cases it before anything else.
        /// </summary>
        public static string EncryptPassword(string key, SecureString passwordClearText)
        {
            return Encrypt(key, passwordClearText);
        }
         
        private static string Encrypt(string key,SecureString passwordClearText)
        {
            string passwordEncryptedHex = string.Empty;
            byte[] initVectorInBytes = null;
            byte[] providerKey =  null;
            
            // Upper-casing here and in DecryptPassword makes the key case-insensitive; both sides
            // must do it the same way or the derived keys differ.
            key = key.ToUpper(); 
            try
            {
                // The IV and key come from the same fixed string and the same derivation as in
                // Decrypt, so any change here must be mirrored there.
                initVectorInBytes = GetInitVectorInBytes(initializationVector);
                providerKey = SetProviderKey(key, initVectorInBytes);

                ICryptoTransform cryptTransform = provider.CreateEncryptor(providerKey, initVectorInBytes);

                passwordEncryptedHex = TransformToEncrypted(passwordClearText, cryptTransform); 
            }
            finally
            {
                // Runs even when encryption throws; the arrays are zeroed in place while the
                // variables still point at them.
                ClearBytes(ref providerKey);
                ClearBytes(ref initVectorInBytes);

                provider.Clear();
            }

            return passwordEncryptedHex;
        }
        #endregion
        #region separate new algorithm
        /// <summary>
        /// As hyper-v IV must be 8 bytes. This method gets the IV in proper format.
        /// </summary>
        /// <returns></returns>
        private static byte[] GetInitVectorInBytes(string initVector)
        {
            //Init vector should be valid multiple of 8 bytes
            int initVectorSize = 8;
            // LegalBlockSizes is a KeySizes array, passed to the object[] overload by array
            // covariance; for TripleDES its first entry has MaxSize 64 bits, giving 64 / 8 = 8
            // bytes.
            if (IsNullOrEmpty(provider.LegalBlockSizes) == false)
            {
                initVectorSize = provider.LegalBlockSizes[0].MaxSize / 8;
            }

            return GetInBytes(initVector, initVectorSize);
        }

        /// <summary>
        ///  Pads the key with 'A' up to the given size, upper-cases it and
        ///  cuts its bytes down to that size.
        /// </summary> 
        /// <param name="key"></param>
        /// <param name="keySize"></param>
        /// <returns></returns>
        private static byte[] GetInBytes(string key, int keySize)
        {
            // With size 8, "ab" becomes "abAAAAAA" and then "ABAAAAAA"; PadRight never shortens a
            // longer string, so only the byte trim below does that.
            string validKey = key.PadRight(keySize, 'A');
            validKey = validKey.ToUpper(CultureInfo.InvariantCulture);

            // Encoding.Default depends on the platform and system settings, and one character may
            // encode to several bytes, which is why the result can exceed keySize.
            byte[] initVectorinBytes = Encoding.Default.GetBytes(validKey);

            //Padheld string may alreadybe longer then initVectorSize 
            if (initVectorinBytes.Length > keySize)
            {
                // Keeps only the first keySize bytes; for example, 10 bytes with size 8 leaves
                // bytes 0 to 7.
                List<byte> validInitVectorInBytes = new List<byte>();
                foreach (byte item in initVectorinBytes)
                {
                    if (validInitVectorInBytes.Count >= keySize)
                    {
                        break;
                    }
                    validInitVectorInBytes.Add(item);
                }
                initVectorinBytes = validInitVectorInBytes.ToArray();
            }

            return initVectorinBytes;
        }
        /// <summary>
        /// Clears whole byte array with zero value to remove possibility of unintended decryption
        /// </summary>
        /// <param name="buffer"></param>
        private static void ClearBytes(ref byte[] buffer)
        {
            if (buffer == null)
                return;
            // Zeroes the contents in place; the caller's reference still points at the same, now
            // zeroed, array.
            for (int bufferIndex = 0; bufferIndex < buffer.Length; bufferIndex++)
            {
                buffer[bufferIndex] = 0;
            }
        }

        private static byte[] SetProviderKey(string key, byte[] iv)
        {
            //Convert value to byte array
            byte[] keyInBytes = Encoding.Unicode.GetBytes(key);
            byte[] salt = CreateRandomSalt(7);
            byte[] providerKey = null;
            try
            {
                // PasswordDeriveBytes.CryptDeriveKey (which Mono lacks) uses neither the salt nor
                // the IV: the key comes from the password alone.
                providerKey = CryptDeriveKey(keyInBytes, 192 / 8);
            }
            finally
            {
                // Zeroes the UTF-16 key bytes whether or not derivation succeeded; the returned
                // key is a separate array.
                ClearBytes(ref keyInBytes);
                ClearBytes(ref salt);
            }
            return providerKey;
        }
        
        /// <summary>
        /// The key CryptoAPI's CryptDeriveKey makes for TripleDES from the password: the SHA1 hash of
        /// the password; as the key is longer than the hash, the hashes of the 64-byte 0x36 and 0x5C
        /// pads XORed with it, concatenated and cut to the key size; each byte set to odd parity.
        /// </summary>
        private static byte[] CryptDeriveKey(byte[] password, int keySize)
        {
            // hashName selects SHA1, whose 20-byte digest sets the sizes below.
            using (HashAlgorithm hash = HashAlgorithm.Create(hashName))
            {
                byte[] digest = hash.ComputeHash(password);
                byte[] pad1 = new byte[64];
                byte[] pad2 = new byte[64];
                // Digest positions past 20 read as zero, so pad bytes 20 to 63 are plain 0x36 and
                // 0x5C.
                for (int i = 0; i < 64; i++)
                {
                    byte b = i < digest.Length ? digest[i] : (byte)0;
                    pad1[i] = (byte)(0x36 ^ b);
                    pad2[i] = (byte)(0x5C ^ b);
                }
                // Two 20-byte hashes give 40 bytes, of which the first 24 become the key when
                // keySize is 24.
                byte[] derived = new byte[2 * digest.Length];
                hash.ComputeHash(pad1).CopyTo(derived, 0);
                hash.ComputeHash(pad2).CopyTo(derived, digest.Length);

                byte[] key = new byte[keySize];
                for (int i = 0; i < keySize; i++)
                {
                    int ones = 0;
                    // Counts the ones in bits 1 to 7 and sets bit 0 so the byte has an odd number
                    // of ones: 0x06 has two, so it becomes 0x07; 0x02 has one, so it stays 0x02.
                    for (int bit = 1; bit < 8; bit++)
                    {
                        ones += (derived[i] >> bit) & 1;
                    }
                    key[i] = (byte)((derived[i] & 0xFE) | (ones % 2 == 0 ? 1 : 0));
                }
                // The 40 intermediate bytes are zeroed; only the keySize-byte key leaves the
                // method.
                ClearBytes(ref derived);
                return key;
            }
        }

        /// <summary>
        /// Creates random salt
        /// </summary>
        /// <param name="length">A length below 1 yields a single byte</param>
        /// <returns></returns>
        private static byte[] CreateRandomSalt(int length)
        {
            byte[] saltBytes;
            //Validate length
            if (1 <= length)
            {
                saltBytes = new byte[length];
            }
            else
            {
                //For compromised case to avoid exception just use a single byte
                saltBytes = new byte[1];
            }
            // Fills every byte of the buffer from the cryptographic random generator.
            RNGCryptoServiceProvider rndGenerator = new RNGCryptoServiceProvider();
            rndGenerator.GetBytes(saltBytes);
            return saltBytes;
        }
        /// <summary>
        /// Checks whether the list is null, empty or contains a null item.
        /// </summary>
        /// <typeparam name="LT"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<LT>(List<LT> list)
        {
            if (list == null)
            {
                return true;
            }
            if (0 >= list.Count)
            {
                return true;
            }
            // A single null entry also counts as empty, not just a null or zero-length list.
            for (int index = 0; index < list.Count; index++)
            {
                if (list[index] == null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the list overload, this one does not check for null elements.
        /// </summary>
        public static bool IsNullOrEmpty(object[] arrayToCheck)
        {
            if (arrayToCheck == null)
            {
                return true;
            }

            if (0 >= arrayToCheck.Length)
            {
                return true;
            }

            return false;
        }

        #endregion 
              
        #region Encryption
        /// <summary>
        /// Returns Base64 text of the cipher bytes, or an empty string when the password is null or
        /// when any step throws, since the catch discards the exception.
        /// </summary>
        private static string TransformToEncrypted(SecureString passwordCleartextSecure, ICryptoTransform cryptTransform) 
        {  
            string passwordEncryptedHex = string.Empty;
            if (passwordCleartextSecure  == null)  
                return passwordEncryptedHex;   

            byte[] passwordCleartextInBytes = null;

            try
            {
                //Encrypt the password using the crypto transform
                using (MemoryStream memStream = new MemoryStream())
                {
                    using (CryptoStream cryptStream = new CryptoStream(memStream, cryptTransform, CryptoStreamMode.Write))
                    {
                        //Get the encrypted value of the plain text
                        IntPtr bstr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(passwordCleartextSecure);
                        // A BSTR holds two bytes per character (Mono gives SystemDefaultCharSize 1).
                        passwordCleartextInBytes = new byte[(passwordCleartextSecure.Length) * sizeof(char)];
                        // Copies 2n bytes for an n-character password; for example, 5 characters
                        // give 10 bytes, which the default PKCS7 padding fills out to 16 cipher
                        // bytes and 24 Base64 characters.
                        Marshal.Copy(bstr, passwordCleartextInBytes, 0, passwordCleartextInBytes.Length);
                        // The unmanaged BSTR is zeroed and freed before encryption starts; the
                        // managed byte copy is zeroed in the finally block.
                        Marshal.ZeroFreeBSTR(bstr);
                        //write data 
                        cryptStream.Write(passwordCleartextInBytes, 0, passwordCleartextInBytes.Length);
                        // Writes the padded last block; reading memStream before this would miss
                        // it.
                        cryptStream.FlushFinalBlock();
                        //Get the encrypted value
                        passwordEncryptedHex = Convert.ToBase64String(memStream.ToArray ());

                        cryptStream.Clear();
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                ClearBytes(ref passwordCleartextInBytes);
            }
            return passwordEncryptedHex;
        } 
        #endregion 

        /// <summary>
        /// To decrypt used by snapcenter
        /// </summary>
        /// <param name="key"></param>
        /// <param name="passwordEncrypted"></param>
        /// <returns></returns>
        public static SecureString DecryptPassword(string key, string passwordEncrypted)
        {
            // Returns an empty SecureString rather than null for null or empty text, for a null
            // key, and also when decryption fails.
            SecureString passwordClearText = new SecureString();

            if (String.IsNullOrEmpty(passwordEncrypted) || key == null)
            {
                return passwordClearText;
            }

            // Upper-cased like the key in Encrypt, so the derived keys match.
            string KeyValue = key.ToUpper();

            passwordClearText = Decrypt(KeyValue, passwordEncrypted);
            return passwordClearText;
        }

        private static SecureString Decrypt(string key,string passwordEncrypted)
        {
            SecureString passwordClearText = new SecureString();
            byte[] initializationVectorInBytes  =  null;
            byte[] providerKey = null;

            try
            {
                initializationVectorInBytes = GetInitVectorInBytes(initializationVector);
                providerKey = SetProviderKey(key, initializationVectorInBytes);

                // Uses the same IV and derived key as Encrypt.
                ICryptoTransform cryptTransform = provider.CreateDecryptor(providerKey, initializationVectorInBytes);

                passwordClearText = TransformToDecrypted(passwordEncrypted, cryptTransform);

            }
            finally
            {
                ClearBytes(ref providerKey);
                ClearBytes(ref initializationVectorInBytes);
                provider.Clear();
            }

            return passwordClearText;
        }

        private static SecureString TransformToDecrypted(string passwordEncrypted, ICryptoTransform cryptTransform)
        {
            SecureString passwordClearText = new SecureString();
            // Guards direct calls; the path through DecryptPassword already rules out empty text.
            if (String.IsNullOrEmpty(passwordEncrypted) || cryptTransform == null)
            {
                return passwordClearText;
            }

            byte[] encryptedpasswordInBytes = null;

            try
            {
                // decrypt the password using the crypto transform 
                using (MemoryStream memStream = new MemoryStream())
                {
                    using (CryptoStream cryptStream = new CryptoStream(memStream, cryptTransform, CryptoStreamMode.Write))
                    {
                        //Get bytes of encrypted password 
                        encryptedpasswordInBytes =   Convert.FromBase64String(passwordEncrypted);
                        // Write data 
                        cryptStream.Write(encryptedpasswordInBytes, 0, encryptedpasswordInBytes.Length);
                        // Padding is checked and removed here; a wrong key or corrupt text usually
                        // throws here or during Base64 decoding, which lands in the catch with an
                        // empty result.
                        cryptStream.FlushFinalBlock();

                        //Form string of decrypted password
                        char ch;
                        // Decoded as UTF-16 to match the two bytes per character written by
                        // TransformToEncrypted; the text is held briefly as a managed string, then
                        // appended to the SecureString one character at a time.
                        string Enc_Password = Encoding.Unicode.GetString(memStream.ToArray());

                        for(int i =0 ;i < Enc_Password .Length ; i++)
                        {
                            ch =  Enc_Password[i];
                            passwordClearText.AppendChar(ch);
                        }
                     }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the caller receives the empty SecureString.
                LogUtility.WriteLog("PasswordEncyrptionHelper::TransformToDecrypted failed to decrypt the password: " + ex.Message);
            }
            finally
            {
                ClearBytes(ref encryptedpasswordInBytes);
            }

            return passwordClearText;
        }

        /// <summary>
        /// Copies the SecureString to unmanaged UTF-16 memory and builds a managed string from it;
        /// the finally block zeroes and frees the unmanaged copy even when building the string
        /// throws.
        /// </summary>
        public static string SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }
    }
}
