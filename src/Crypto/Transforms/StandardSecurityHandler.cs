/*
 * Decrypts strings and streams of an encrypted document using the entries of a standard security
 * handler's dictionary. The constructor reads the version, revision, key length and permissions,
 * then checks the supplied password. For version 5 it derives and stores one 32-byte file key from
 * the hashed owner and user entries. For other versions it checks the RC4-based user key and later
 * rebuilds the file key from the password on each decrypt call. DecryptBytes and DecryptBlock then
 * either decrypt with AES-256 and the stored key, or hash the file key with the object and
 * generation numbers and run RC4, or AES when the stream crypt filter is AesV2.
 */
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using App.Caching2;
using Ciphers;
using Crypto.Cipher;
using Crypto.Core;
using Buffers;

namespace Crypto.Transforms
{
    internal class StandardSecurityHandler : CipherTransform
    {
        /// <summary>
        /// These hash and AES objects are static, so every handler instance shares them; each AES
        /// use creates its own encryptor or decryptor from them with a per-call key and IV.
        /// </summary>
        private static readonly SHA256 Sha256;
        private static readonly SHA384 Sha384;
        private static readonly SHA512 Sha512;
        private static readonly Aes HashAes;
        private static readonly Aes KeyAes;
        private static readonly Aes DataAes;
        /// <summary>
        /// One MD5 per handler whose running state is reused by the key, user-key and per-object
        /// key steps; each step calls Initialize first, so calls on one handler must not overlap.
        /// </summary>
        private readonly MD5CryptoServiceProvider md5;
        private static readonly byte[] PasswordPadding;
        private static readonly byte[] NoMetadataSuffix;
        /// <summary>
        /// For versions below 5 the whole entry is hashed into the file key; for version 5, bytes
        /// 0-31 hold a hash and bytes 32-39 and 40-47 hold two salts.
        /// </summary>
        private readonly byte[] ownerKey;
        /// <summary>
        /// Versions below 5 compare only its first 16 bytes; version 5 splits it into a hash and
        /// two salts, like the owner entry.
        /// </summary>
        private readonly byte[] userKey;
        private readonly byte[] documentId;
        /// <summary>
        /// Key length in bytes: 5 for version 1, Length/8 for versions 2 and 4 (must end up between
        /// 5 and 16), and 32 for version 5.
        /// </summary>
        private readonly int keyLength;
        /// <summary>
        /// The revision chooses the hashing rules, while the version chooses the key length and the
        /// decrypt path.
        /// </summary>
        private readonly int revision;
        private readonly int version;
        private readonly int permissions;
        private readonly Pdf.Security.PublicKey.PublicKeySecurityDictionary cryptFilters;
        /// <summary>
        /// Name looked up in cryptFilters on each decrypt for versions 4 and above, to see whether
        /// AES is used.
        /// </summary>
        private readonly CacheKey streamFilterName;
        /// <summary>
        /// Kept because versions below 5 recompute the file key from the password on every decrypt
        /// call.
        /// </summary>
        private readonly byte[] userPassword;
        /// <summary>
        /// Set only for version 5; other versions derive the key on demand.
        /// </summary>
        private readonly byte[] fileKey;
        private readonly bool encryptMetadata;

        /// <summary>
        /// The hash AES and the key AES work on whole blocks; only the data AES removes padding.
        /// The password padding is the 32-byte string of the standard security handler.
        /// </summary>
        static StandardSecurityHandler()
        {
            Sha256 = SHA256.Create();
            Sha384 = SHA384.Create();
            Sha512 = SHA512.Create();
            HashAes = Aes.Create();
            HashAes.Mode = CipherMode.CBC;
            HashAes.Padding = PaddingMode.None;
            KeyAes = Aes.Create();
            KeyAes.Mode = CipherMode.CBC;
            KeyAes.Padding = PaddingMode.None;
            DataAes = Aes.Create();
            DataAes.Mode = CipherMode.CBC;
            DataAes.Padding = PaddingMode.PKCS7;
            PasswordPadding = new byte[]
            {
                0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
                0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A
            };
            // Fed into the file-key hash in place of nothing when revision is 4 or more and
            // metadata is not encrypted.
            NoMetadataSuffix = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF };
        }

