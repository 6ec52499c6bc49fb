/*
 * Turns a zero-based integer into a label string, using ranges whose start values are the keys of
 * a sorted integer tree. GetInstance stores one formatter on each PageTreeRoot's tag and reuses it
 * on later calls. Format picks the range whose key is the largest one not above the number and
 * reads that range's prefix, start value and style from its node. It then renders the offset as
 * decimal, as DecimalToRoman output or its lower case, or as ToLetters output or its lower case,
 * and appends that to the prefix. When no usable range node is found, it falls back to a one-based
 * decimal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Numerals
{
    internal class RomanFormatter : SortedIntTrees.SortedIntNode
    {
        /// <summary>
        /// ToLetters reads this array at indexes 0 to 25, so the array must hold at least 26
        /// entries.
        /// </summary>
        private static readonly char[] letters;

        /// <summary>
        /// On the first call for a root, a formatter is created and stored on the root's tag. Every
        /// later call for that root returns the stored one.
        /// </summary>
        internal static RomanFormatter GetInstance(PageTreeRoots.PageTreeRoot root)
        {
            if (root.GetTag() == null)
            {
                root.SetTag(new RomanFormatter(root));
            }
            return (RomanFormatter)root.GetTag();
        }

        private RomanFormatter(PageTreeRoots.PageTreeRoot root) : base(root)
        {
        }

        /// <summary>
        /// Worked case: with keys 0 and 10 and number 12, the range at 10 is chosen and the offset
        /// is 2. A start value of 5 turns it into 7; with no start value it becomes 3.
        /// </summary>
        public string Format(int number)
        {
            System.Collections.Generic.List<int> ulist = Keys;
            int num = 0;
            // The keys are walked in order and the loop stops at the first key above number, so
            // num ends as the largest key not above it. If every key is above number, num stays 0.
            foreach (int num0 in ulist)
            {
                if (num0 > number)
                {
                    break;
                }
                num = num0;
            }

            Tree.Core.TreeNode list = Lookup(num);

            // Only a group node carries the prefix, start and style. Any other result, including a
            // missing node, falls through to the plain one-based number.
            if (list != null && list.IsGroup() == true)
            {
                string romeNumString = "";

                // This is the distance from the start of the chosen range, before the start value
                // is added.
                int num4 = number - num;

                ObjectTree.TreeNode obj = list as ObjectTree.TreeNode;

                // When the P child is a slot, it is read as text and used as the prefix of every
                // result from this range.
                Tree.Core.TreeNode romeUnitString = obj.GetChild(App.Caching2.CacheKey.P);

                if (romeUnitString != null && romeUnitString.IsSlot())
                {
                    App.Text.TextBinding hd = App.Text.TextBinding.CreateFromPOS(romeUnitString.AsSlot());
                    PdfTextValues.PdfTextString pr = PdfTextValues.PdfTextString.Wrap(hd);
                    romeNumString = pr.GetText();
                }
                // The St child gives the value of the range's first label, so the offset counts up
                // from it.
                Tree.Core.TreeNode num3 = obj.GetChild(App.Caching2.CacheKey.St);
                if (num3 != null && num3.IsInteger())
                {
                    num4 += num3.AsInteger().GetIntValue();
                }
                else
                {
                    num4++; //不存在系数，直接加 1
                }
                Tree.Core.TreeNode type = obj.GetChild(App.Caching2.CacheKey.S);
                // The S child's name selects the style. If the child is missing or its name
                // matches no style, only the prefix is returned.
                if (type != null && type.IsIndexed())
                {
                    PdfNames.PdfName typeElement = type.AsIndexed();
                    string Name = typeElement.Name;
                    if (Name.Equals(ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863502289)))
                    {
                        return romeNumString + num4.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (Name.Equals(ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424706944)))
                    {
                        return romeNumString + DecimalToRoman(num4);

                    }
                    else if (Name.Equals(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907428419)))
                    {
                        return string.Format("{0}{1}", romeNumString, DecimalToRoman(num4).ToLower());
                    }
                    else if (Name.Equals(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701530262)))
                    {
                        // Values below 1 cannot be handled by ToLetters, since they produce a
                        // negative array index.
                        return romeNumString + ToLetters(num4);
                    }
                    else if (Name.Equals(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975910922)))
                    {
                        return romeNumString + ToLetters(num4).ToLower();
                    }
                    else
                    {
                        return romeNumString;
                    }

                }
                else
                {
                    return romeNumString;

                }

            }
            else
            {
                // Without a range, the number is shown one-based, so 0 becomes "1".
                return (number + 1).ToString(CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// 将阿拉伯数字转换为罗马数字。
        /// </summary>
        /// <param name="a">要转换的数字。</param>
        /// <returns>转换得到的罗马数字。</returns>
        private static string DecimalToRoman(int a)
        {
            // Negative input throws. Zero skips the loop and returns an empty string.
            if (a < 0)
            {
                throw new System.ArgumentOutOfRangeException(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063848917));
            }

            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            int i = a;
            // Greedy subtraction: each pass takes the largest step among 1000, 900, 500, 400, 100,
            // 90, 50, 40, 10, 9, 5, 4 and 1 that still fits, and appends that step's string. For
            // 1994, the steps taken are 1000, 900, 90 and 4.
            while (i > 0)
            {
                if (i >= 1000)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529351235));
                    i -= 1000;
                }
                else if (i >= 900)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136192130));
                    i -= 900;
                }
                else if (i >= 500)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374778408));
                    i -= 500;
                }
                else if (i >= 400)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907428391));
                    i -= 400;
                }
                else if (i >= 100)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660645708));
                    i -= 100;
                }
                else if (i >= 90)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413918214));
                    i -= 90;
                }
                else if (i >= 50)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197846672));
                    i -= 50;
                }
                else if (i >= 40)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68323143));
                    i -= 40;
                }
                else if (i >= 10)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294600391));
                    i -= 10;
                }
                else if (i >= 9)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495463276));
                    i -= 9;
                }
                else if (i >= 5)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408300457));
                    i -= 5;
                }
                else if (i >= 4)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2049894217 - 1188222874) ^ 861722935));
                    i -= 4;
                }
                else if (i >= 1)
                {
                    stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851060471));
                    i--;
                }
                else
                {
                    throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413918426));
                }

            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Repeated-letter style. The index picks one of 26 letters and the count grows by one for
        /// every further 26. So 1 gives one copy of the first letter, and 28 gives two copies of
        /// the second.
        /// </summary>
        private static string ToLetters(int num)
        {
            // A num below 1 gives a negative index here, and indexing the array then throws.
            int index = (num - 1) % 26;//从0-25
            // The copy count goes up by one for each full 26. For 53, the index is 52 % 26 = 0 and
            // the count is 52 / 26 + 1 = 3.
            int num2 = (num - 1) / 26 + 1;
            return new string(letters[index], num2);
        }
    }
}
