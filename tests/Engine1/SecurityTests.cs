using System;
using System.IO;
using System.Linq;
using System.Text;
using App.Caching2;
using Crypto.Cipher;
using Crypto.Keys;
using HexData;
using PdfIntegers;
using PdfNames;
using PdfStrings;
using Serialization.Decoding;
using Xunit;

namespace Tests.Engine1;

public class SecurityTests
{
    private static byte[] Hex(string hex) =>
        Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();

    // The crypt filter StdCF of the given method and key length, used for streams and strings.
    static void AddStdCF(ObjectTree.TreeNode dictionary, string method, int length)
    {
        var standard = new ObjectTree.TreeNode();
        standard.SetChild(CacheKey.FromName("CFM"), new PdfName(CacheKey.FromName(method)));
        standard.SetChild(CacheKey.FromName("Length"), new PdfInteger(length));
        var filters = new ObjectTree.TreeNode();
        filters.SetChild(CacheKey.FromName("StdCF"), standard);
        dictionary.SetChild(CacheKey.FromName("CF"), filters);
        dictionary.SetChild(CacheKey.FromName("StmF"), new PdfName(CacheKey.FromName("StdCF")));
        dictionary.SetChild(CacheKey.FromName("StrF"), new PdfName(CacheKey.FromName("StdCF")));
    }

    // An RC4 128-bit (V 2, R 3) encryption dictionary written with the PDF key names, as the
    // reader finds it in a file: the security handler checks the empty user password against U.
    // The values were computed with the standard security handler's algorithms (owner password
    // "owner"). With V 4 and R 4 the same RC4 cipher is named by the crypt filter (CF) that StmF
    // and StrF choose, and the keys are the same; Length, which V 4 leaves out, is 128 then.
    static CipherTransform Rc4(bool cryptFilter)
    {
        var dictionary = new ObjectTree.TreeNode();
        dictionary.SetChild(CacheKey.FromName("Filter"), new PdfName(CacheKey.FromName("Standard")));
        dictionary.SetChild(CacheKey.FromName("V"), new PdfInteger(cryptFilter ? 4 : 2));
        dictionary.SetChild(CacheKey.FromName("R"), new PdfInteger(cryptFilter ? 4 : 3));
        if (cryptFilter)
            AddStdCF(dictionary, "V2", 16);
        else
            dictionary.SetChild(CacheKey.FromName("Length"), new PdfInteger(128));
        dictionary.SetChild(CacheKey.FromName("P"), new PdfInteger(-1028));
        dictionary.SetChild(CacheKey.FromName("O"), new PdfString(Hex("566fa873ee33c797cd3b904fdadf814afa34df9a38f6ed41b984e2c6da2aa6f5")));
        dictionary.SetChild(CacheKey.FromName("U"), new PdfString(Hex("eb6fe224acaea28cc9798e599041d89400000000000000000000000000000000")));
        return CipherTransform.Create(StreamDictionary.CreateFromPOS(dictionary), Hex("101112131415161718191a1b1c1d1e1f"));
    }

    // A string of object 7 decrypts with that object's key.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Rc4EncryptedStringOfAnObjectDecryptsWithTheEmptyUserPassword(bool cryptFilter)
    {
        using CipherTransform cipher = Rc4(cryptFilter);

        var plain = cipher.DecryptBytes(Hex("430175c666b298d23093"), 7, 0);
        Assert.Equal("Hello, PDF", Encoding.ASCII.GetString(plain));
    }

    // In the signature dictionary that Perms/DocMDP names (object 7, generation 0, here) the key
    // the reader looks up (a signature's Contents) keeps its hex string as written, while the
    // other hex strings are decrypted.
    [Fact]
    public void SignatureContentsIsReadAsWrittenAndItsOtherStringsDecrypted()
    {
        using CipherTransform cipher = Rc4(false);
        cipher.PrimaryIndex = 7;
        cipher.SecondaryIndex = 0;
        var contents = ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294647909);
        var text = "<< /" + contents + " <0102> /Reason <430175c666b298d23093> >>";
        var decoder = new StreamDecoder(new MemoryStream(Encoding.ASCII.GetBytes(text))) { CryptoContext = cipher };

