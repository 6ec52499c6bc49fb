/*
 * Checks the object lexer by collecting each significant token of an ASCII text until
 * NextSignificantToken returns null, then comparing the token kinds in order and the decoded
 * values at their positions.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using LexicalParsing;
using Pdf.Utilities;
using Xunit;

namespace Tests.Engine1;

public class LexerTests
{
    private static List<TypeValuePair> Tokens(string text)
    {
        var lexer = new ObjectLexer(new MemoryStream(Encoding.ASCII.GetBytes(text)));
        var tokens = new List<TypeValuePair>();
        // A null token ends the input; the comment yields no token, so the expected kind list has
        // none.
        for (var token = lexer.NextSignificantToken(); token != null; token = lexer.NextSignificantToken())
        {
            tokens.Add(token);
        }
        return tokens;
    }

    // One dictionary with the token kinds of the object syntax: escaped names, nested and escaped
    // literal strings, hex strings with spaces and an odd digit, signed integers and reals,
    // arrays, and a comment that is skipped.
    [Fact]
    public void ObjectSyntaxIsSplitIntoTokensWithDecodedValues()
    {
        // In the literal string, balanced parentheses stay, \) gives ), \101 octal gives A, CR LF
        // becomes one \n and backslash-newline is dropped; #20 in the name decodes to a space.
        var tokens = Tokens("<</Type/Na#20me % a comment\n/S (a(b)\\)c\\101\r\nd\\\ne) /H <4a4B 5>/N[-3.25 17 +.5 -0]>>");
        var kinds = new List<TypeValuePair.PairKind>();
        tokens.ForEach(t => kinds.Add(t.Type));
        Assert.Equal(new List<TypeValuePair.PairKind>
        {
            TypeValuePair.PairKind.DictionaryStart, TypeValuePair.PairKind.Name, TypeValuePair.PairKind.Name,
            TypeValuePair.PairKind.Name, TypeValuePair.PairKind.String, TypeValuePair.PairKind.Name,
            TypeValuePair.PairKind.HexString, TypeValuePair.PairKind.Name, TypeValuePair.PairKind.ArrayStart,
            TypeValuePair.PairKind.Real, TypeValuePair.PairKind.Integer, TypeValuePair.PairKind.Real,
            TypeValuePair.PairKind.Integer, TypeValuePair.PairKind.ArrayEnd, TypeValuePair.PairKind.DictionaryEnd
        }, kinds);
        Assert.Equal("Type", Encoding.ASCII.GetString((byte[])tokens[1].GetValue()));
        Assert.Equal("Na me", Encoding.ASCII.GetString((byte[])tokens[2].GetValue()));
        Assert.Equal("a(b))cA\nde", Encoding.ASCII.GetString((byte[])tokens[4].GetValue()));
        // The odd final hex digit 5 is padded to the byte 0x50.
        Assert.Equal(new byte[] { 0x4A, 0x4B, 0x50 }, (byte[])tokens[6].GetValue());
        // Reals come back as double and integers as int; +.5 lexes as the real 0.5, while -0 lexes
        // as the integer zero.
        Assert.Equal(-3.25, (double)tokens[9].GetValue(), 10);
        Assert.Equal(17, (int)tokens[10].GetValue());
        Assert.Equal(0.5, (double)tokens[11].GetValue(), 10);
        Assert.Equal(0, (int)tokens[12].GetValue());
    }
}
