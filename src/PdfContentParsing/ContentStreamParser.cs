/*
 * Turns a PDF content stream into a flat ItemList of ContentOperation objects. ReadOperations
 * pulls one operation at a time from a StreamDecoder via ReadOperation, which gathers operands
 * until a recognised operator keyword ends them. After a "BI" operation, ReadInlineImage reads raw
 * bytes straight from the decoder's base stream up to an end marker. It appends those bytes as a
 * synthetic "INLINEIMAGE" operation followed by the next parsed operation, and recurses when that
 * operation is again "BI".
 */
using System;
using System.IO;
using App.Items;
using HexData;
using LexicalParsing;
using Pdf.Utilities;
using PdfContentOperations;
using Serialization.Decoding;
using Tree.Core;
using ContentInterpretation;

namespace PdfContentParsing
{
    /// <summary>
    /// Reads the operations of a PDF content stream.
    /// </summary>
    internal class ContentStreamParser
    {
        /// <summary>
        /// The loop ends when ReadOperation returns null at end of stream; an exception from a
        /// malformed operation propagates to the caller, and no partial list is returned.
        /// </summary>
        public static ItemList ReadOperations(Stream stream)
        {
            ItemList operations = new ItemList();

            StreamDecoder decoder = new StreamDecoder(stream);

            ContentOperation operation = ReadOperation(decoder);
            while (operation != null)
            {
                operations.Add(operation);

                if (operation.GetOperator() == "BI")
                    ReadInlineImage(decoder, operations);

                operation = ReadOperation(decoder);
            }

            return operations;
        }

        /// <summary>
        /// Read an inline image.
        /// </summary>
        static void ReadInlineImage(StreamDecoder decoder, ItemList operations)
        {
            MemoryStream buffer = new MemoryStream();
            try
            {
                int current = decoder.GetBaseStream().ReadByte();
                // At most one whitespace byte is skipped before bytes start being collected.
                if (ObjectLexer.Whitespace[current])
                    current = decoder.GetBaseStream().ReadByte();


                bool followedByImage = false;
                // If the stream ends before an end marker is accepted, the loop exits and nothing
                // is added for the image.
                while (current != -1)
                {
                    // A byte of 69 followed by 73 is only a candidate end marker; position records
                    // where to resume if it proves to be image data.
                    if (current == 69)
                    {
                        long position = decoder.GetBaseStream().Position;

                        int next = decoder.GetBaseStream().ReadByte();
                        if (next == 73)
                        {
                            try
                            {
                                // The candidate is accepted when the next operation parses, or
                                // when the stream ends so this returns null; an exception means
                                // the bytes were image data.
                                ContentOperation following = ReadOperation(decoder);

                                buffer.Flush();

                                byte[] data = buffer.ToArray();
                                // Remove the EOL markers from the end.
                                int length = data.Length;
                                // Trims one trailing EOL: data ending in 13 loses one byte, data
                                // ending in 13 10 loses two, and data ending in a lone 10 loses
                                // one.
                                if (data[data.Length - 1] == 13)
                                    length--;
                                else if (data[data.Length - 1] == 10)
                                {
                                    if (data[data.Length - 2] == 13)
                                        length -= 2;
                                    else
                                        length--;
                                }
                                if (length != data.Length)
                                    Array.Resize(ref data, length);

                                ContentOperation image = new ContentOperation("INLINEIMAGE");
                                image.GetOperands().Add(new HexString(data));

                                operations.Add(image);
                                // The following operation is added here because the caller's loop
                                // resumes after it; when it is again "BI", followedByImage
                                // triggers the recursive read below.
                                if (following != null)
                                {
                                    operations.Add(following);
                                    followedByImage = following.GetOperator() == "BI";
                                }
                                break;
                            }
                            catch (Exception)
                            {
                                // Rewinds to just after the 69, so the 73 is read again and
                                // treated as ordinary data in the next pass.
                                buffer.WriteByte((byte)current);
                                decoder.GetBaseStream().Seek(position, SeekOrigin.Begin);
                                current = decoder.GetBaseStream().ReadByte();
                            }
                        }
                        else
                        {
                            buffer.WriteByte((byte)current);
                            // The byte after a 69 is re-examined rather than written, so a run
                            // such as 69 69 73 still finds the marker.
                            current = next;
                        }
                    }
                    else
                    {
                        buffer.WriteByte((byte)current);
                        current = decoder.GetBaseStream().ReadByte();
                    }
                }
                if (followedByImage)
                    ReadInlineImage(decoder, operations);
            }
            finally
            {
                if (buffer != null)
                    buffer.Close();
            }
        }

        /// <summary>
        /// Returns null only when the stream ends before any operand was collected. Ending after
        /// operands, an unrecognised operator keyword, or a stray closing array or dictionary token
        /// throws.
        /// </summary>
        static ContentOperation ReadOperation(StreamDecoder decoder)
        {
            ContentOperation operation = new ContentOperation();
            TypeValuePair token = decoder.NextToken();
            if (token is null)
                return null;

            string operatorName;
            while (true)
            {
                if (token is null)
                    throw new Exception("missing operator or operand");

                switch (token.Type)
                {
                    case TypeValuePair.PairKind.KeywordOperator:
                        operatorName = (string)token.GetValue();

                        if (!OperatorInterpreter.HasOperator(operatorName))
                            throw new Exception("unrecognized instruction");

                        operation.SetOperator(operatorName);
                        return operation;

                    case TypeValuePair.PairKind.CloseDictionary:
                    case TypeValuePair.PairKind.CloseArray:
                        throw new Exception("unexpected token");

                    default:
                        TreeNode element = decoder.ReadElement(token, 0u, 0u, true);

                        // Marked elements are skipped rather than added as operands; at end of
                        // stream with operands already collected, control falls through to the
                        // throw at the top of the loop.
                        if (element.IsMarked())
                        {
                            token = decoder.NextToken();
                            if (token != null)
                                continue;
                            else if (operation.GetOperands().Count == 0)
                                return null;  // end of stream
                        }
                        else
                        {
                            operation.AddOperand(element);
                            token = decoder.NextToken();
                        }
                        break;
                }
            }
        }
    }
}
