/*
 * Defines the contract for encrypting and decrypting byte arrays and chunked buffers, with each
 * call carrying an object number and a generation number. It also provides the factory that picks
 * the concrete implementation. Both factory methods lead to CreateWithBuffers, which returns a
 * standard security handler only for an encryption dictionary and throws for any other dictionary.
 */
using System;

namespace Crypto.Cipher
{
    internal abstract class CipherTransform : IDisposable
    {
        public abstract Crypto.Core.ChunkedByteArray DecryptBlock(Crypto.Core.ChunkedByteArray data, uint objectNumber, uint generationNumber);
        public abstract Crypto.Core.ChunkedByteArray EncryptBlock(Crypto.Core.ChunkedByteArray data, uint objectNumber, uint generationNumber);
        public abstract byte[] DecryptBytes(
            byte[] data,
            uint objectNumber,
            uint generationNumber
        );
        public abstract byte[] EncryptBytes(
            byte[] data,
            uint objectNumber,
            uint generationNumber
        );
        public abstract bool IsReusable { get; }

        public abstract void Dispose();

        internal uint? PrimaryIndex { get; set; }
        internal uint? SecondaryIndex { get; set; }

        public static CipherTransform Create(Crypto.Keys.StreamDictionary dictionary, byte[] fileId)
        {
            // Passes null for both passwords, so this path hands the handler no password bytes.
            return CreateWithBuffers(dictionary, null, null, fileId);
        }

        public static CipherTransform CreateWithBuffers(
            Crypto.Keys.StreamDictionary dictionary,
            byte[] userPassword,
            byte[] ownerPassword,
            byte[] fileId
        )
        {
            if (dictionary == null)
            {
                throw new NullReferenceException();
            }

            Crypto.Engines.EncryptionDictionary encryption = null;

            // The as-cast yields null for any other dictionary type, and a type pattern never
            // matches null, so that case falls through to the throw below.
            switch (encryption = (object)dictionary as Crypto.Engines.EncryptionDictionary)
            {
                case Crypto.Engines.EncryptionDictionary standardEncryption:
                    return new Crypto.Transforms.StandardSecurityHandler(
                        standardEncryption,
                        userPassword,
                        ownerPassword,
                        fileId
                    );
            }

            // Reached whenever the dictionary is non-null but not an encryption dictionary.
            throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(71884));
        }
    }
}
