/*
 * Holds a feature collection and computes the smallest rectangle enclosing the computed bounds of
 * every feature. Clone gives the copy its own collection through the collection's Clone.
 */
namespace App.Geometry2
{
    internal class BoundsCalculator
    {
        private Layers.FeatureCollection features;

        public Layers.FeatureCollection GetItems()
        {
            return features;
        }

        private void SetItems(Layers.FeatureCollection items)
        {
            features = items;
        }

        public Geometry6.Rectangle2 GetBoundingBox()
        {
            // Starting from opposite extremes lets the first feature's bounds replace all four
            // values.
            double llx = double.MaxValue;
            double lly = double.MaxValue;
            double urx = double.MinValue;
            double ury = double.MinValue;
            foreach (var feature in GetItems())
            {
                var bounds = feature.ComputeBounds();
                if (bounds.GetLeft() < llx)
                {
                    llx = bounds.GetLeft();
                }
                if (bounds.GetRight() > urx)
                {
                    urx = bounds.GetRight();
                }
                // Top feeds the lower y and bottom the upper y, so bounds (left 10, right 20, top
                // 5, bottom 15) and (left 0, right 30, top 8, bottom 12) give the rectangle (0, 5,
                // 30, 15).
                if (bounds.GetTop() < lly)
                {
                    lly = bounds.GetTop();
                }
                if (bounds.GetBottom() > ury)
                {
                    ury = bounds.GetBottom();
                }
            }
            // An empty collection leaves the sentinels in place, so null is returned.
            if (llx != double.MaxValue && lly != double.MaxValue && urx != double.MinValue &&
                ury != double.MinValue)
            {
                return new Geometry6.Rectangle2(llx, lly, urx, ury);
            }
            return null;
        }

        public BoundsCalculator Clone()
        {
            BoundsCalculator clone = new BoundsCalculator();
            clone.SetItems(GetItems().Clone());
            return clone;
        }

        public BoundsCalculator()
        {
            features = new Layers.FeatureCollection();
        }
    }
}
