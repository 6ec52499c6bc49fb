using System;
using System.Linq;
using System.Text;
using App.Caching2;
using Crypto.Cipher;
using Crypto.Keys;
using PdfIntegers;
using PdfNames;
using PdfStrings;
using Xunit;

namespace Tests.Engine1;

public class SecurityTests
{
    private static byte[] Hex(string hex) =>
        Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();

    // An RC4 128-bit (V 2, R 3) encryption dictionary written with the PDF key names, as the
    // reader finds it in a file: the security handler checks the empty user password against U
    // and decrypts a string of object 7 with that object's key. The values were computed with
    // the standard security handler's algorithms (owner password "owner"). With V 4 and R 4 the
    // same RC4 cipher is named by the crypt filter (CF) that StmF and StrF choose, and the keys
    // are the same.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Rc4EncryptedStringOfAnObjectDecryptsWithTheEmptyUserPassword(bool cryptFilter)
    {
        var dictionary = new ObjectTree.TreeNode();
        dictionary.SetChild(CacheKey.FromName("Filter"), new PdfName(CacheKey.FromName("Standard")));
        dictionary.SetChild(CacheKey.FromName("V"), new PdfInteger(cryptFilter ? 4 : 2));
        dictionary.SetChild(CacheKey.FromName("R"), new PdfInteger(cryptFilter ? 4 : 3));
        if (cryptFilter)
        {
            var standard = new ObjectTree.TreeNode();
            standard.SetChild(CacheKey.FromName("CFM"), new PdfName(CacheKey.FromName("V2")));
            standard.SetChild(CacheKey.FromName("Length"), new PdfInteger(16));
            var filters = new ObjectTree.TreeNode();
            filters.SetChild(CacheKey.FromName("StdCF"), standard);
            dictionary.SetChild(CacheKey.FromName("CF"), filters);
            dictionary.SetChild(CacheKey.FromName("StmF"), new PdfName(CacheKey.FromName("StdCF")));
            dictionary.SetChild(CacheKey.FromName("StrF"), new PdfName(CacheKey.FromName("StdCF")));
        }
        dictionary.SetChild(CacheKey.FromName("Length"), new PdfInteger(128));
        dictionary.SetChild(CacheKey.FromName("P"), new PdfInteger(-1028));
        dictionary.SetChild(CacheKey.FromName("O"), new PdfString(Hex("566fa873ee33c797cd3b904fdadf814afa34df9a38f6ed41b984e2c6da2aa6f5")));
        dictionary.SetChild(CacheKey.FromName("U"), new PdfString(Hex("eb6fe224acaea28cc9798e599041d89400000000000000000000000000000000")));
        var fileId = Hex("101112131415161718191a1b1c1d1e1f");

        using CipherTransform cipher = CipherTransform.Create(StreamDictionary.CreateFromPOS(dictionary), fileId);

        var plain = cipher.DecryptBytes(Hex("430175c666b298d23093"), 7, 0);
        Assert.Equal("Hello, PDF", Encoding.ASCII.GetString(plain));
    }

    // An AES-256 (V 5, R 6) encryption dictionary as qpdf wrote it for user password "user" and
    // owner password "owner", with the Info title "Hello, PDF" of object 2 encrypted under the
    // file key. Either password typed by the user opens the file and decrypts the title.
    [Theory]
    [InlineData("user")]
    [InlineData("owner")]
    public void Aes256EncryptedStringDecryptsWithTheTypedPassword(string password)
    {
        var dictionary = new ObjectTree.TreeNode();
        dictionary.SetChild(CacheKey.FromName("Filter"), new PdfName(CacheKey.FromName("Standard")));
        dictionary.SetChild(CacheKey.FromName("V"), new PdfInteger(5));
        dictionary.SetChild(CacheKey.FromName("R"), new PdfInteger(6));
        var standard = new ObjectTree.TreeNode();
        standard.SetChild(CacheKey.FromName("CFM"), new PdfName(CacheKey.FromName("AESV3")));
        standard.SetChild(CacheKey.FromName("Length"), new PdfInteger(32));
        var filters = new ObjectTree.TreeNode();
        filters.SetChild(CacheKey.FromName("StdCF"), standard);
        dictionary.SetChild(CacheKey.FromName("CF"), filters);
        dictionary.SetChild(CacheKey.FromName("StmF"), new PdfName(CacheKey.FromName("StdCF")));
        dictionary.SetChild(CacheKey.FromName("StrF"), new PdfName(CacheKey.FromName("StdCF")));
        dictionary.SetChild(CacheKey.FromName("Length"), new PdfInteger(256));
        dictionary.SetChild(CacheKey.FromName("P"), new PdfInteger(-4));
        dictionary.SetChild(CacheKey.FromName("O"), new PdfString(Hex("06b46f41a208e82669e5c44d41ce307be6af422f5a1515282e23f9b1c6b9b0c1d080825fa244cc5066dc89462c7952bd")));
        dictionary.SetChild(CacheKey.FromName("OE"), new PdfString(Hex("366a960ab8ab2bd93c7810397616f5d547cef7a4c9eef58c7a40cff26331e06a")));
        dictionary.SetChild(CacheKey.FromName("U"), new PdfString(Hex("0171e6a4367cf42c8e933ff403a50c14e63355e6899312694950c29cd1820588cb2aa2adc25d299907d057da4fe6129e")));
        dictionary.SetChild(CacheKey.FromName("UE"), new PdfString(Hex("b994983da661d9d00ff9c8092bded1931023d5b3abffb610eb4c55af118f0964")));
        dictionary.SetChild(CacheKey.FromName("Perms"), new PdfString(Hex("aa88dce1ba4572ac876847336177d167")));
        var fileId = Hex("7c5c16912fd791d1eba847cf232d90af");

        using CipherTransform cipher = CipherTransform.CreateWithBuffers(StreamDictionary.CreateFromPOS(dictionary),
            Encoding.UTF8.GetBytes(password), null, fileId);

        var plain = cipher.DecryptBytes(Hex("0e1c2a38465462707e8c9aa8b6c4d2e044938c67634e318736048463c27f500c"), 2, 0);
        Assert.Equal("Hello, PDF", Encoding.ASCII.GetString(plain));
    }
}
