/*
 * Builds a read-only, two-column tree of the attributes on a tagged element's owner inside the
 * form's detail tree. One call appends a top-level attributes node, then adds a child group for
 * each of layout, list, print field and table that the owner has. Each group gets a row for every
 * property that is set, holding a caption and a value. Most values are enum members turned into
 * display text, wrapped between prefix and suffix strings that GetMessage looks up by integer key.
 * Each group is expanded after its rows are added, and the root is expanded last.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Text;

namespace App.DocumentStructure
{
    using static ResourceKeyProvider.StringLookup;

    partial class StructuralViewForm : XtraForm
    {
        /// <summary>
        /// Appends a new root node on every call and never clears detailTree, so the caller must
        /// clear it to avoid stacking old entries. A null element throws on the first Owner access,
        /// and a null Owner adds nothing. An enum value outside the handled cases throws
        /// ArgumentOutOfRangeException partway through, so nodes added before that point stay in
        /// the tree.
        /// </summary>
        private void AddElementNodes(global::Tagging.TaggedElement element)
        {
            if (element.Owner != null)
            {
                // The array holds one row in column order: caption first, then value. The empty
                // second entry leaves the value cell blank for group headings, and the same
                // variable is reassigned for every later row.
                var values = new object[]{PAC.Properties.Resources.StructuralView_AddAttributes_Attributes, ""};
                // A parent id of -1 makes this a top-level node, so each call starts its own
                // attributes subtree rather than nesting under an existing node.
                TreeListNode root = detailTree.AppendNode(values, -1);
                if (element.Owner.Layout != null)
                {
                    // The layout heading has an empty value cell and only collects child rows. It
                    // is added whenever Layout exists, even if none of the layout properties below
                    // is set.
                    TreeListNode layoutNode = root.Nodes.Add(new object[]{GetMessage(1390010318 - 1612481493 ^ -222476395), ""});

                    // Each layout property is optional, and a null value means no row is added for
                    // it, not an empty row.
                    var placement = element.Owner.Layout.Placement;
                    if (placement != null)
                    {
                        string str;
                        // Maps the placement enum to display text. The six listed members are the
                        // only accepted ones, and any other value aborts the whole method through
                        // the default branch.
                        switch (placement)
                        {
                            case PlacementTypes.PlacementKind.row:
                                str = GetMessage(-1299182049 ^ -1299180957);
                                break;
                            case PlacementTypes.PlacementKind.column:
                                str = GetMessage(-7660030 >> 1 ^ -3828855);
                                break;
                            case PlacementTypes.PlacementKind.rowBlock:
                                str = GetMessage(1989808755 ^ 1989807845);
                                break;
                            case PlacementTypes.PlacementKind.columnBlock:
                                str = GetMessage(1983680229 ^ 1983681091);
                                break;
                            case PlacementTypes.PlacementKind.before:
                                str = GetMessage(-1294655053 ^ -1294648057);
                                break;
                            case PlacementTypes.PlacementKind.end:
                                str = GetMessage(744561591 ^ 744556297);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        // The value cell is prefix, mapped text and suffix concatenated. For
                        // example, prefix "P", text "T" and suffix "S" give "PTS". The caption
                        // sits in the first cell.
                        values = new object[]{GetMessage(8168037 ^ 8175275), string.Concat(GetMessage(424695170 ^ 424692110), str, GetMessage(1252954643 ^ 1252953631))};
                        layoutNode.Nodes.Add(values);
                    }

                    // Writing mode follows the same null-skip, map and wrap pattern, with only
                    // three accepted directions.
                    var writingMode = element.Owner.Layout.WritingMode;
                    if (writingMode != null)
                    {
                        string str;
                        switch (writingMode)
                        {
                            case WritingModeTypes.WritingMode.LrTb:
                                str = GetMessage(-2014402540 ^ -2014399248);
                                break;
                            case WritingModeTypes.WritingMode.RlTb:
                                str = GetMessage(-682392722 ^ -682385506);
                                break;
                            case WritingModeTypes.WritingMode.TbRl:
                                str = GetMessage(-620508039 ^ -98062408 ^ 556039997);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]{GetMessage(1587827983 ^ 1587824647), string.Concat(GetMessage(1113701143 << 3 ^ 319669428), str, GetMessage(unchecked(-1529062407 + 1460119988) ^ -68937311))};
                        layoutNode.Nodes.Add(values);
                    }

                    // Text alignment accepts four members: start, center, end and justify.
                    var textAlign = element.Owner.Layout.TextAlign;
                    if (textAlign != null)
                    {
                        string str;
                        switch (textAlign)
                        {
                            case TextAlignTypes.TextAlignment.start:
                                str = GetMessage(1878257406 ^ 1878258264);
                                break;
                            case TextAlignTypes.TextAlignment.center:
                                str = GetMessage(381242472 ^ 381243722);
                                break;
                            case TextAlignTypes.TextAlignment.end:
                                str = GetMessage(2084335713 ^ 2084334805);
                                break;
                            case TextAlignTypes.TextAlignment.justify:
                                str = GetMessage(-1426193205 ^ -1426187783);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]{GetMessage(962029236 >> 1 ^ 481013278), string.Concat(GetMessage(-1859469589 << 5 ^ 626508140), str, GetMessage(-1442293928 << 2 ^ -1474215572))};
                        layoutNode.Nodes.Add(values);
                    }

                    // A row appears only when the layout returns a border.
                    if (element.Owner.Layout.GetBorder() != null)
                    {
                        var box = element.Owner.Layout.GetBorder();
                        // The seven parts alternate side values and separator strings in the fixed
                        // order left, bottom, right, top. For example, sides 1, 2, 3 and 4 give
                        // "1", sep, "2", sep, "3", sep, "4". Interpolation turns a null side into
                        // an empty string rather than throwing.
                        string[] st = new string[7]
                        {
                            $"{box.GetLeft()}",
                            GetMessage(2057200209 ^ 2057206039),
                            $"{box.GetBottom()}",
                            GetMessage(819413927 ^ 819419361),
                            $"{box.GetRight()}",
                            GetMessage(unchecked(-1178809943 + -16790470) ^ -1195602267),
                            $"{box.GetTop()}"
                        };
                        // The joined border text becomes the middle of the value cell, between the
                        // usual prefix and suffix.
                        var str2 = string.Concat(st);

                        values = new object[]{ GetMessage(-2069951267 << 6 ^ 667101722), string.Concat(GetMessage(1610995668 ^ 1610992600), str2, GetMessage(unchecked(945563804 + 679940945) ^ 1625499617)) };
                        layoutNode.Nodes.Add(values);
                    }

                    // Width and later Height are both assigned to `size`, so they share one type.
                    // The value cell re-reads the property and formats it through interpolation
                    // instead of using `size`.
                    var size = element.Owner.Layout.Width;
                    if (size != null)
                    {
                        values = new object[]
                        {
                            GetMessage(947553829 ^ 947559235),
                            string.Concat(GetMessage(1193642720 >> 1 ^ 596826492), $"{element.Owner.Layout.Width}",
                                GetMessage(311347596 ^ 311350656))
                        };
                        layoutNode.Nodes.Add(values);
                    }

                    // Height reuses `size` after the width row is finished. It shows the same way,
                    // with a null height adding no row.
                    size = element.Owner.Layout.Height;
                    if (size != null)
                    {
                        values = new object[]
                        {
                            GetMessage(unchecked(-945776409 - 1373226185) ^ 1975961962),
                            string.Concat(GetMessage(1703085545 ^ 1703090661),
                                $"{element.Owner.Layout.Height}", GetMessage(unchecked(-(478528086)) ^ -478535258))
                        };
                        layoutNode.Nodes.Add(values);
                    }

                    // Block alignment has four accepted members: before, middle, After and
                    // justify.
                    var blockAlign = element.Owner.Layout.BlockAlign;
                    if (blockAlign != null)
                    {
                        string str;
                        // Unlike the other block alignment members, After is capitalized in its
                        // enum.
                        switch (blockAlign)
                        {
                            case BlockAlignTypes.BlockAlignment.before:
                                str = GetMessage(unchecked(-706963785 - 10735150) ^ -717695945);
                                break;
                            case BlockAlignTypes.BlockAlignment.middle:
                                str = GetMessage(unchecked(-1529062407 + 1460119988) ^ -68937687);
                                break;
                            case BlockAlignTypes.BlockAlignment.After:
                                str = GetMessage(1113701143 << 3 ^ 319669548);
                                break;
                            case BlockAlignTypes.BlockAlignment.justify:
                                str = GetMessage(2084335713 ^ 2084334931);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]{GetMessage(-1349093218 << 1 ^ 1596779678), string.Concat(GetMessage(-230858528 ^ -230851348), str, GetMessage(-168483380 ^ 1515056024 ^ -1346842024))};
                        layoutNode.Nodes.Add(values);
                    }

                    // Inline alignment accepts only three members, before, middle and After, and
                    // has no justify case, so such a value would reach the default branch and
                    // throw.
                    var inlineAlign = element.Owner.Layout.InlineAlign;
                    if (inlineAlign != null)
                    {
                        string str;
                        switch (inlineAlign)
                        {
                            case InlineAlignTypes.InlineAlignment.before:
                                str = GetMessage(706479875 << 3 ^ 1356866750);
                                break;
                            case InlineAlignTypes.InlineAlignment.middle:
                                str = GetMessage(1878257406 ^ 1878258652);
                                break;
                            case InlineAlignTypes.InlineAlignment.After:
                                str = GetMessage(unchecked(-468464247 + -1631632026) ^ -2100097445);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]{GetMessage(171768292 ^ 171762782), string.Concat(GetMessage(-276810977 ^ 1803341614 ^ -2063802307), str, GetMessage(unchecked(-706963785 - 10735150) ^ -717695867))};
                        layoutNode.Nodes.Add(values);
                    }

                    // Ruby alignment accepts five members, including the two distribute variants.
                    var rubyAlign = element.Owner.Layout.RubyAlign;
                    if (rubyAlign != null)
                    {
                        string str;
                        switch (rubyAlign)
                        {
                            case RubyAlignTypes.RubyAlignment.start:
                                str = GetMessage(unchecked(-1178809943 + -16790470) ^ -1195603643);
                                break;
                            case RubyAlignTypes.RubyAlignment.center:
                                str = GetMessage(~1372938299 ^ -1372945690);
                                break;
                            case RubyAlignTypes.RubyAlignment.end:
                                str = GetMessage(unchecked(471406048 + -275397487) ^ 196003525);
                                break;
                            case RubyAlignTypes.RubyAlignment.distributeLetter:
                                str = GetMessage(-1129528208 ^ -1129522878);
                                break;
                            case RubyAlignTypes.RubyAlignment.distributeSpace:
                                str = GetMessage(1113701143 << 3 ^ 319669612);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]{GetMessage(unchecked(-(1469626433)) ^ -1469621677), string.Concat(GetMessage(-2069951267 << 6 ^ 667102028), str, GetMessage(-1110583321 ^ -1611940225 ^ 572945812))
                        };
                        layoutNode.Nodes.Add(values);
                    }

                    // Ruby position covers before, after, Warichu and inline. Any other member
                    // throws like the other switches.
                    var rubyPosition = element.Owner.Layout.RubyPosition;
                    if (rubyPosition != null)
                    {
                        string str;
                        switch (rubyPosition)
                        {
                            case RubyPositionTypes.RubyPosition.before:
                                str = GetMessage(8168037 ^ 8175323);
                                break;
                            case RubyPositionTypes.RubyPosition.after:
                                str = GetMessage(unchecked(-(1902922417)) ^ -1902925605);
                                break;
                            case RubyPositionTypes.RubyPosition.Warichu:
                                str = GetMessage(630144462 ^ 630138602);
                                break;
                            case RubyPositionTypes.RubyPosition.inline:
                                str = GetMessage(2028619774 ^ 2028624744);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]{GetMessage(-1294655053 ^ -1294647375), string.Concat(GetMessage(1113701143 << 3 ^ 319669428), str, GetMessage(1113701143 << 3 ^ 319669428))};
                        layoutNode.Nodes.Add(values);
                    }

                    // The group is expanded only after all its rows are added. If no layout
                    // property was set, it shows as an expanded heading with no children.
                    layoutNode.Expanded = true;
                }

                // The list group follows the same pattern as layout: a heading with an empty value
                // cell, then one optional numbering row.
                if (element.Owner.List != null)
                {
                    values = new object[] { GetMessage(693332092 ^ 693335650), "" };
                    var listNode = root.Nodes.Add(values);

                    var numbering = element.Owner.List.ListNumbering;
                    if (numbering != null)
                    {
                        string str;
                        // Nine numbering styles are mapped. The enum has both `none` and `No` as
                        // separate members, and each gets its own text.
                        switch (numbering)
                        {
                            case ListNumberingTypes.ListNumberingStyle.alphabetic:
                                str = GetMessage(~1991359541 ^ -1991352394);
                                break;
                            case ListNumberingTypes.ListNumberingStyle.circle:
                                str = GetMessage(1983680229 ^ 1983680719);
                                break;
                            // `@decimal` is escaped because `decimal` is a C# keyword used here as
                            // an enum member name.
                            case ListNumberingTypes.ListNumberingStyle.@decimal:
                                str = GetMessage(1529403933 ^ 1529398315);
                                break;
                            case ListNumberingTypes.ListNumberingStyle.disc:
                                str = GetMessage(-2126818246 >> 2 ^ -531707064);
                                break;
                            case ListNumberingTypes.ListNumberingStyle.lowerAlpha:
                                str = GetMessage(unchecked(1427722943 + -15620966) ^ 1412098319);
                                break;
                            case ListNumberingTypes.ListNumberingStyle.lowerRoman:
                                str = GetMessage(1070714489 ^ -1165978372 ^ -2058271507);
                                break;
                            case ListNumberingTypes.ListNumberingStyle.none:
                                str = GetMessage(-2069951267 << 6 ^ 667101632);
                                break;
                            case ListNumberingTypes.ListNumberingStyle.No:
                                str = GetMessage(8168037 ^ 8174845);
                                break;
                            case ListNumberingTypes.ListNumberingStyle.UpperAlpha:
                                str = GetMessage(-2103121832 ^ -2103118104);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]{GetMessage(-1743864113 ^ -1743871993), string.Concat(GetMessage(856053595 ^ 856050519), str, GetMessage(unchecked(-(233158382)) ^ -233155298))};
                        listNode.Nodes.Add(values);
                    }

                    // Expanding the list group happens even when numbering is null, leaving an
                    // expanded heading with no rows.
                    listNode.Expanded = true;
                }

                // The print field group can hold up to three rows: role, category and description.
                if (element.Owner.PrintField != null)
                {
                    values = new object[] { GetMessage(unchecked(-(701625477)) ^ -701622883), "" };
                    var printFieldNode = root.Nodes.Add(values);

                    var role = element.Owner.PrintField.Role;
                    if (role != null)
                    {
                        string str;
                        // Four print roles are accepted: caption, footer, header and label.
                        switch (role)
                        {
                            case PrintRoleTypes.PrintRole.caption:
                                str = GetMessage(unchecked(1038401977 - -1656262996) ^ -1600303629);
                                break;
                            case PrintRoleTypes.PrintRole.footer:
                                str = GetMessage(1670110447 ^ 1670104053);
                                break;
                            case PrintRoleTypes.PrintRole.header:
                                str = GetMessage(-768082205 ^ -768089645);
                                break;
                            case PrintRoleTypes.PrintRole.label:
                                str = GetMessage(-66053687 ^ -66058621);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]{GetMessage(-334706618 ^ -334702808), string.Concat(GetMessage(-550927378 ^ -550920222), str, GetMessage(1874089797 ^ 1874086729))};
                        printFieldNode.Nodes.Add(values);
                    }

                    // Category is read through a method rather than a property. The same null-skip
                    // and throw-on-unknown rules apply to its three kinds.
                    var category = element.Owner.PrintField.GetCategory();
                    if (category != null)
                    {
                        string str;
                        switch (category)
                        {
                            case PrintFieldTypes.CategoryKind.auto:
                                str = GetMessage(-882737605 << 6 ^ -660631110);
                                break;
                            case PrintFieldTypes.CategoryKind.none:
                                str = GetMessage(unchecked(1427722943 + -15620966) ^ 1412098267);
                                break;
                            case PrintFieldTypes.CategoryKind.required:
                                str = GetMessage(1070714489 ^ -1165978372 ^ -2058271479);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        values = new object[]
                        {
                            GetMessage(253858594 ^ -2024833641 ^ -2005995221),
                            string.Concat(GetMessage(-802159812 ^ -802152656), str, GetMessage(1726001831 ^ 1726000811))
                        };
                        printFieldNode.Nodes.Add(values);
                    }

                    // Desc is inserted into the value cell as-is, without mapping, between the
                    // prefix and suffix strings.
                    if (element.Owner.PrintField.Desc != null)
                    {
                        values = new object[] { GetMessage(unchecked(-(1469626433)) ^ -1469622257), string.Concat(GetMessage(1610995668 ^ 1610992600), element.Owner.PrintField.Desc, GetMessage(-7660030 >> 1 ^ -3828979)) };
                        printFieldNode.Nodes.Add(values);
                    }

                    // The print field group is expanded whether or not any of its three rows were
                    // added.
                    printFieldNode.Expanded = true;
                }

                // The table group always gets at least the scope row below, because scope has no
                // null test.
                if (element.Owner.Table != null)
                {
                    values = new object[] { GetMessage(732137051 ^ 732142821), "" };
                    var tableNode = root.Nodes.Add(values);

                    // RowSpan and ColSpan are both assigned to `span`, so they share a type. Each
                    // is formatted with interpolation and skipped when null.
                    var span = element.Owner.Table.RowSpan;
                    if (span != null)
                    {
                        values = new object[]
                        {
                            GetMessage(-1114473912 ^ -1114479116),
                            string.Concat(GetMessage(-2037967027 ^ -2037970111), $"{span}",
                                GetMessage(1197844854 ^ 1197847930))
                        };
                        tableNode.Nodes.Add(values);
                    }

                    // ColSpan overwrites `span` only after the row-span row has been added, so
                    // reusing the variable does not affect that earlier row.
                    span = element.Owner.Table.ColSpan;
                    if (span != null)
                    {
                        values = new object[]
                        {
                            GetMessage(~-1701551257 ^ 1701544790),
                            string.Concat(GetMessage(-483633689 ^ -483636757), $"{span}",
                                GetMessage(-288080864 ^ -288088020))
                        };
                        tableNode.Nodes.Add(values);
                    }

                    if (element.Owner.Table.Headers != null)
                    {
                        // Headers is a collection of byte arrays, and each array is decoded as
                        // UTF-8 text.
                        string headers = "";
                        // Each decoded header is followed by the separator string, including the
                        // last one, so headers "a" and "b" give "a", sep, "b", sep. An empty
                        // collection still adds a row, with only the prefix and suffix as its
                        // value.
                        foreach (byte[] header in element.Owner.Table.Headers)
                        {
                            headers = string.Concat(headers, Encoding.UTF8.GetString(header));
                            headers = string.Concat(headers, GetMessage(unchecked(2049894217 - 1188222874) ^ 861672681));
                        }

                        values = new object[]
                        {
                            GetMessage(-768082205 ^ -768089853),
                            string.Concat(GetMessage(-1383189143 ^ -1383192219), $"{headers}",
                                GetMessage(~1991359541 ^ -1991352378))
                        };
                        tableNode.Nodes.Add(values);
                    }

                    string str;
                    // Scope is switched on with no null check. Only Both, Column, ColumnGroup and
                    // row are mapped, and any other value, including null if the property type
                    // allows it, reaches default and throws.
                    switch (element.Owner.Table.Scope)
                    {
                        case TableScopeTypes.TableScope.Both:
                            str = GetMessage(~1372938299 ^ -1372945480);
                            break;
                        case TableScopeTypes.TableScope.Column:
                            str = GetMessage(-1049602413 ^ -1049605791);
                            break;
                        case TableScopeTypes.TableScope.ColumnGroup:
                            str = GetMessage(-1231480386 ^ 1104931805 ^ -146608737);
                            break;
                        case TableScopeTypes.TableScope.row:
                            str = GetMessage(1690824579 ^ 149219440 ^ 1814243327);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    // The scope row is added unconditionally, after the span and header rows and
                    // before the summary row, which fixes the row order in the table group.
                    values = new object[]{GetMessage(unchecked(471406048 + -275397487) ^ 196016745), string.Concat(GetMessage(253858594 ^ -2024833641 ^ -2005994823), str, GetMessage(1799185226 ^ 1799192390))};
                    tableNode.Nodes.Add(values);

                    // Summary is formatted with interpolation and shown only when not null.
                    if (element.Owner.Table.Summary != null)
                    {
                        values = new object[]
                        {
                            GetMessage(19600124 + 673036581 ^ 692644871),
                            string.Concat(GetMessage(1390010318 - 1612481493 ^ -222476299),
                                $"{element.Owner.Table.Summary}", GetMessage(unchecked(-945776409 - 1373226185) ^ 1975961618))
                        };
                        tableNode.Nodes.Add(values);
                    }

                    // The table group is expanded after all of its rows have been added.
                    tableNode.Expanded = true;
                }

                // The root is expanded last, after every group has been built, so the whole
                // attributes subtree opens with its groups already expanded.
                root.Expanded = true;
            }
        }
    }
}
