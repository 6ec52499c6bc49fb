/*
 * Reads serialized objects token by token from a stream and builds a tree of nodes from them:
 * dictionaries, arrays, integers, reals, names, strings, booleans, nulls and indirect references.
 * ReadTypedObject is the entry point for a numbered object: it reads the object and generation
 * numbers and a keyword, then hands the body to ReadElement. ReadElement dispatches on the token
 * kind and recurses through ReadMap and ReadArray. Integers go through ReadReferenceValue, which
 * looks ahead two tokens and either resolves a reference through ReferenceTable or rewinds the
 * stream. When CryptoContext is set, strings are decrypted with the object and generation numbers
 * passed down the recursion, and stream bodies are wrapped together with that context.
 */
using System;
using System.IO;
using App.Caching2;
using App.Errors;
using CacheProviding;
using Crypto.Cipher;
using Crypto.Core;
using HexData;
using LexicalParsing;
using Pdf.Utilities;
using PdfIntegers;
using PdfNames;
using PdfStrings;
using Tree.Leaves;
using Tree.Numerics;

namespace Serialization.Decoding
{
    /// <summary>
    /// Adds object-level parsing on top of the token reader it inherits; NextToken,
    /// NextSignificantToken and BaseStream come from the base class.
    /// </summary>
    internal class StreamDecoder : ObjectLexer
    {
        /// <summary>
        /// Resolves indirect references in ReadReferenceValue. It must be set before any reference
        /// is parsed, or parsing throws at that point.
        /// </summary>
        private ICacheProvider referenceTable;

        /// <summary>
        /// When null, every string is kept as read. When set, it decrypts string values, and its
        /// PrimaryIndex and SecondaryIndex decide which dictionary keys skip hex-string decryption.
        /// </summary>
        private CipherTransform cryptoContext;

        internal StreamDecoder(Stream stream)
            : base(stream)
        {
            // Runs on every construction, before any reading is done.
            Runtime.StartupController.Initialize();
        }

        internal ICacheProvider ReferenceTable
        {
            get
            {
                return referenceTable;
            }
            set
            {
                referenceTable = value;
            }
        }

        public CipherTransform CryptoContext
        {
            get
            {
                return cryptoContext;
            }
            set
            {
                cryptoContext = value;
            }
        }

