/*
 * Reads and writes the outline data of a simple (non-composite) glyph in the TrueType glyf layout.
 * The constructor decodes contour end-point indices, hinting instructions, run-length-packed point
 * flags and delta-coded x then y coordinates from a FontReader, and groups the rebuilt points into
 * one ItemList per contour. The contour list can then be edited in place through the list-style
 * methods. Length and Write each re-derive the flags and deltas from the current contours, so the
 * size Length reports follows the same encoding that Write emits.
 */
using System;
using System.Collections.Generic;

namespace SimpleGlyphs
{
    internal class SimpleGlyph : GlyphData.GlyphDescription
    {
        /// <summary>
        /// One ItemList of GlyphPoint per contour, in outline order; the points of all contours
        /// together form the glyph's single point sequence.
        /// </summary>
        private readonly List<CollectionWrappers.ItemList> contours;

        /// <summary>
        /// The base constructor reads from the reader first, so reading here starts at the
        /// end-point array; a contourCount of zero or less leaves the glyph with no contours.
        /// </summary>
        internal SimpleGlyph(FontFile.FontReader reader, short contourCount)
            : base(reader)
        {
            contours = new List<CollectionWrappers.ItemList>();
            if (contourCount > 0)
            {
                var endPoints = new ushort[contourCount];
                for (var i = 0; i < contourCount; i++)
                {
                    endPoints[i] = reader.ReadUInt16();
                }

                // The instruction byte count comes straight after the end points and the bytes
                // after it, so this read must come before the flags.
                var instructionLength = reader.ReadUInt16();
                SetInstructions(reader.ReadBytes(instructionLength));
                // The last end point is the highest point index, so for end points [2, 5] there
                // are 6 points in two contours of 3.
                var pointCount = endPoints[contourCount - 1] + 1;
                var flags = new byte[pointCount];
                for (var j = 0; j < pointCount; j++)
                {
                    flags[j] = reader.ReadByte();
                    // Bit 3 means the next byte is a repeat count: the same flag is copied into
                    // that many following slots, and the loop index is moved past them so they are
                    // not read again.
                    if ((flags[j] & 8) != 0)
                    {
                        var repeatedFlag = flags[j];
                        for (byte repeatCount = reader.ReadByte(), r = 0; r < repeatCount; r++)
                        {
                            flags[j = j + 1] = repeatedFlag;
                        }
                    }
                }

                // Each x starts from the previous point's x, so the values read are deltas. Bit 1
                // means a one-byte magnitude whose sign comes from bit 4 (set means positive);
                // without bit 1, bit 4 set means no change and clear means a signed 16-bit delta.
                var xCoordinates = new short[pointCount];
                for (var k = 0; k < pointCount; k++)
                {
                    if (k > 0)
                    {
                        xCoordinates[k] = xCoordinates[k - 1];
                    }

                    if ((flags[k] & 2) != 0)
                    {
                        // For example a byte of 5 with bit 4 clear moves x by -5.
                        short shortDelta = reader.ReadByte();
                        if ((flags[k] & 16) == 0)
                        {
                            shortDelta = (short)(0 - shortDelta);
                        }

                        xCoordinates[k] += shortDelta;
                    }
                    else if ((flags[k] & 16) == 0)
                    {
                        var longDelta = reader.ReadInt16();
                        xCoordinates[k] += longDelta;
                    }
                }

                // The y pass repeats the x rule with bits 2 and 5, and it can only start once
                // every x value has been read, because all x data comes before any y data.
                var yCoordinates = new short[pointCount];
                for (var l = 0; l < pointCount; l++)
                {
                    if (l > 0)
                    {
                        yCoordinates[l] = yCoordinates[l - 1];
                    }

                    if ((flags[l] & 4) != 0)
                    {
                        short shortDelta = reader.ReadByte();
                        if ((flags[l] & 32) == 0)
                        {
                            shortDelta = (short)(0 - shortDelta);
                        }

                        yCoordinates[l] += shortDelta;
                    }
                    else if ((flags[l] & 32) == 0)
                    {
                        var longDelta = reader.ReadInt16();
                        yCoordinates[l] += longDelta;
                    }
                }

                // Points are added to the current contour until the index equals that contour's
                // end point; with end points [2, 5], points 0 to 2 close the first contour and
                // points 3 to 5 the second.
                var contour = new CollectionWrappers.ItemList();
                var contourIndex = 0;
                for (var m = 0; m < pointCount; m++)
                {
                    contour.Add(
                            new Fonts.Glyphs.GlyphPoint(
                                xCoordinates[m],
                                yCoordinates[m],
                                (flags[m] & 1) != 0
                            )
                        );
                    if (endPoints[contourIndex] == m)
                    {
                        contours.Add(contour);
                        contour = new CollectionWrappers.ItemList();
                        contourIndex++;
                    }
                }
            }
        }

