/*
 * Tracks a selection of character indices inside one FormattedText as a list of index spans, with
 * one geometry polygon per span, and keeps that selection valid when the text is cut into pieces.
 * Each run registers OnTextSplit on its text. When the text raises its change with a list of
 * pieces, every span is remapped into new runs on those pieces, which are added to the run's
 * Parent collection before the old run removes and disposes itself. The set operations turn two
 * runs on the same text into per-character boolean masks, combine them, and rebuild spans from the
 * result. Copy, Detach and ReplaceChildren cut the text wherever selected and unselected
 * characters meet, building each piece with CreateSubText. Detach and ReplaceChildren then raise
 * the change on the text themselves, so runs registered on it follow the split.
 */
namespace TextRuns
{
    using FormattedTexts;
    using ConvexGeometry;
    using FilterCollections;
    using Model;
    using PdfContentSet;
    using PdfTextLayout;
    using Primitives;
    using ContentNodeLists;
    using Rendering.Text;
    using ShapeSplitting;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TextRunSets;
    using TextSpans;

    using ObjectWrappers;

    /// <summary>
    /// A selection of character ranges inside one formatted text object.
    /// </summary>
    internal class TextRun :
        ObjectWrapper
    {
        /// <summary>
        /// Index ranges into the text's Text.Runs array, inclusive at both ends; Combine builds
        /// them in ascending order, and Start and End read the first and last entry.
        /// </summary>
        private List<TextSpan> spans;

        /// <summary>
        /// Builds a run of one span with its matching geometry, stored as the single entry of a new
        /// FilterList resource state, and subscribes to the text's split notification.
        /// </summary>
        internal TextRun(
            FormattedText text,
            ConvexPolygon geometry,
            TextSpan span)
        {
            this.spans = new List<TextSpan>();
            SetContentNode(text);
            FilterList filters = new FilterList();
            filters.Add(geometry);
            SetResourceState(filters);
            this.spans.Add(span);
            text.AddChangedHandler(new ShapeSplitHandler(this.OnTextSplit));
        }

        /// <summary>
        /// Used by Combine to build a run from several spans at once; Combine passes one polygon
        /// per span, in the same order as the spans.
        /// </summary>
        private TextRun(
            FormattedText text,
            IEnumerable<ConvexPolygon> geometries,
            IEnumerable<TextSpan> spans)
        {
            this.spans = new List<TextSpan>();
            SetContentNode(text);
            SetResourceState(new FilterList());
            GetResourceState().AddRange(geometries);
            this.spans.AddRange(spans);
            text.AddChangedHandler(new ShapeSplitHandler(this.OnTextSplit));
        }

        /// <summary>
        /// SplitSpan treats the pieces as consecutive slices of the old text in order, so old index
        /// i falls in the piece whose preceding lengths sum to at most i.
        /// </summary>
        private void OnTextSplit(
            FormattedText text,
            List<FormattedText> pieces)
        {
            foreach (TextSpan span in this.spans)
            {
                SplitSpan(span, pieces);
            }
            // Removal and disposal come only after every span is remapped, because SplitSpan adds
            // the new runs through Parent while iterating this run's spans.
            Parent.RemoveItem(this);
            Dispose();
        }

        /// <summary>
        /// Maps one span of the old text onto the pieces. Example: with pieces of lengths 3 and 4
        /// and span (1, 5), index 1 opens a span at local 1. At i = 3 the first piece is used up,
        /// so (1, 2) becomes a run on piece 0 and a span opens at 0 of piece 1. After the loop that
        /// span ends at 5 - 3 = 2, giving (0, 2) on piece 1.
        /// </summary>
        private void SplitSpan(
            TextSpan span,
            List<FormattedText> pieces)
        {
            int offset = 0;
            int pieceIndex = 0;
            TextSpan current = null;

            // offset is the summed length of the pieces already passed, so i - offset is the index
            // inside pieces[pieceIndex].
            for (int i = 0; i <= span.End; i++)
            {
                // The index has run past the current piece: any open span is closed at that
                // piece's last character and carried on from index 0 of the next piece.
                if (i - offset >= pieces[pieceIndex].Text.Runs.Length)
                {
                    if (current != null)
                    {
                        current.End = i - offset - 1;
                        TextRun run = new TextRun(pieces[pieceIndex], pieces[pieceIndex].GetRangeGeometry(current.Start, current.End), current);
                        Parent.AddItem(run);
                        // An End of -1 marks the span as still open; its Start of 0 is the first
                        // character of the next piece.
                        current = new TextSpan(0, -1);
                    }

                    offset += pieces[pieceIndex].Text.Runs.Length;
                    pieceIndex++;
                }

                // The span opens in whichever piece holds its first index, at the index local to
                // that piece.
                if (i == span.Start)
                {
                    current = new TextSpan(i - offset, -1);
                }
            }

            // After the loop, the open span ends at span.End mapped into the last piece reached;
            // the pieceIndex check keeps the lookup inside the piece list.
            if (current != null && pieceIndex < pieces.Count)
            {
                current.End = span.End - offset;
                TextRun lastRun = new TextRun
                    (
                    pieces[pieceIndex],
                    pieces[pieceIndex].GetRangeGeometry(current.Start, current.End),
                    current);
                ContentNodeCollection collection = Parent;
                // If the collection already holds a run for this piece, for example one from an
                // earlier span of the same run, the two are merged with Union. Both inputs are
                // then disposed, so only the merged run stays registered on the piece. Runs
                // created at piece boundaries above are added without this merge.
                if (collection.ContainsId(pieces[pieceIndex]))
                {
                    TextRun existing = (TextRun)collection.GetById(pieces[pieceIndex]);
                    TextRun partRun = lastRun;
                    lastRun = partRun.Union(existing);
                    partRun.Dispose();
                    collection.RemoveItem(collection.GetById(pieces[pieceIndex]));
                    existing.Dispose();
                }

                // Combine returns null when the runs are on different text objects or the result
                // selects nothing.
                if (lastRun != null)
                {
                    collection.AddItem(lastRun);
                }
            }
        }

        /// <summary>
        /// Get an exact copy of this object.
        /// </summary>
        internal override ObjectWrapper CloneWrapper()
        {
            // TextSpan is mutable, since SplitSpan sets End, so the copy gets its own list of
            // cloned spans instead of sharing these objects.
            TextRun copy = (TextRun)base.CloneWrapper();
            copy.spans = new List<TextSpan>();
            foreach (TextSpan span in spans)
            {
                copy.spans.Add(span.Clone());
            }

            return copy;
        }

        public override void Dispose()
        {
            // Unregisters OnTextSplit from the text, so a later split does not call back into this
            // disposed run.
            GetContentNode().AsDisplayable().GetColorState().RemoveChangedHandler(new ShapeSplitHandler(this.OnTextSplit));
            base.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Applies operation to the two selection masks character by character, then rebuilds spans
        /// and geometry from the result. The new run takes the text object this run's GetColorState
        /// returns.
        /// </summary>
        private TextRun Combine(
            TextRun other,
            BooleanOperation operation)
        {
            // The object cast forces a reference comparison. Runs on different text objects cannot
            // be combined and give null.
            if ((object)GetContentNode() != other.GetContentNode())
            {
                return null;
            }

            int length = GetContentNode().AsDisplayable().GetColorState().Text.Runs.Length;
            bool[] thisMask = this.GetSelectionMask();
            bool[] otherMask = other.GetSelectionMask();
            bool[] result = new bool[length];
            bool empty = true;

            for (int index = 0; index < length; index++)
            {
                if (operation(thisMask[index], otherMask[index]))
                {
                    result[index] = true;
                    empty = false;
                }
            }

            // An empty result gives null, so every run built here has at least one span, which
            // Start and End rely on.
            if (empty)
            {
                return null;
            }

            bool inRange = false;
            int rangeStart = -1;
            List<TextSpan> newSpans = new List<TextSpan>();
            List<ConvexPolygon> geometries = new List<ConvexPolygon>();

            // Turns the mask into maximal blocks of true entries. For [F,T,T,F,T] this gives spans
            // (1,2) and (4,4), each with its geometry from GetRangeGeometry.
            for (int index = 0; index < result.Length; index++)
            {
                if (!inRange && result[index])
                {
                    inRange = true;
                    rangeStart = index;
                }
                else if (inRange && !result[index])
                {
                    newSpans.Add(new TextSpan(rangeStart, index - 1));
                    geometries.Add(GetContentNode().AsDisplayable().GetColorState().GetRangeGeometry(rangeStart, index - 1));
                    inRange = false;
                    rangeStart = -1;
                }
            }

            // A block still open at the end reaches the last character and is closed here.
            if (inRange)
            {
                newSpans.Add(new TextSpan(rangeStart, result.Length - 1));
                geometries.Add(GetContentNode().AsDisplayable().GetColorState().GetRangeGeometry(rangeStart, result.Length - 1));
            }

            return new TextRun(
                GetContentNode().AsDisplayable().GetColorState(),
                geometries,
                newSpans);
        }

        /// <summary>
        /// Return a new run holding the characters selected in this run or in the argument.
        /// </summary>
        public TextRun Union(
            TextRun other) // The second run.
        {
            return this.Combine(other, new TextRun.BooleanOperation(Or));
        }

        /// <summary>
        /// Return a new run holding the characters selected in both this run and the argument.
        /// </summary>
        public TextRun Intersect(
            TextRun other) // The given run.
        {
            return this.Combine(other, new TextRun.BooleanOperation(And));
        }

        /// <summary>
        /// Return a new run holding the characters selected in exactly one of this run and the argument.
        /// </summary>
        public TextRun SymmetricDifference(
            TextRun other) // The given run.
        {
            return this.Combine(other, new TextRun.BooleanOperation(Xor));
        }

        /// <summary>
        /// Return a new run holding the characters selected in this run but not in the argument.
        /// </summary>
        public TextRun Difference(
            TextRun other) // The given run.
        {
            return this.Combine(other, new TextRun.BooleanOperation(AndNot));
        }

        /// <summary>
        /// True when exactly one input is true, the same as a != b.
        /// </summary>
        private static bool Xor(
            bool a,
            bool b)
        {
            return (a || b) && !(a && b);
        }

        private static bool Or(
            bool a,
            bool b)
        {
            return a || b;
        }

        private static bool AndNot(
            bool a,
            bool b)
        {
            return a && !b;
        }

        private static bool And(
            bool a,
            bool b)
        {
            return a && b;
        }
        
        /// <summary>
        /// Get an array whose length is the number of characters in the text object, marking the selected ones.
        /// </summary>
        public bool[] GetSelectionMask()
        {
            // A span whose End is below its Start, such as (0, -1), marks nothing; overlapping
            // spans only set the same entries again.
            bool[] mask = new bool[GetContentNode().AsDisplayable().GetColorState().Text.Runs.Length];
            foreach (TextSpan span in this.spans)
            {
                for (int index = span.Start; index <= span.End; index++)
                {
                    mask[index] = true;
                }
            }

            return mask;
        }

        /// <summary>
        /// Get the selected characters as new text objects.
        /// </summary>
        public override ContentNodeList Copy()
        {
            // Cuts the mask into maximal blocks of equal values and turns each selected block into
            // a new text with a deep-cloned clip, leaving the source text and this run unchanged.
            // For a mask [T,T,F,T] the result holds pieces for 0..1 and 3..3. An empty text leaves
            // previous null and returns an empty list.
            FormattedText text = GetContentNode().AsDisplayable().GetColorState();
            ContentNodeList result = new ContentNodeList();
            bool? previous = null;
            int pieceStart = 0;

            for (int i = 0; i < GetSelectionMask().Length; i++)
            {
                bool selected = this.GetSelectionMask()[i];
                // previous starts as null, so index 0 never counts as a boundary; a block closes
                // at i - 1 whenever the value changes.
                if (previous.HasValue && selected != previous.Value)
                {
                    if (previous.Value)
                    {
                        result.Add(CreateSubText(text, pieceStart, i - 1, true));
                    }

                    pieceStart = i;
                }

                previous = selected;
            }

            // The final block runs to the end of the text and is emitted only when it is selected.
            if (previous.HasValue && previous.Value)
            {
                result.Add(CreateSubText(text, pieceStart, text.Text.Runs.Length - 1, true));
            }

            return result;
        }

        /// <summary>
        /// Split the text object into selected and unselected pieces and return the selected ones.
        /// </summary>
        public override ContentNodeList Detach()
        {
            // Removes the text from its container and cuts it into every selected and unselected
            // block. Only the unselected pieces go back at the old position; the selected pieces
            // are returned to the caller. The pieces share the source clip state because cloneClip
            // is false.
            ContentContainer container = GetContentNode().GetParent();
            int index = container.IndexOf(GetContentNode());
            container.Remove(GetContentNode());
            FormattedText text = GetContentNode().AsDisplayable().GetColorState();
            ContentNodeList selectedPieces = new ContentNodeList();
            ContentNodeList otherPieces = new ContentNodeList();
            List<FormattedText> pieces = new List<FormattedText>();
            bool? previous = null;
            int pieceStart = 0;

            for (int i = 0; i < GetSelectionMask().Length; i++)
            {
                bool selected = this.GetSelectionMask()[i];
                if (previous.HasValue && selected != previous.Value)
                {
                    FormattedText piece = CreateSubText(text, pieceStart, i - 1, false);
                    pieces.Add(piece);
                    if (previous.Value)
                    {
                        selectedPieces.Add(piece);
                    }
                    else
                    {
                        otherPieces.Add(piece);
                    }

                    pieceStart = i;
                }

                previous = selected;
            }

            if (previous.HasValue)
            {
                FormattedText lastPiece = CreateSubText(text, pieceStart, text.Text.Runs.Length - 1, false);
                pieces.Add(lastPiece);
                if (previous.Value)
                {
                    selectedPieces.Add(lastPiece);
                }
                else
                {
                    otherPieces.Add(lastPiece);
                }
            }

            container.Insert(index, otherPieces);
            // This run's own handler is taken off while the change is raised, so OnTextSplit does
            // not remap and dispose this run. Other handlers get the full piece list in text
            // order, and the handler is then restored.
            text.RemoveChangedHandler(new ShapeSplitHandler(this.OnTextSplit));
            text.RaiseChanged(pieces);
            text.AddChangedHandler(new ShapeSplitHandler(this.OnTextSplit));
            return selectedPieces;
        }

        /// <summary>
        /// Works like Detach, but every piece, selected or not, is inserted back in text order at
        /// the text's old index. Each piece is also appended to the caller's all list, and the
        /// unselected ones to unselected. Only the selected pieces are returned.
        /// </summary>
        public override ContentNodeList ReplaceChildren(
            ContentNodeList unselected,
            ContentNodeList all)
        {
            ContentContainer container = GetContentNode().GetParent();
            int index = container.IndexOf(GetContentNode());
            container.Remove(GetContentNode());
            FormattedText text = GetContentNode().AsDisplayable().GetColorState();
            ContentNodeList selectedPieces = new ContentNodeList();
            List<FormattedText> pieces = new List<FormattedText>();
            bool? previous = null;
            int pieceStart = 0;

            for (int i = 0; i < GetSelectionMask().Length; i++)
            {
                bool selected = this.GetSelectionMask()[i];
                if (previous.HasValue && selected != previous.Value)
                {
                    if (previous.Value)
                    {
                        FormattedText selectedPiece = CreateSubText(text, pieceStart, i - 1, false);
                        selectedPieces.Add(selectedPiece);
                        all.Add(selectedPiece);
                        pieces.Add(selectedPiece);
                        container.Insert(index, (ContentNode)selectedPiece);
                        // Advancing index after each insert keeps the pieces in text order instead
                        // of reversing them.
                        index++;
                    }
                    else
                    {
                        FormattedText otherPiece = CreateSubText(text, pieceStart, i - 1, false);
                        unselected.Add(otherPiece);
                        all.Add(otherPiece);
                        pieces.Add(otherPiece);
                        container.Insert(index, (ContentNode)otherPiece);
                        index++;
                    }

                    pieceStart = i;
                }

                previous = selected;
            }

            if (previous.HasValue)
            {
                if (previous.Value)
                {
                    FormattedText lastSelectedPiece = CreateSubText(text, pieceStart, text.Text.Runs.Length - 1, false);
                    selectedPieces.Add(lastSelectedPiece);
                    all.Add(lastSelectedPiece);
                    pieces.Add(lastSelectedPiece);
                    container.Insert(index, (ContentNode)lastSelectedPiece);
                }
                else
                {
                    FormattedText lastOtherPiece = CreateSubText(text, pieceStart, text.Text.Runs.Length - 1, false);
                    unselected.Add(lastOtherPiece);
                    all.Add(lastOtherPiece);
                    pieces.Add(lastOtherPiece);
                    container.Insert(index, (ContentNode)lastOtherPiece);
                }
            }

            text.RemoveChangedHandler(new ShapeSplitHandler(this.OnTextSplit));
            text.RaiseChanged(pieces);
            text.AddChangedHandler(new ShapeSplitHandler(this.OnTextSplit));
            return selectedPieces;
        }

        /// <summary>
        /// Builds a text holding Runs entries first through last inclusive, so first = 2 and last =
        /// 4 copies three entries. The matrix state and style are cloned and the glyph transform is
        /// taken at index first. The clip is deep-cloned or shared, as cloneClip says.
        /// </summary>
        private static FormattedText CreateSubText(
            FormattedText source,
            int first,
            int last,
            bool cloneClip)
        {
            ByteNumber[] characters = new ByteNumber[last - first + 1];
            for (int n = first; n <= last; n++)
            {
                characters[n - first] = source.Text.Runs[n];
            }

            TextRunSet runSet = new TextRunSet(characters);
            return new FormattedText(
                source.GetContext(),
                source.GetMatrixState().Clone(),
                cloneClip ? source.GetClipState().CloneDeep() : source.GetClipState(),
                runSet,
                source.GetGlyphTransform(first),
                (TextStyle)source.GetHost().Clone());
        }

        public override string UnicodeText
        {
            get
            {
                // Maps each selected glyph entry back to characters through the font and joins
                // them in span order; a glyph index that two spans select appears twice.
                FormattedText text = GetContentNode().AsDisplayable().GetColorState();
                StringBuilder builder = new StringBuilder();

                foreach (TextSpan span in this.spans)
                {
                    for (int index = span.Start; index <= span.End; index++)
                    {
                        text.GetHost().Font.TryGlyphToChars(text.Text.Runs[index], out char[] characters);
                        builder.Append(characters);
                    }
                }

                return builder.ToString();
            }
        }

        /// <summary>
        /// Get the index of the first character in this text field, relative to its text object.
        /// </summary>
        public int Start
        {
            // Reads the first span, so it relies on the list holding at least one; the constructor
            // path and Combine both ensure that.
            get { return this.spans[0].Start; }
        }

        /// <summary>
        /// Get the index of the last character in this text field, relative to its text object.
        /// </summary>
        public int End
        {
            // Reads the last span, which is the highest range when the spans come from Combine in
            // ascending order.
            get { return this.spans[this.spans.Count - 1].End; }
        }
        
        public override bool IsInline()
        {
            return true;
        }

        /// <summary>
        /// Per-character rule used by Combine: given whether this run and the other run select a
        /// character, it decides whether the result selects it.
        /// </summary>
        private delegate bool BooleanOperation(
            bool thisSelected,
            bool otherSelected);
    }
}
