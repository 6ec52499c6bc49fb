namespace PlacementTypes
{
    /// <summary>
    /// Placement of a structure element (layout attribute Placement). The attribute classes name
    /// the values PlacementBlock and so on, the checks Block and Inline, and the structure view
    /// its own spellings; each spelling is an alias of one value. The view lists six values, so
    /// columnBlock has a value of its own that no attribute token produces.
    /// </summary>
    internal enum PlacementKind
    {
        PlacementBlock,
        PlacementInline,
        PlacementStart,
        PlacementEnd,
        PlacementBefore,
        columnBlock,
        Block = PlacementBlock,
        Inline = PlacementInline,
        row = PlacementBlock,
        column = PlacementInline,
        rowBlock = PlacementStart,
        before = PlacementBefore,
        end = PlacementEnd
    }
}