        public int GetContourCount()
        {
            return contours.Count;
        }

        /// <summary>
        /// AddContour, InsertContour, SetContour and the Remove methods change the list that Length
        /// and Write read, so their results follow the new contours with no other update.
        /// Index-based calls throw for an index out of range, as List does.
        /// </summary>
        public void AddContour(CollectionWrappers.ItemList contour)
        {
            contours.Add(contour);
        }

        /// <summary>
        /// Removing a contour that is not in the list changes nothing.
        /// </summary>
        public void RemoveContour(CollectionWrappers.ItemList contour)
        {
            contours.Remove(contour);
        }

        public void RemoveContourAt(int index)
        {
            contours.RemoveAt(index);
        }

        public CollectionWrappers.ItemList GetContour(int index)
        {
            return contours[index];
        }

        /// <summary>
        /// Returns the contour just stored, not the one it replaced.
        /// </summary>
        public CollectionWrappers.ItemList SetContour(int index, CollectionWrappers.ItemList contour)
        {
            return contours[index] = contour;
        }

        public void InsertContour(int index, CollectionWrappers.ItemList contour)
        {
            contours.Insert(index, contour);
        }

        public void ClearContours()
        {
            contours.Clear();
        }

        public override bool IsComposite()
        {
            return false;
        }

