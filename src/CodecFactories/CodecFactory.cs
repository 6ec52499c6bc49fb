/*
 * Maps a filter declaration to the codec that handles it by comparing the symbol of the
 * declaration's name with five known filter kinds and returning a new codec. The flate, LZW and
 * crypt codecs also receive the declaration's value as their parameters.
 */
using System;
using Ascii85Codec;
using AsciiHexCodec;
using Bindings;
using DeflateCodecs;
using RawCodecs;
using StreamFilters;
using Symbols;
using TransformCodecs;

namespace CodecFactories
{
    internal class CodecFactory
    {
        public static IStreamCodec CreateCodec(DeclarationNode declaration)
        {
            if (declaration.Name.Symbol == ElementKind.FlateDecode.Symbol)
            {
                return new DeflateCodec(declaration.GetValue());
            }
            if (declaration.Name.Symbol == ElementKind.ASCII85Decode.Symbol)
            {
                return new Ascii85Filter();
            }
            if (declaration.Name.Symbol == ElementKind.ASCIIHexDecode.Symbol)
            {
                return new AsciiHexFilter();
            }
            if (declaration.Name.Symbol == ElementKind.LZWDecode.Symbol)
            {
                return new TransformCodec(declaration.GetValue());
            }
            if (declaration.Name.Symbol == ElementKind.Crypt.Symbol)
            {
                return new RawCodec(declaration.GetValue());
            }
            // Any name that matches none of the kinds ends here, and the unrecognised symbol's
            // name goes into the exception message.
            throw new Exception(SingletonHolder126.IqHOmc6U8O5(ResourceKeyProvider.StringLookup.GetMessage(78412), declaration.Name.Symbol.Name, ResourceKeyProvider.StringLookup.GetMessage(43468), SingletonHolder126.Instance2));
        }
    }
}