        var map = decoder.ReadMap(true, 7, 0);
        Assert.Equal(new byte[] { 1, 2 }, ((HexString)map.GetChild(CacheKey.FromName(contents))).GetData());
        Assert.Equal("Hello, PDF", ((HexString)map.GetChild(CacheKey.FromName("Reason"))).ASCIIString());
    }

    // AES-256 (V 5) encryption dictionaries as qpdf wrote them, R 6 for user password "user" and
    // owner password "owner", R 6 and R 5 (whose hash is a single SHA-256) for an empty user
    // password, with the Info title "Hello, PDF" of object 2 encrypted under the file key. The
    // typed password, or none, opens the file and decrypts the title.
    [Theory]
    [InlineData(6, "user", "06b46f41a208e82669e5c44d41ce307be6af422f5a1515282e23f9b1c6b9b0c1d080825fa244cc5066dc89462c7952bd", "366a960ab8ab2bd93c7810397616f5d547cef7a4c9eef58c7a40cff26331e06a",
        "0171e6a4367cf42c8e933ff403a50c14e63355e6899312694950c29cd1820588cb2aa2adc25d299907d057da4fe6129e", "b994983da661d9d00ff9c8092bded1931023d5b3abffb610eb4c55af118f0964", "44938c67634e318736048463c27f500c")]
    [InlineData(6, "owner", "06b46f41a208e82669e5c44d41ce307be6af422f5a1515282e23f9b1c6b9b0c1d080825fa244cc5066dc89462c7952bd", "366a960ab8ab2bd93c7810397616f5d547cef7a4c9eef58c7a40cff26331e06a",
        "0171e6a4367cf42c8e933ff403a50c14e63355e6899312694950c29cd1820588cb2aa2adc25d299907d057da4fe6129e", "b994983da661d9d00ff9c8092bded1931023d5b3abffb610eb4c55af118f0964", "44938c67634e318736048463c27f500c")]
    [InlineData(6, null, "4873fd64a147e6139a9f1827c55ed607064e04b92f7bbb107b486d138b86546424ed0b192b9c07930c41647592f2ea81", "02965d4d8716e006c7bd9ee0265c6c37b03285929abf0ec8abe66e776aeeb04d",
        "dac4a65115450c359261d2b72e0f5b0ff37f9abe4e19dacda9727109be8567ce94d6a7bcea012c81ae1c8aa44a796bd9", "f61d0682c6100131e2413e58049558680154507b3c11201a1b79f38e31ccde1a", "9215f0e1feeaf540d5fc874f42fe83d6")]
    [InlineData(5, null, "beab94a46c6df496610444b0866ca384c5562abce2011cb236df97083d538fafe6945ca014c056aeff9e65b81740227e", "8871140554330d950dd40223d5664f3e774256cb94abdff3a7f5560df324ffd2",
        "7a9e0419b2e36284f36b70d9f5f0fafcc6088bb8fa9758f1449c39805988a018bd5440483be14387d067c45ada7d1a8b", "236931139d31bc6b57eb8e58ff6efc6033d2a97e3e865f0d0f2c1890f8479b3c", "df2d1298a76468d7a7394812b5583db8")]
    public void Aes256EncryptedStringDecryptsWithTheTypedPassword(int revision, string password, string o, string oe, string u, string ue, string title)
    {
        var dictionary = new ObjectTree.TreeNode();
        dictionary.SetChild(CacheKey.FromName("Filter"), new PdfName(CacheKey.FromName("Standard")));
        dictionary.SetChild(CacheKey.FromName("V"), new PdfInteger(5));
        dictionary.SetChild(CacheKey.FromName("R"), new PdfInteger(revision));
        AddStdCF(dictionary, "AESV3", 32);
        dictionary.SetChild(CacheKey.FromName("Length"), new PdfInteger(256));
        dictionary.SetChild(CacheKey.FromName("P"), new PdfInteger(-4));
        dictionary.SetChild(CacheKey.FromName("O"), new PdfString(Hex(o)));
        dictionary.SetChild(CacheKey.FromName("OE"), new PdfString(Hex(oe)));
        dictionary.SetChild(CacheKey.FromName("U"), new PdfString(Hex(u)));
        dictionary.SetChild(CacheKey.FromName("UE"), new PdfString(Hex(ue)));
        var fileId = Hex("7c5c16912fd791d1eba847cf232d90af");

        using CipherTransform cipher = CipherTransform.CreateWithBuffers(StreamDictionary.CreateFromPOS(dictionary),
            password == null ? null : Encoding.UTF8.GetBytes(password), null, fileId);

        // The first 16 bytes are the AES IV, the same in each file.
        var plain = cipher.DecryptBytes(Hex("0e1c2a38465462707e8c9aa8b6c4d2e0" + title), 2, 0);
        Assert.Equal("Hello, PDF", Encoding.ASCII.GetString(plain));
    }
}