        /// <summary>
        /// Counts the bytes Write will produce: 10 for the count and four bounding-box values, 2
        /// per end point, then the instruction count and bytes, the packed flags and the coordinate
        /// bytes. It rebuilds the flags exactly as Write does, so any change to the encoding in
        /// Write needs the same change here to keep the two in step.
        /// </summary>
        public override uint Length
        {
            get
            {
                var length = 10u;
                if (GetContourCount() > 0)
                {
                    // Starting at -1 and adding each contour's size gives the last point index, so
                    // contours of 3 and 3 give 5 and a point count of 6.
                    var lastPoint = -1;
                    for (var i = 0; i < GetContourCount(); i++)
                    {
                        lastPoint += contours[i].Count;
                        length += 2u;
                    }

                    var pointCount = lastPoint + 1;
                    length += (uint)(GetInstructions().Length + 2);
                    var xDeltas = new short[pointCount];
                    var yDeltas = new short[pointCount];
                    var flags = new byte[pointCount];
                    var index = 0;
                    // The first point is measured against the origin, so its delta is its own
                    // position.
                    var previous = new Fonts.Glyphs.GlyphPoint(0, 0, true);
                    for (var j = 0; j < GetContourCount(); j++)
                    {
                        var contour = contours[j];
                        using (var enumerator = contour.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                var point = enumerator.Current;
                                var xSame = false;
                                var ySame = false;
                                if (index > 0)
                                {
                                    xDeltas[index] = (short)(point.X - previous.X);
                                    yDeltas[index] = (short)(point.Y - previous.Y);
                                    xSame = xDeltas[index] == 0;
                                    ySame = yDeltas[index] == 0;
                                }
                                else
                                {
                                    xDeltas[index] = point.X;
                                    yDeltas[index] = point.Y;
                                    xSame = point.X == 0;
                                    ySame = point.Y == 0;
                                }

                                byte flag = 0;
                                if (point.OnCurve)
                                {
                                    flag = BitOperations.BitHelper.SetBit(flag, 0);
                                }

                                // A zero delta needs no bytes and is marked by bit 4 (bit 5 for y)
                                // alone. A delta under 256 in magnitude is one byte with bit 1
                                // (bit 2 for y), with bit 4 or 5 added when it is positive.
                                // Anything larger leaves both bits clear and takes a signed 16-bit
                                // value.
                                if (xSame)
                                {
                                    flag = BitOperations.BitHelper.SetBit(flag, 4);
                                }
                                else if (Math.Abs(xDeltas[index]) < 256)
                                {
                                    flag = BitOperations.BitHelper.SetBit(flag, 1);
                                    if (xDeltas[index] >= 0)
                                    {
                                        flag = BitOperations.BitHelper.SetBit(flag, 4);
                                    }
                                }

                                if (ySame)
                                {
                                    flag = BitOperations.BitHelper.SetBit(flag, 5);
                                }
                                else if (Math.Abs(yDeltas[index]) < 256)
                                {
                                    flag = BitOperations.BitHelper.SetBit(flag, 2);
                                    if (yDeltas[index] >= 0)
                                    {
                                        flag = BitOperations.BitHelper.SetBit(flag, 5);
                                    }
                                }

                                flags[index] = flag;
                                index++;
                                previous = point;
                            }
                        }
                    }

                    // Equal neighbouring flags are packed into one flag byte plus a count byte, up
                    // to 255 repeats; a lone flag takes one byte. For example A, A, A, B gives 2
                    // bytes for the A run and 1 for B.
                    for (var k = 0; k < flags.Length; k++)
                    {
                        byte repeatCount = 0;
                        while (k < flags.Length - 1 && flags[k] == flags[k + 1] && repeatCount < byte.MaxValue)
                        {
                            k++;
                            repeatCount++;
                        }

                        if (repeatCount > 0)
                        {
                            length += 2u;
                        }
                        else
                        {
                            length++;
                        }
                    }

                    // One byte for each short delta, two for each long one and none for a zero
                    // delta, matching the coordinate loops in Write.
                    foreach (var flag in flags)
                    {
                        if (BitOperations.BitHelper.GetBit(flag, 1))
                        {
                            length++;
                        }
                        else if (!BitOperations.BitHelper.GetBit(flag, 4))
                        {
                            length += 2u;
                        }

                        if (BitOperations.BitHelper.GetBit(flag, 2))
                        {
                            length++;
                        }
                        else if (!BitOperations.BitHelper.GetBit(flag, 5))
                        {
                            length += 2u;
                        }
                    }
                }

                return length;
            }
        }

