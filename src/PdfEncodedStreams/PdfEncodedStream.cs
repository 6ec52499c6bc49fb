namespace PdfEncodedStreams;

using System;
using System.IO;
using Crypto.Core;
using Crypto.Cipher;
using Bindings;
using Symbols;
using StreamFilters;
using CodecFactories;
using NodeModel;
using PdfIntegers;
using PdfNames;
using PdfReferences;
using App.Caching2;
using ByteSinks;
using Buffers;
using Visitors;

internal partial class PdfEncodedStream : Tree.Core.TreeNode
{
   //--------- Stream state
   // header of stream's binary data
   private readonly byte[]header;

   // footer of stream's binary data
   private readonly byte[]footer;

   // stream's raw data (filtered, compressed)
   private ChunkedByteArray encodedData;

   // decoded data (not filtered, just decompressed)
   private ChunkedByteArray decodedData;

   // true if raw data in a stream is encoded (filtered and encrypted)
   private bool isEncoded;

   // true if output data is taken from encoded data or needs to be decoded
   private bool isUntouched;

   // indirect object's security handler for encode/decode or null if no modification should be done
   private CipherTransform securityHandler;

   // object's dictionary
   private readonly ObjectTree.TreeNode dictionary;

   // true if data is encoded as soon as it or the filters are set
   private bool encodeImmediately;

   /// <summary>
   /// For data read from a file: it is encoded already and is written back as it was read until
   /// decoded data is set.
   /// </summary>
   public PdfEncodedStream(ObjectTree.TreeNode dictionary, ChunkedByteArray encodedData, CipherTransform securityHandler)
   {
      header = StreamKeyword();
      footer = EndStreamKeyword();
      this.dictionary = dictionary;
      this.encodedData = encodedData;
      this.securityHandler = securityHandler;
      isEncoded = true;
      isUntouched = true;
      SetEncodeImmediately(true);
   }

   /// <summary>
   /// For new unfiltered content: the filter entries are removed and the data is encoded at once,
   /// which sets Length.
   /// </summary>
   public PdfEncodedStream(ObjectTree.TreeNode dictionary, ChunkedByteArray decodedData)
   {
      header = StreamKeyword();
      footer = EndStreamKeyword();
      isEncoded = true;
      this.dictionary = dictionary;
      SetFilters(null);
      SetEncodeImmediately(true);
      SetDecodedData(decodedData);
   }

   /// <summary>
   /// New content in a fresh dictionary, encoded with the one filter given.
   /// </summary>
   public PdfEncodedStream(ChunkedByteArray decodedData, DeclarationNode filter)
   {
      header = StreamKeyword();
      footer = EndStreamKeyword();
      isEncoded = true;
      dictionary = new ObjectTree.TreeNode();
      dictionary.SetChild(CacheKey.Filter, new PdfName(filter.Name.Symbol));
      dictionary.SetChild(CacheKey.DecodeParms, filter.GetValue());
      SetEncodeImmediately(true);
      SetDecodedData(decodedData);
   }

   /// <summary>
   /// Encoded data with a dictionary that already describes it; decoded data set later is only
   /// encoded by an explicit Encode, FlushDecodedData or Write.
   /// </summary>
   public PdfEncodedStream(ChunkedByteArray encodedData, ObjectTree.TreeNode dictionary)
   {
      header = StreamKeyword();
      footer = EndStreamKeyword();
      this.dictionary = dictionary;
      SetEncodeImmediately(false);
      isEncoded = true;
      this.encodedData = encodedData;
   }