        /// <summary>
        /// Read map
        /// </summary>
        public virtual ObjectTree.TreeNode ReadMap(bool expectOpen, uint objectNumber, uint generation)
        {
            // A dictionary whose opening token was already consumed by ReadElement is read with
            // expectOpen false, so that token is not expected a second time.
            TypeValuePair token;
            ObjectTree.TreeNode dictionary;
            if (expectOpen)
            {
                token = NextToken();
                if (token.Type != TypeValuePair.PairKind.DictionaryStart)
                {
                    // The error text is built with the current stream value taken just before the
                    // throw, so the message points at the offending token.
                    string message = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175070564);
                    long position = InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3);
                    throw new PageException(SingletonHolder126.Invoke(message, SharedStateHolder90.Invoke(ref position, SharedStateHolder90.Instance), ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515388966), SingletonHolder126.Instance2));
                }
            }
            dictionary = new ObjectTree.TreeNode();
            // Loops until a DictionaryEnd token. Each pass reads one key, skipping comments before
            // it, and then one value.
            while (true)
            {
                token = NextToken();
                while (token.Type == TypeValuePair.PairKind.Comment)
                {
                    token = NextToken();
                }
                if (token.Type == TypeValuePair.PairKind.DictionaryEnd)
                {
                    break;
                }
                // Keys must be names. A value token in key position, for example a string, ends
                // parsing with an exception instead of being paired up.
                if (token.Type != TypeValuePair.PairKind.Name)
                {
                    throw new PageException(HeapHolder.Invoke(InstanceHolder24.Invoke(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1231480386) ^ 1104931805 ^ -146546223), (object)InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3), HeapHolder.Instance));
                }
                // Builds the key from the token's raw bytes, which are the same bytes the per-key
                // name comparison below uses through key.Name.
                CacheKey key = CacheKey.FromBytes((byte[])token.GetValue());
                bool decrypt = true;
                // Decryption of values is chosen per key only when the object and generation
                // numbers equal the context's PrimaryIndex and SecondaryIndex. For the key that
                // matches the looked-up name, decrypt is false. Every other object keeps the
                // default of true.
                if (CryptoContext != null && objectNumber == CryptoContext.PrimaryIndex && generation == CryptoContext.SecondaryIndex)
                {
                    decrypt = !StringEquality.Invoke(key.Name, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1294655053) ^ -1294647909), StringEquality.Instance);
                }
                // The value, and any marked nodes read before it, are read with the per-key flag,
                // so a hex string under the matching key is left as written.
                Tree.Core.TreeNode value = ReadElement(null, objectNumber, generation, decrypt);
                // Any node for which IsMarked is true is discarded, and the next element is read
                // in its place, so only an unmarked node is stored under the key.
                while (value.IsMarked())
                {
                    value = ReadElement(null, objectNumber, generation, decrypt);
                }
                dictionary.AddChild(key, value);
            }
            return dictionary;
        }

        public virtual Tree.Core.TreeNode ReadElement(TypeValuePair token, uint objectNumber, uint generation, bool decrypt = true)
        {
            // Callers that have already read a token pass it in; a null token means the next
            // significant token is read here instead.
            if (token == null)
            {
                token = NextSignificantToken();
            }
            // When no token can be read, null is returned rather than an exception, so callers
            // receive null as the element.
            if (token == null)
            {
                return null;
            }
            switch (token.Type)
            {
                case TypeValuePair.PairKind.Integer:
                    // Every integer goes through the reference look-ahead, because an integer
                    // alone cannot show whether it starts a reference.
                    return ReadReferenceValue(token);
                case TypeValuePair.PairKind.Real:
                    return new PdfNumeric.PdfReal((double)token.GetValue());
                case TypeValuePair.PairKind.Name:
                    return new PdfName(CacheKey.FromBytes((byte[])token.GetValue()));
                case TypeValuePair.PairKind.String:
                    // Literal strings are decrypted whenever a context exists and ignore the
                    // decrypt flag. Only hex strings on the next branch honour it.
                    return new PdfString(CryptoContext != null ? CryptoContext.DecryptBytes((byte[])token.GetValue(), objectNumber, generation) : (byte[])token.GetValue());
                case TypeValuePair.PairKind.HexString:
                    // The non-short-circuit & evaluates both operands, and the result is the same
                    // as with &&. Decryption happens only when a context exists and decrypt is
                    // true.
                    return new HexString(CryptoContext != null & decrypt ? CryptoContext.DecryptBytes((byte[])token.GetValue(), objectNumber, generation) : (byte[])token.GetValue());
                case TypeValuePair.PairKind.ArrayStart:
                    return ReadArray(objectNumber, generation);
                case TypeValuePair.PairKind.DictionaryStart:
                    // Passes expectOpen as false because the DictionaryStart token that led here
                    // has already been consumed.
                    return ReadMap(false, objectNumber, generation);
                case TypeValuePair.PairKind.Boolean:
                    return new BooleanNodes.BooleanNode((bool)token.GetValue());
                case TypeValuePair.PairKind.Null:
                    return new BinaryLeaf();
                case TypeValuePair.PairKind.Comment:
                    return new StringNodes.StringNode((string)token.GetValue());
                default:
                    throw new PageException(HeapHolder.Invoke(InstanceHolder24.Invoke(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1231480386) ^ 1104931805 ^ -146546295), (object)InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3), HeapHolder.Instance));
            }
        }

        /// <summary>
        /// Collects elements until an ArrayEnd token. Each element is parsed with the array's own
        /// object and generation numbers, and with decrypt left at its default of true.
        /// </summary>
        protected virtual NodeModel.SequenceNode ReadArray(uint objectNumber, uint generation)
        {
            NodeModel.SequenceNode array = new NodeModel.SequenceNode();
            while (true)
            {
                TypeValuePair token = NextSignificantToken();
                if (token.Type == TypeValuePair.PairKind.ArrayEnd)
                {
                    break;
                }
                Tree.Core.TreeNode element = ReadElement(token, objectNumber, generation);
                array.Add(element);
            }
            return array;
        }

        protected virtual Tree.Core.TreeNode ReadReferenceValue(TypeValuePair first)
        {
            // This value is taken before the look-ahead. Seeking back to it undoes both extra
            // token reads when the integers do not form a reference.
            long position = InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3);
            TypeValuePair second = NextToken();
            // If the next token is missing or is not an integer, the first token is a plain
            // number. For example, "5 /Name" gives PdfInteger 5 after the rewind.
            if (second == null || second.Type != TypeValuePair.PairKind.Integer)
            {
                StreamSeeker.Invoke(BaseStream, position, StreamSeeker.Instance);
                return new PdfInteger((int)first.GetValue());
            }
            TypeValuePair keyword = NextToken();
            // A third token that is not the looked-up keyword also means two plain numbers. After
            // the rewind only the first one is returned, and the second is read again by the
            // caller.
            if (keyword == null || keyword.Type != TypeValuePair.PairKind.Keyword || keyword.Type == TypeValuePair.PairKind.Keyword && !StringEquality.Invoke((string)keyword.GetValue(), ResourceKeyProvider.StringLookup.GetMessage(-1046580420 ^ -1046567618), StringEquality.Instance))
            {
                StreamSeeker.Invoke(BaseStream, position, StreamSeeker.Instance);
                return new PdfInteger((int)first.GetValue());
            }
            if (ReferenceTable == null)
            {
                throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424755608));
            }
            // Packs the object number into the high 32 bits and the second integer into the low
            // 32. For 12 and 0, num = 12 × 4294967296 = 51539607552; for 12 and 3 it is
            // 51539607555.
            ulong num = (ulong)(int)first.GetValue() << 32;
            num += (uint)(int)second.GetValue();
            return ReferenceTable.GetReference(num);
        }

        public virtual Tree.Core.TreeNode ReadTypedObject()
        {
            TypeValuePair token = NextSignificantToken();
            if (token.Type != TypeValuePair.PairKind.Integer)
            {
                throw new PageException(HeapHolder.Invoke(InstanceHolder24.Invoke(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1885999829), (object)InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3), HeapHolder.Instance));
            }
            // The int is cast to uint, so a negative value wraps around; for example, -1 becomes
            // 4294967295.
            uint objectNumber = (uint)(int)token.GetValue();
            token = NextSignificantToken();
            if (token.Type != TypeValuePair.PairKind.Integer)
            {
                throw new PageException(HeapHolder.Invoke(InstanceHolder24.Invoke(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356934332), (object)InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3), HeapHolder.Instance));
            }
            uint generation = (uint)(int)token.GetValue();
            token = NextSignificantToken();
            long position;
            // After the two numbers, the third token must be a keyword that matches a looked-up
            // string. Any other token throws a plain Exception, not a PageException.
            if (token.Type != TypeValuePair.PairKind.Keyword || token.Type == TypeValuePair.PairKind.Keyword && !StringEquality.Invoke((string)token.GetValue(), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902992997), StringEquality.Instance))
            {
                string message = ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196071087);
                position = InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3);
                throw new Exception(SingletonHolder126.Invoke(message, SharedStateHolder90.Invoke(ref position, SharedStateHolder90.Instance), ResourceKeyProvider.StringLookup.GetMessage(unchecked(1534115374 << 3) ^ -611980644), SingletonHolder126.Instance2));
            }
            token = NextSignificantToken();
            // A keyword that matches another looked-up string, compared ordinally, right after the
            // header yields an empty BinaryLeaf. In that case no body or closing keyword is read.
            if (token != null && token.Type == TypeValuePair.PairKind.Keyword && StringOps.Invoke(ResourceKeyProvider.StringLookup.GetMessage(unchecked(907449419) ^ 907510105), (string)token.GetValue(), StringComparison.Ordinal, StringOps.Instance))
            {
                return new BinaryLeaf();
            }
            Tree.Core.TreeNode content = ReadElement(token, objectNumber, generation);
            while (content.IsMarked())
            {
                content = ReadElement(null, objectNumber, generation);
            }
            // The token after the body must be a keyword. It chooses between reading stream data,
            // returning the body, or throwing.
            token = NextSignificantToken();
            if (token.Type != TypeValuePair.PairKind.Keyword)
            {
                string message = ResourceKeyProvider.StringLookup.GetMessage(unchecked(1703085545 ^ 1703022795));
                position = InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3);
                throw new PageException(SingletonHolder126.Invoke(message, SharedStateHolder90.Invoke(ref position, SharedStateHolder90.Instance), ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196002205), SingletonHolder126.Instance2));
            }
            if (StringEquality.Invoke((string)token.GetValue(), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1349093218 << 1) ^ 1596843126), StringEquality.Instance2))
            {
                // Stream data must follow a dictionary body, since its Length entry is needed. Any
                // other body kind throws.
                if (!content.IsGroup())
                {
                    throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-2103121832) ^ -2103051006));
                }
                ObjectTree.TreeNode dictionary = (ObjectTree.TreeNode)content;
                long dataStart = InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3);
                PdfInteger length = dictionary.GetInteger(CacheKey.Length);
                if ((NumericNode)length == (NumericNode)null)
                {
                    throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1874089797 ^ 1874150107)));
                }
                StreamSeeker.Invoke(BaseStream, dataStart, StreamSeeker.Instance);
                int nextByte = SingletonHolder090.Invoke(BaseStream, SingletonHolder090.Instance);
                // Byte 13 (carriage return) may come before the required byte 10 (line feed). Any
                // other byte, or a lone 13, throws before data is read.
                if (nextByte == 13)
                {
                    nextByte = SingletonHolder090.Invoke(BaseStream, SingletonHolder090.Instance);
                }
                if (nextByte != 10)
                {
                    string message = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1299182049) ^ -1299112963);
                    position = InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3);
                    throw new PageException(SingletonHolder126.Invoke(message, SharedStateHolder90.Invoke(ref position, SharedStateHolder90.Instance), ResourceKeyProvider.StringLookup.GetMessage(unchecked(744561591 ^ 744554587)), SingletonHolder126.Instance2));
                }
                int streamLength = length.GetIntValue();
                long streamDataPosition = InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3);
                // Rejects negative lengths and lengths that run past the end of the stream. For
                // example, with 1000 bytes in total and data starting at 950, a Length of 100
                // exceeds the 50 bytes left and throws.
                if (streamLength < 0 || streamLength > BaseStream.Length - streamDataPosition)
                {
                    throw new PageException("Stream length " + streamLength + " is out of range at position " + streamDataPosition + ".");
                }
                // The buffer is sized to the checked Length, and ReadFrom is given offset 0 and
                // that length, starting at the byte just after the line end.
                ChunkedByteArray data = new ChunkedByteArray(streamLength);
                data.ReadFrom(BaseStream, 0L, streamLength);
                // The raw bytes stay undecoded here. The dictionary, the bytes and the current
                // CryptoContext are handed together to the stream node.
                PdfEncodedStreams.PdfEncodedStream encodedStream = new PdfEncodedStreams.PdfEncodedStream(dictionary, data, CryptoContext);
                return encodedStream;
            }
            // A closing keyword that matches this looked-up string returns the body as parsed. Any
            // other keyword falls through to the exception below.
            if (StringEquality.Invoke((string)token.GetValue(), ResourceKeyProvider.StringLookup.GetMessage(unchecked(1534115374 << 3) ^ -612047774), StringEquality.Instance2))
            {
                return content;
            }
            string errorText = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1046580420 ^ -1046518478));
            position = InstanceHolder40.Invoke(BaseStream, InstanceHolder40.Slot3);
            throw new PageException(SingletonHolder126.Invoke(errorText, SharedStateHolder90.Invoke(ref position, SharedStateHolder90.Instance), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1442293928 << 2) ^ -1474214260), SingletonHolder126.Instance2));
        }

        public void SkipBytes(long position)
        {
            // Passes the argument straight to StreamSeeker, the same call ReadReferenceValue uses
            // to return to a saved position, so the argument is used as a position.
            StreamSeeker.Invoke(BaseStream, position, StreamSeeker.Instance);
        }
    }
}