        /// <summary>
        /// The bounding box comes from the base class and is written as stored; it is not
        /// recomputed from the contours here.
        /// </summary>
        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteInt16((short)GetContourCount());
            writer.WriteInt16(GetXMin());
            writer.WriteInt16(GetYMin());
            writer.WriteInt16(GetXMax());
            writer.WriteInt16(GetYMax());
            if (GetContourCount() > 0)
            {
                // Each contour's end point is the running total of points minus one, so the end
                // points are rebuilt from the current contour sizes rather than from the values
                // read.
                var lastPoint = -1;
                for (var i = 0; i < GetContourCount(); i++)
                {
                    lastPoint += contours[i].Count;
                    writer.WriteUInt16((ushort)lastPoint);
                }

                var pointCount = lastPoint + 1;
                writer.WriteUInt16((ushort)GetInstructions().Length);
                writer.WriteBytes(GetInstructions());
                var xDeltas = new short[pointCount];
                var yDeltas = new short[pointCount];
                var flags = new byte[pointCount];
                var index = 0;
                var previous = new Fonts.Glyphs.GlyphPoint(0, 0, true);
                for (var j = 0; j < GetContourCount(); j++)
                {
                    var contour = contours[j];
                    using (var enumerator = contour.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            var point = enumerator.Current;
                            var xSame = false;
                            var ySame = false;
                            if (index > 0)
                            {
                                // Deltas are cast to short, so they fit only if neighbouring
                                // coordinates differ by no more than the short range.
                                xDeltas[index] = (short)(point.X - previous.X);
                                yDeltas[index] = (short)(point.Y - previous.Y);
                                xSame = xDeltas[index] == 0;
                                ySame = yDeltas[index] == 0;
                            }
                            else
                            {
                                xDeltas[index] = point.X;
                                yDeltas[index] = point.Y;
                                xSame = point.X == 0;
                                ySame = point.Y == 0;
                            }

                            byte flag = 0;
                            if (point.OnCurve)
                            {
                                flag = BitOperations.BitHelper.SetBit(flag, 0);
                            }

                            if (xSame)
                            {
                                flag = BitOperations.BitHelper.SetBit(flag, 4);
                            }
                            else if (Math.Abs(xDeltas[index]) < 256)
                            {
                                flag = BitOperations.BitHelper.SetBit(flag, 1);
                                if (xDeltas[index] >= 0)
                                {
                                    flag = BitOperations.BitHelper.SetBit(flag, 4);
                                }
                            }

                            if (ySame)
                            {
                                flag = BitOperations.BitHelper.SetBit(flag, 5);
                            }
                            else if (Math.Abs(yDeltas[index]) < 256)
                            {
                                flag = BitOperations.BitHelper.SetBit(flag, 2);
                                if (yDeltas[index] >= 0)
                                {
                                    flag = BitOperations.BitHelper.SetBit(flag, 5);
                                }
                            }

                            flags[index] = flag;
                            index++;
                            previous = point;
                        }
                    }
                }

                // When a run is found, k is left on its last flag; that flag equals the first, so
                // writing flags[k] with bit 3 set and then the count reproduces the run that the
                // constructor expands.
                for (var k = 0; k < flags.Length; k++)
                {
                    byte repeatCount = 0;
                    while (k < flags.Length - 1 && flags[k] == flags[k + 1] && repeatCount < byte.MaxValue)
                    {
                        k++;
                        repeatCount++;
                    }

                    if (repeatCount > 0)
                    {
                        writer.WriteByte(BitOperations.BitHelper.SetBit(flags[k], 3));
                        writer.WriteByte(repeatCount);
                    }
                    else
                    {
                        writer.WriteByte(flags[k]);
                    }
                }

                // All x deltas are written before any y delta, in the same order the constructor
                // reads them back.
                for (var l = 0; l < xDeltas.Length; l++)
                {
                    if (BitOperations.BitHelper.GetBit(flags[l], 1))
                    {
                        // Only the magnitude is written; the sign goes in bit 4 of the flag, so -5
                        // is written as 5 with bit 4 clear.
                        writer.WriteByte((byte)Math.Abs(xDeltas[l]));
                    }
                    else if (!BitOperations.BitHelper.GetBit(flags[l], 4))
                    {
                        // A long delta is written only when both bit 1 and bit 4 are clear; a zero
                        // delta writes nothing.
                        writer.WriteInt16(xDeltas[l]);
                    }
                }

                for (var m = 0; m < yDeltas.Length; m++)
                {
                    // The y deltas follow the same rule with bits 2 and 5.
                    if (BitOperations.BitHelper.GetBit(flags[m], 2))
                    {
                        writer.WriteByte((byte)Math.Abs(yDeltas[m]));
                    }
                    else if (!BitOperations.BitHelper.GetBit(flags[m], 5))
                    {
                        writer.WriteInt16(yDeltas[m]);
                    }
                }
            }
        }
    }
}