   private static byte[] StreamKeyword()
   {
      return new byte[] { (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m', (byte)'\n' };
   }

   private static byte[] EndStreamKeyword()
   {
      return new byte[] { (byte)'\n', (byte)'e', (byte)'n', (byte)'d', (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m' };
   }

   [System.Runtime.CompilerServices.SpecialName]
   public CipherTransform GetSecurityHandler()
   {
      return securityHandler;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public void SetSecurityHandler(CipherTransform a)
   {
      // A new handler makes the current encoded bytes stale, so the next Encode rebuilds them.
      isEncoded = false;
      securityHandler = a;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public ObjectTree.TreeNode GetStreamDictionary()
   {
      return dictionary;
   }

   public override Tree.Core.TreeNode GetSelf()
   {
      return this;
   }

   protected internal override void Freeze()
   {
      SetFrozen(false);
   }

   public override Tree.Core.TreeNode Clone()
   {
      Encode();
      return new PdfEncodedStream((ObjectTree.TreeNode)GetStreamDictionary().Clone(), new ChunkedByteArray(encodedData), securityHandler);
   }

   public override Tree.Core.TreeNode DeepCopy()
   {
      Encode();
      return new PdfEncodedStream((ObjectTree.TreeNode)GetStreamDictionary().Clone(), new ChunkedByteArray(encodedData), securityHandler);
   }
   
   public override void Write(IByteSink a)
   {
      Encode();
      var data = encodedData;

      var  filters = GetFilters();
      if (securityHandler != null && isUntouched)
      {
         if (!Parent.IsContext())
         {
            throw new Exception("This object is not linked to an indirect object!");
         }

         // The parent packs the object number in the high 32 bits of one value and the generation
         // in the low 32 bits.
         var objectNumber = (uint)(((ObjectReference)Parent).GetObjectNumber() >> 32);
         uint generation = (uint)((ObjectReference)Parent).GetObjectNumber();
         data = securityHandler.DecryptBlock(data, objectNumber, generation);
      }

      GetStreamDictionary().Write(a);
      a.Write(header, 0, header.Length);
      // The bytes may be the copy the security handler returned, whose size can differ, so the
      // length is taken from them.
      a.Write(data, 0, data.Length);
      a.Write(footer, 0, footer.Length);
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override bool IsKeyed()
   {
      return true;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override bool IsRaw()
   {
      return false;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override bool IsEmpty()
   {
      return false;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public ChunkedByteArray GetEncodedData()
   {
      return encodedData;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public void SetEncodedData(ChunkedByteArray a)
   {
      encodedData = a ?? throw new NullReferenceException();
   }

   [System.Runtime.CompilerServices.SpecialName]
   public bool GetEncodeImmediately()
   {
      return encodeImmediately;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public void SetEncodeImmediately(bool a)
   {
      encodeImmediately = a;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public ChunkedByteArray GetDecodedData()
   {
      // Decoding runs once and is cached; a failure leaves the result null and goes on to the
      // caller, so the stream is not changed or opened over data it could not decode.
      if (decodedData == null)
      {
         // decompress data
         try
         {
            var  filters    = GetFilters();
            decodedData = GetEncodedData();
            // When the first filter is the Crypt kind, decryption is left to that filter instead of
            // being done here.
            bool                     firstIsCrypt  = filters != null && filters.Length != 0 && filters[0].Name.Symbol == ElementKind.Crypt.Symbol;
            if (securityHandler != null && !firstIsCrypt)
            {
               if (!Parent.IsContext())
               {
                  throw new Exception("This object is not linked to an indirect object!");
               }

               var objectNumber = (uint)(((ObjectReference)Parent).GetObjectNumber() >> 32);
               uint generation = (uint)((ObjectReference)Parent).GetObjectNumber();
               decodedData = securityHandler.DecryptBlock(decodedData, objectNumber, generation);
            }

            if (filters != null)
            {
               // Filters are applied in listed order when decoding, the reverse of the order
               // Encode uses.
               for (int i = 0; i < filters.Length; ++i)
               {
                  decodedData = Decode(decodedData, filters[i]);
               }
            }

            // From here on the output is rebuilt from decoded data instead of the original encoded
            // bytes.
            isUntouched = false;
         }
         catch (Exception)
         {
            decodedData = null;
            throw;
         }
      }

      return decodedData;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public void SetDecodedData(ChunkedByteArray a)
   {
      // The stream is marked dirty so Encode will not skip it as already encoded.
      decodedData = a;

      // mark stream dirty
      isEncoded = false;

      if (GetEncodeImmediately())
      {
         Encode();
      }
   }

   /// <summary>
   /// Encoding must come first, or dropping the decoded bytes would lose unsaved changes.
   /// </summary>
   public void FlushDecodedData()
   {
      // encode the stream if not done
      Encode();

      // free decoded bytes
      decodedData = null;
   }

   public void Encode()
   {
      // Nothing to do if the original bytes still stand, no decoded copy exists, or the encoded
      // bytes are current.
      if (isUntouched || decodedData == null || isEncoded)
      {
         return;
      }

      var filters = GetFilters();

      var data = decodedData;

      if (filters != null)
      {
         // Last filter first, so that decoding in listed order undoes each step.
         for (int i = filters.Length - 1; i >= 0; --i)
         {
            data = Encode(data, filters[i]);
         }
      }

      // encrypt
      if (securityHandler != null && filters is {Length: > 0} && (object)filters[0].Name == (object)ElementKind.Crypt)
      {
         if (!Parent.IsContext())
         {
            throw new Exception("This object is not linked to an indirect object!");
         }

         var objectNumber = (uint)(((ObjectReference)Parent).GetObjectNumber() >> 32);
         uint  generation = (uint)((ObjectReference)Parent).GetObjectNumber();
         data = securityHandler.EncryptBlock(data, objectNumber, generation);
      }

      SetEncodedData(data);

      // validate length
      if (data.Length > int.MaxValue)
      {
         throw new Exception("Stream is too long!");
      }

      // Keeps the Length entry equal to the new encoded size.
      GetStreamDictionary().SetChild(CacheKey.Length, new PdfInteger((int)data.Length));
      isEncoded = true;
   }

   private static ChunkedByteArray Decode(ChunkedByteArray bytes, DeclarationNode filter)
   {
      IStreamCodec codec = CodecFactory.CreateCodec(filter);
      try
      {
         return codec.Decode(bytes, 0, bytes.Length);
      }
      finally
      {
         codec?.Dispose();
      }
   }

   private static ChunkedByteArray Encode(ChunkedByteArray bytes, DeclarationNode filter)
   {
      IStreamCodec codec = CodecFactory.CreateCodec(filter);
      
         try
         {
            return codec.Encode(bytes, 0, bytes.Length);
         }
         finally
         {
            codec?.Dispose();
         }
   }

   /// <summary>
   /// Gets array of used filters
   /// </summary>
   [System.Runtime.CompilerServices.SpecialName]
   public DeclarationNode[] GetFilters()
   {
      var filter = GetStreamDictionary().GetChild(CacheKey.Filter);
      if (filter == null)
      {
         // no filters
         return null;
      }

      // A single name uses its parameter dictionary directly, read from DecodeParms or else its
      // alias.
      if (filter.IsIndexed())
      {
         // single filter
         var parameters = GetStreamDictionary().GetNode(CacheKey.DecodeParms) ?? GetStreamDictionary().GetNode(CacheKey.DP);
         return [new DeclarationNode(new ElementKind(filter.AsIndexed().Symbol), parameters, securityHandler)];
      }

      if (filter is SequenceNode)
      {
         // more filters
         var names = filter.AsList();
         var parametersArray = GetStreamDictionary().GetArray(CacheKey.DecodeParms) ?? GetStreamDictionary().GetArray(CacheKey.DP);
         var result = new DeclarationNode[names.Count];
         // Each filter takes the parameter entry at the same index; a missing array or a leaf
         // element gives empty parameters.
         for (int i = 0; i < names.Count; ++i)
         {
            var parameters = new ObjectTree.TreeNode();
            if (parametersArray == null)
            {
               parameters = new ObjectTree.TreeNode();
            }
            else if (parametersArray.GetChild(i).IsGroup())
            {
               parameters = parametersArray.GetDictionaryChild(i);
            }
            else if (parametersArray.GetChild(i).IsLeafNode())
            {
               parameters = new ObjectTree.TreeNode();
            }
            else
            {
               throw new Exception("Unexpected params array element!");
            }
           
            result[i] = new DeclarationNode(new ElementKind(names.GetNameChild(i).Symbol), parameters, securityHandler);
         }

         return result;
      }

      throw new Exception("Unexpected object type " + CacheKey.Filter.Name + " in the stream dictionary!");
   }

   /// <summary>
   /// Sets filters for this stream (only filters are set, decoded data is kept)
   /// </summary>
   [System.Runtime.CompilerServices.SpecialName]
   public void SetFilters(DeclarationNode[] filters)
   {
      // Read before the dictionary changes, since decoding depends on the current filter entries.
      var decoded = GetDecodedData();

      if (filters == null || filters.Length == 0)
      {
         GetStreamDictionary().SetChild(CacheKey.Filter, null);
         GetStreamDictionary().SetChild(CacheKey.DecodeParms, null);
         GetStreamDictionary().SetChild(CacheKey.DP, null);
      }
      else if (filters.Length == 1)
      {
         GetStreamDictionary().SetChild(CacheKey.Filter, new PdfName(filters[0].Name.Symbol));
         GetStreamDictionary().SetChild(CacheKey.DecodeParms, filters[0].GetValue());
         GetStreamDictionary().SetChild(CacheKey.DP, null);
      }
      else
      {
         // The alias is cleared so only one parameter entry describes the filters.
         GetStreamDictionary().SetChild(CacheKey.DP, null);

         var names = new SequenceNode();
         var parameters = new SequenceNode();

         foreach (var b in filters)
         {
            names.Add(new PdfName(b.Name.Symbol));
            parameters.Add(b.GetValue());
         }

         GetStreamDictionary().SetChild(CacheKey.Filter, names);
         GetStreamDictionary().SetChild(CacheKey.DecodeParms, parameters);
      }

      // keep unfiltered data (set filters don't encode raw data actually)
      decodedData = decoded;

      // data is not encoded
      isEncoded = false;

      if (GetEncodeImmediately())
      {
         // encode raw data immediately
         Encode();
      }
   }

   public Stream OpenDecodedStream()
   {
      return new ByteBuffer(GetDecodedData());
   }

   public override void Accept(IPdfVisitor a)
   {
      a.Visit(this);
   }
}