        /// <summary>
        /// The owner password parameter is not read; only the user password is checked, and the
        /// constructor throws if it does not match.
        /// </summary>
        public StandardSecurityHandler(Crypto.Engines.EncryptionDictionary dictionary, byte[] userPassword, byte[] ownerPassword, byte[] documentId)
        {
            md5 = new MD5CryptoServiceProvider();
            if (dictionary == null)
                throw new NullReferenceException();
            // Permissions and revision are required because both feed the key derivation.
            if (dictionary.Permissions == null)
                throw new Exception("A security handler must have P permissions");
            if (dictionary.Revision == null)
                throw new Exception("A security handler must have a R version");
            this.userPassword = userPassword;
            this.documentId = documentId;
            revision = dictionary.Revision.GetIntValue();
            // A missing version entry becomes 0, which falls to the default branch and throws.
            version = dictionary.Version == null ? 0 : dictionary.Version.Number.GetIntValue();
            this.permissions = dictionary.Permissions.GetIntValue();
            switch (version)
            {
                case 1:
                    keyLength = 5;
                    break;
                case 2:
                    // Length is in bits: 128 gives 16 bytes and 40 gives 5; a missing entry falls
                    // back to 5 bytes.
                    keyLength = dictionary.Length == null ? 5 : dictionary.Length.GetInteger().GetIntValue() / 8;
                    break;
                case 4:
                    cryptFilters = dictionary.CryptFilters;
                    streamFilterName = dictionary.StreamFilter?.Symbol;
                    keyLength = dictionary.Length == null ? 16 : dictionary.Length.GetInteger().GetIntValue() / 8;
                    break;
                case 5:
                    this.cryptFilters = dictionary.CryptFilters;
                    this.streamFilterName = dictionary.StreamFilter?.Symbol;
                    keyLength = 32;
                    break;
                default:
                    throw new ProcessingExceptions.NotSupportedFeatureException("Revision " + version + " of security handler not implemented");
            }
            // Rejects anything outside 40-128 bits for versions 1, 2 and 4; version 5 is fixed at
            // 32 bytes.
            if (version != 5 && (keyLength < 5 || keyLength > 16))
                throw new Exception("Unsupported key length " + keyLength * 8 + " for security handler");
            // The handler keeps its own copies of the owner and user entries.
            if (dictionary.OwnerKey != null)
                ownerKey = (byte[])dictionary.OwnerKey.GetData().Clone();
            if (dictionary.UserKey != null)
                this.userKey = (byte[])dictionary.UserKey.GetData().Clone();
            // When the entry is absent, metadata counts as encrypted.
            encryptMetadata = dictionary.EncryptMetadata?.GetValue() ?? true;
            if (version == 5)
            {
                // Version 5 needs both wrapped-key entries; without either one, no file key can be
                // unwrapped.
                byte[] ownerEncryptionKey = dictionary.OwnerEncryptionKey?.GetData()?.Clone() as byte[];
                if (ownerEncryptionKey == null)
                    throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695758743));
                byte[] userEncryptionKey = dictionary.UserEncryptionKey?.GetData()?.Clone() as byte[];
                if (userEncryptionKey == null)
                    throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732077189));
                // A null key means the password matched neither the owner nor the user hash.
                fileKey = ComputeFileKeyR6(userPassword, this.userKey, ownerKey, ownerEncryptionKey, userEncryptionKey) ?? throw new ModuleWriteExceptions.ModuleWriteException("Error validating password");
            }
            else
            {
                // A null password is treated as length 0, which PadPassword turns into the bare
                // padding string.
                if (!ValidateUserPassword(userPassword, 0, userPassword?.Length ?? 0))
                    throw new ModuleWriteExceptions.ModuleWriteException("Error validating password");
            }
        }
        private byte[] ComputeFileKeyR6(byte[] password, byte[] userKey, byte[] ownerKey, byte[] ownerEncryptionKey, byte[] userEncryptionKey)
        {
            // The typed password, UTF-8, is tried first as the owner password and then as the
            // user password; it counts for at most 127 bytes.
            password = (password ?? Array.Empty<byte>()).Take(127).ToArray();
            // Splits the 48-byte user entry into a 32-byte hash, an 8-byte validation salt and an
            // 8-byte key salt; lines after split the owner entry the same way.
            var key = userKey.Take(32).ToArray();
            var vsalt = userKey.Skip(32).Take(8).ToArray();
            var ksalt = userKey.Skip(40).Take(8).ToArray();
            var keysalt = ownerKey.Skip(32).Take(8).ToArray();
            var keyksalt = ownerKey.Skip(40).Take(8).ToArray();
            // The owner check is tried first and, on a match, returns the key unwrapped from the
            // owner encryption key.
            var interKey = TryOwnerFileKey(password, keysalt, userKey, keyksalt, ownerKey, ownerEncryptionKey);
            if (interKey != null)
                return interKey;
            // The user check hashes only password and salt, with no extra value appended.
            if (!ValidateHash(password, vsalt, key))
                return null;
            return (DecryptUserFileKey(password, ksalt, userEncryptionKey));
        }

        /// <summary>
        /// Hashes password||salt and compares the 32-byte result against the start of expected.
        /// </summary>
        private bool ValidateHash(byte[] password, byte[] salt, byte[] expected)
        {
            var hash = ComputeHashR6(password.Concat(salt).ToArray(), password, Array.Empty<byte>());
            // An expected value shorter than 32 bytes can never match, and this return stops the
            // loop from indexing past its end.
            if (expected.Length < 32)
                return false;
            for (int i = 0; i < hash.Length; i++)
                if (hash[i] != expected[i])
                    return false;
            return true;
        }

        private byte[] TryOwnerFileKey(byte[] password, byte[] validationSalt, byte[] userKey, byte[] keySalt, byte[] ownerKey, byte[] ownerEncryptionKey)
        {
            // The owner hash also mixes in the full 48-byte user entry, both in the input and as
            // the extra value of each round.
            var hash = ComputeHashR6(password.Concat(validationSalt).Concat(userKey).ToArray(), password, userKey);
            // A mismatch in any of the first 32 bytes returns null, so the caller goes on to try
            // the user password.
            for (int i = 0; i < 32; i++)
                if (hash[i] != ownerKey[i])
                    return null;
            var tmpKey = ComputeHashR6(password.Concat(keySalt).Concat(userKey).ToArray(), password, userKey);
            // AES-CBC with an all-zero IV and no padding, so a 32-byte encrypted entry yields a
            // 32-byte file key.
            using (var aes = KeyAes.CreateDecryptor(tmpKey, Enumerable.Repeat<byte>(0, KeyAes.BlockSize / 8).ToArray()))
            {
                return aes.TransformFinalBlock(ownerEncryptionKey, 0, ownerEncryptionKey.Length);
            }
        }

        /// <summary>
        /// Same unwrap as the owner path, but keyed by hash(password||key salt) without the user
        /// entry.
        /// </summary>
        private byte[] DecryptUserFileKey(byte[] password, byte[] keySalt, byte[] userEncryptionKey)
        {
            var key = ComputeHashR6(password.Concat(keySalt).ToArray(), password, Array.Empty<byte>());
            using (var aes = KeyAes.CreateDecryptor(key, Enumerable.Repeat<byte>(0, KeyAes.BlockSize / 8).ToArray()))
            {
                return aes.TransformFinalBlock(userEncryptionKey, 0, userEncryptionKey.Length);
            }
        }

        private bool ValidateUserPassword(byte[] password, int offset, int length)
        {
            // Rebuilds the user entry from the password and compares only the first 16 bytes, for
            // every revision.
            byte[] array = ComputeUserKey(password, offset, length);
            for (int i = 0; i < 16; i++)
            {
                if (array[i] != userKey[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For other revisions, runs a loop of AES encryptions and SHA-2 hashes whose choice of
        /// SHA-2 function depends on each round's output.
        /// </summary>
        public byte[] ComputeHashR6(byte[] input, byte[] key, byte[] eValue)
        {
            byte[] K = Sha256.ComputeHash(input);
            // Revision 5 takes the single SHA-256 of the input.
            if (revision == 5)
                return K;
            // E starts empty, but the loop test only reads E after at least 64 rounds have filled
            // it.
            byte[] E = Array.Empty<byte>();
            // At least 64 rounds run; after that, a round runs only while the last byte of E is
            // greater than i - 32. For example, when i is 64 the loop goes on only while that byte
            // is greater than 32.
            for (int i = 0; i < 64 || (E[E.Length - 1] > i - 32); i++)
            {
                // K1 is (key||K||eValue) repeated 64 times, so its length is a multiple of 64 and
                // also of 16, which suits AES with no padding.
                byte[] K1 = new byte[(key.Length + K.Length + eValue.Length) * 64];
                for (int j = 0; j < 64; j++)
                {
                    int offset = j * (key.Length + K.Length + eValue.Length);
                    Buffer.BlockCopy(key, 0, K1, offset, key.Length);
                    Buffer.BlockCopy(K, 0, K1, offset + key.Length, K.Length);
                    Buffer.BlockCopy(eValue, 0, K1, offset + key.Length + K.Length, eValue.Length);
                }
                // The AES key and IV come from the first 32 bytes of K, even when K is a 48- or
                // 64-byte SHA-384/512 result.
                byte[] aesKey = new byte[16];
                byte[] iv = new byte[16];
                for (int j = 0; j < 16; j++)
                {
                    aesKey[j] = K[j];
                    iv[j] = K[j + 16];
                }
                using (var aes = HashAes.CreateEncryptor(aesKey, iv))
                {
                    E = aes.TransformFinalBlock(K1, 0, K1.Length);
                    byte[] E16 = new byte[16];
                    for (int j = 0; j < 16; j++)
                    {
                        E16[j] = E[j];
                    }
                    // The first 16 bytes of E are read as an unsigned big-endian number; the
                    // reverse turns them little-endian and the appended 0 keeps the sign positive.
                    BigInteger bn = new BigInteger(Enumerable.Reverse(E16).Append((byte)0).ToArray());
                    // Because 256 leaves remainder 1 when divided by 3, the remainder equals the
                    // byte sum mod 3. For example, 15 zero bytes followed by 5 give 2, which
                    // selects SHA-512.
                    BigInteger bn3 = bn % new BigInteger(3);
                    if (bn3 == 0L)
                        K = Sha256.ComputeHash(E);
                    else if (bn3 == 1L)
                        K = Sha384.ComputeHash(E);
                    else if (bn3 == 2L)
                        K = Sha512.ComputeHash(E);
                }
            }
            // Truncates a 48- or 64-byte final hash to 32 bytes.
            return K.Take(32).ToArray();
        }

        /// <summary>
        /// Builds the value that ValidateUserPassword compares against the user entry, encrypting
        /// with the file key derived from the password.
        /// </summary>
        private byte[] ComputeUserKey(byte[] password, int offset, int length)
        {
            byte[] array = ComputeEncryptionKey(password, offset, length);
            byte[] array2 = new byte[PasswordPadding.Length];
            byte[] array3 = new byte[32];
            Array.Copy(PasswordPadding, array2, PasswordPadding.Length);
            if (revision >= 3)
            {
                // A missing document ID counts as empty input to the hash.
                byte[] array4 = ((documentId != null) ? new byte[documentId.Length] : Array.Empty<byte>());
                if (documentId != null)
                    Array.Copy(documentId, 0, array4, 0, documentId.Length);
                // Revision 3 and later: MD5(padding||document ID) is RC4-encrypted with the file
                // key into the first 16 bytes of array3.
                md5.Initialize();
                md5.TransformBlock(array2, 0, array2.Length, array2, 0);
                md5.TransformFinalBlock(array4, 0, array4.Length);
                Rc4Cipher r = new Rc4Cipher();
                r.InitializeKey(array, 0, array.Length);
                r.Encrypt(md5.Hash, 0, md5.Hash.Length, array3, 0);
                byte[] array5 = new byte[array.Length];
                // Passes 1 to 19 each re-encrypt all 32 bytes of array3, using the file key with
                // every byte XORed with the pass number. For example, pass 3 turns key byte 0x10
                // into 0x13.
                for (byte b2 = 1;  b2 < 20; b2++)
                {
                    for (byte b3 = 0; b3 < array.Length; b3++)
                    {
                        array5[(int)b3] = (byte)(array[(int)b3] ^ b2);
                    }
                    byte[] array6 = new byte[array3.Length];
                    r.InitializeKey(array5, 0, array5.Length);
                    r.Encrypt(array3, 0, array3.Length, array6, 0);
                    Array.Copy(array6, 0, array3, 0, array6.Length);
                }
                // The passes leave RC4 output in bytes 16-31, so those bytes are cleared.
                for (int j = 16;  j < 32; j++)
                {
                    array3[j] = 0;
                }
            }
            else
            {
                // Revision 2: the result is simply the padding string RC4-encrypted with the file
                // key.
                Rc4Cipher r = new Rc4Cipher();
                r.InitializeKey(array, 0, array.Length);
                r.Encrypt(array2, 0, array2.Length, array3, 0);
            }
            return array3;
        }

        /// <summary>
        /// Computes MD5(padded password || owner entry || permissions || document ID, plus four
        /// 0xFF bytes when revision is 4 or more and metadata is unencrypted), keeps keyLength
        /// bytes, and for revision 3 and later re-hashes those bytes 50 times. The owner entry must
        /// be present.
        /// </summary>
        private byte[] ComputeEncryptionKey(byte[] password, int offset, int length)
        {
            byte[] array = PadPassword(password, offset, length);
            byte[] array2 = new byte[ownerKey.Length];
            // Permissions go in as 4 bytes in the machine's byte order; on little-endian hosts -4
            // becomes FC FF FF FF.
            byte[] array3 = BitConverter.GetBytes((uint)permissions);
            Array.Copy(ownerKey, 0, array2, 0, ownerKey.Length);
            md5.Initialize();
            md5.TransformBlock(array, 0, array.Length, array, 0);
            md5.TransformBlock(array2, 0, array2.Length, array2, 0);
            md5.TransformBlock(array3, 0, array3.Length, array3, 0);
            byte[] array4;
            if (documentId != null)
            {
                array4 = new byte[documentId.Length];
                Array.Copy(documentId, 0, array4, 0, documentId.Length);
            }
            else
            {
                array4 = Array.Empty<byte>();
            }
            // The document ID is always hashed; the four-byte suffix is only added after it in the
            // unencrypted-metadata case.
            if (revision >= 4 && !EncryptMetadata)
            {
                md5.TransformBlock(array4, 0, array4.Length, array4, 0);
                md5.TransformFinalBlock(NoMetadataSuffix, 0, NoMetadataSuffix.Length);
            }
            else
            {
                md5.TransformFinalBlock(array4, 0, array4.Length);
            }
            // Only the first keyLength bytes of the 16-byte digest are kept, for example 5 bytes
            // for a 40-bit key.
            byte[] array5 = new byte[keyLength];
            Array.Copy(md5.Hash, 0, array5, 0, keyLength);
            md5.Initialize();
            byte[] result;
            if (revision >= 3)
            {
                // Each of the 50 rounds hashes only the current keyLength bytes, not the full
                // digest.
                for (int i = 0; i < 50; i++)
                {
                    Array.Copy(md5.ComputeHash(array5), 0, array5, 0, keyLength);
                    md5.Initialize();
                }
            }
            result = new byte[keyLength];
            Array.Copy(array5, 0, result, 0, keyLength);
            return result;
        }

        /// <summary>
        /// Always returns 32 bytes: the password, cut to 32 bytes, followed by as much of the
        /// padding string as fits.
        /// </summary>
        private static byte[] PadPassword(byte[] password, int offset, int length)
        {
            // A null or empty password yields a copy, so callers cannot alter the shared padding
            // array.
            if (password == null | length == 0)
            {
                return (byte[])PasswordPadding.Clone();
            }
            byte[] array = new byte[32];
            Array.Copy(password, offset, array, 0, (length < 32) ? length : 32);
            // With length 5, bytes 0-4 come from the password and bytes 5-31 from padding bytes
            // 0-26; when length is 32 or more the loop does not run.
            for (int i = length; i < 32; i++)
            {
                array[i] = PasswordPadding[i - length];
            }
            return array;
        }

        public byte[] GetEncryptionKeyV4(uint objectNumber, uint generation)
        {
            byte[] result = ComputeEncryptionKey(userPassword, 0, userPassword?.Length ?? 0);
            if (version < 4)
            {
                throw new NotImplementedException();
            }
            return result;
        }

        /// <summary>
        /// Version 5 uses the stored file key and ignores the object numbers; other versions derive
        /// a per-object key.
        /// </summary>
        public override byte[] DecryptBytes(byte[] data, uint objectNumber, uint generation)
        {
            if (version == 5)
            {
                return DecryptAes256Bytes(data);
            }
            byte[] array = ComputeEncryptionKey(userPassword, 0, userPassword?.Length ?? 0);
            bool flag = false;
            if (version >= 4)
            {
                // Looks up the stream crypt filter by name; an AesV2 filter switches the path from
                // RC4 to AES.
                var pair = Pdf.Security.EncryptionDictionary.CreateFromPOS(cryptFilters.GetRootRecord().GetNode(streamFilterName));
                if (pair.CryptFilter.Value.Symbol == CacheKey.AesV2)
                {
                    flag = true;
                }
                else if (pair.CryptFilter.Value.Symbol == CacheKey.AesV3)
                {
                    throw new NotImplementedException();
                }
            }
            // The low three bytes of the object number and the low two of the generation, least
            // significant first; for example, object 0x012345 generation 2 gives 45 23 01 02 00.
            byte[] array2 = new byte[5] { (byte)objectNumber, (byte)(objectNumber >> 8), (byte)(objectNumber >> 16), (byte)generation, (byte)(generation >> 8) };
            return ProcessBytes(data, 0, data.Length, array, array2, flag);
        }

        /// <summary>
        /// Same as DecryptBytes but works on a chunked array.
        /// </summary>
        public override ChunkedByteArray DecryptBlock(ChunkedByteArray data, uint objectNumber, uint generation)
        {
            if (version == 5)
            {
                return DecryptAes256Block(data);
            }
            byte[] array = ComputeEncryptionKey(userPassword, 0, userPassword?.Length ?? 0);
            bool flag = false;
            if (version >= 4)
            {
                var pair = Pdf.Security.EncryptionDictionary.CreateFromPOS(cryptFilters.GetRootRecord().GetNode(streamFilterName));
                if (pair.CryptFilter.Value.Symbol == CacheKey.AesV2)
                {
                    flag = true;
                }
                else if (pair.CryptFilter.Value.Symbol == CacheKey.AesV3)
                {
                    throw new NotImplementedException();
                }
            }
            byte[] cipherKeyNonce = new byte[5] { (byte)objectNumber, (byte)(objectNumber >> 8), (byte)(objectNumber >> 16), (byte)generation, (byte)(generation >> 8) };
            return ProcessBlock(data, 0L, data.Length, array, cipherKeyNonce, flag);
        }

        /// <summary>
        /// The first 16 bytes are the IV and the rest is ciphertext, with PKCS7 padding removed;
        /// input shorter than 16 bytes leaves no ciphertext.
        /// </summary>
        private byte[] DecryptAes256Bytes(byte[] data)
        {
            var iv = data.Take(16).ToArray();
            var cipherdata = data.Skip(16).ToArray();
            using (var aes = DataAes.CreateDecryptor(fileKey, iv))
            {
                return aes.TransformFinalBlock(cipherdata, 0, cipherdata.Length);
            }
        }

        private ChunkedByteArray DecryptAes256Block(ChunkedByteArray data)
        {
            // The whole chunked input is copied into one array before the IV is split off.
            byte[] array = new byte[data.Length];
            ChunkedByteArray.CopyTo(data, 0L, array, 0, array.Length);
            var array2 = array.Take(16).ToArray();
            var array_2 = array.Skip(16).ToArray();
            using (var aes = DataAes.CreateDecryptor(fileKey, array2))
            {
                byte[] array3 = aes.TransformFinalBlock(array_2, 0, array_2.Length);
                // The result chunk size is the plaintext length, capped at 64 KiB.
                ChunkedByteArray result = new ChunkedByteArray((long)array3.Length, Math.Min(array3.Length, 65536));
                ChunkedByteArray.CopyFrom(array3, 0, result, 0L, array3.Length);
                return result;
            }
        }
        public override ChunkedByteArray EncryptBlock(ChunkedByteArray data, uint objectNumber, uint generation)
        {
            throw new NotImplementedException();
        }

        public override byte[] EncryptBytes(byte[] data, uint objectNumber, uint generation)
        {
            throw new NotImplementedException();
        }

        public bool EncryptMetadata => this.encryptMetadata;

        /// <summary>
        /// Tests permission bit value 16 for revision 2 and 512 for revision 3 and later; any
        /// revision below 2 throws.
        /// </summary>
        public override bool IsReusable
        {
            get
            {
                if (revision == 2)
                {
                    return (permissions & 16) == 16;
                }
                if (revision >= 3)
                {
                    return (permissions & 512) == 512;
                }
                throw new Exception("Unsupported revision number " + revision);
            }
        }

        /// <summary>
        /// Only the per-instance MD5 is disposed; the static hash and AES objects remain for other
        /// handlers.
        /// </summary>
        public override void Dispose()
        {
            md5?.Dispose();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Per-object key: MD5(file key || object suffix, plus a fixed four-byte constant when AES
        /// is used), truncated and then used for AES or RC4 over data.
        /// </summary>
        private byte[] ProcessBytes(byte[] data, int offset, int count, byte[] key, byte[] objectSuffix, bool useAes)
        {
            md5.Initialize();
            md5.TransformBlock(key, 0, key.Length, key, 0);
            if (objectSuffix != null)
            {
                md5.TransformBlock(objectSuffix, 0, objectSuffix.Length, objectSuffix, 0);
            }
            if (useAes)
            {
                byte[] array = new byte[4] { 115, 65, 108, 84 };
                md5.TransformBlock(array, 0, array.Length, array, 0);
            }
            // Finishes the hash with an empty final block, so the digest covers only the earlier
            // TransformBlock calls.
            md5.TransformFinalBlock(key, 0, 0);
            // The key is the file key length plus 5, capped at 16: a 5-byte file key gives 10, and
            // a 16-byte one gives 16.
            byte[] array2 = new byte[Math.Min(key.Length + 5, 16)];
            Array.Copy(md5.Hash, array2, array2.Length);
            if (useAes)
            {
                // The AES transform takes its IV from the first 16 bytes of data, so only the
                // bytes after it are written through the stream.
                using (ICryptoTransform cryptoTransform = CreateAesTransform(array2, data, offset))
                using (MemoryStream memoryStream = new MemoryStream())
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(data, offset + 16, count - 16);
                    cryptoStream.FlushFinalBlock();
                    cryptoStream.Flush();
                    return memoryStream.ToArray();
                }
            }
            // The RC4 path processes all of data; RC4 output has the same length as its input.
            byte[] array3 = new byte[data.Length];
            Rc4Cipher rc4 = new Rc4Cipher();
            rc4.InitializeKey(array2, 0, array2.Length);
            rc4.Encrypt(data, 0, data.Length, array3, 0);
            return array3;
        }
        /// <summary>
        /// Same key derivation and cipher choice as ProcessBytes, but reads from and writes to
        /// chunked arrays.
        /// </summary>
        private ChunkedByteArray ProcessBlock(ChunkedByteArray data, long offset, long count, byte[] key, byte[] objectSuffix, bool useAes)
        {
            md5.Initialize();
            md5.TransformBlock(key, 0, key.Length, key, 0);
            if (objectSuffix != null)
            {
                md5.TransformBlock(objectSuffix, 0, objectSuffix.Length, objectSuffix, 0);
            }
            if (useAes)
            {
                byte[] array = new byte[4] { 115, 65, 108, 84 };
                md5.TransformBlock(array, 0, array.Length, array, 0);
            }
            md5.TransformFinalBlock(key, 0, 0);
            byte[] array2 = new byte[Math.Min(key.Length + 5, 16)];
            Array.Copy(md5.Hash, array2, array2.Length);
            if (useAes)
            {
                // The output buffer starts at the input length, capped at 64 KiB.
                using (ICryptoTransform cryptoTransform = CreateAesTransform(array2, data, offset))
                using (ByteBuffer buffer = new ByteBuffer((int)(data.Length > 65536 ? 65536 : data.Length)))
                using (CryptoStream cryptoStream = new CryptoStream(buffer, cryptoTransform, CryptoStreamMode.Write))
                {
                    data.WriteTo(cryptoStream, offset + 16, count - 16);
                    cryptoStream.FlushFinalBlock();
                    cryptoStream.Flush();
                    ChunkedByteArray result = buffer.ToChunkedArray();
                    return result;
                }
            }
            // The RC4 output has the input's length, with chunks of at most 64 KiB.
            ChunkedByteArray output = new ChunkedByteArray(data.Length, (int)(data.Length > 65536 ? 65536 : data.Length));
            Rc4Cipher rc4 = new Rc4Cipher();
            rc4.InitializeKey(array2, 0, array2.Length);
            rc4.Encrypt(data, 0, data.Length, output, 0);
            return output;
        }

        /// <summary>
        /// Builds a CBC decryptor with PKCS7 padding whose key size follows the key's length, and
        /// whose IV is the 16 bytes at offset in data.
        /// </summary>
        private static ICryptoTransform CreateAesTransform(byte[] key, ChunkedByteArray data, long offset)
        {
            using (Rijndael rijndael = Rijndael.Create())
            {
                rijndael.KeySize = key.Length * 8;
                rijndael.Key = key;
                rijndael.Mode = CipherMode.CBC;
                rijndael.BlockSize = 128;
                byte[] array = new byte[16];
                ChunkedByteArray.CopyTo(data, offset, array, 0, 16);
                rijndael.IV = array;
                rijndael.Padding = PaddingMode.PKCS7;
                return rijndael.CreateDecryptor();
            }
        }
        /// <summary>
        /// Same as the chunked overload, reading the IV from a plain byte array.
        /// </summary>
        private static ICryptoTransform CreateAesTransform(byte[] key, byte[] data, long offset)
        {
            using (Rijndael rijndael = Rijndael.Create())
            {
                rijndael.KeySize = key.Length * 8;
                rijndael.Key = key;
                rijndael.Mode = CipherMode.CBC;
                rijndael.BlockSize = 128;
                byte[] array = new byte[16];
                Array.Copy(data, offset, array, 0L, 16L);
                rijndael.IV = array;
                rijndael.Padding = PaddingMode.PKCS7;
                return rijndael.CreateDecryptor();
            }
        }
    }
}
