/*
 * Holds a list of content components and lazily computes, then caches, a polygon covering them;
 * the clone methods copy the list but leave that cache empty, so each clone computes its own.
 */
using System.Collections.Generic;
using App.Rendering.Shapes;
using Collections;
using PolygonGeometry;

namespace ContentGroups {
    internal class ContentGroup {
        private ComponentList components;

        private Polygon resources;

        public ComponentList GetComponents() {
            return components;
        }

        public ContentGroup CloneDeep() {
            return new ContentGroup() {components = components.CloneDeep()};
        }

        public ContentGroup CloneShallow() {
            return new ContentGroup() {components = components.CloneShallow()};
        }

        public Polygon GetResources() {
            if (resources != null) {
                return resources;
            }
            // With no components the result is the universe polygon, and the loop below does not
            // run.
            if (GetComponents().Count == 0) {
                resources = Polygon.Universe();
            }
            foreach (ContentComponent component in GetComponents()) {
                List<Point2D> points = new List<Point2D>();
                foreach (ShapeBase shape in component.GetShapes()) {
                    points.AddRange(shape.BuildGeometry().Vertices());
                }
                // Each component contributes the hull of all its shapes' vertices, and every later
                // hull is merged into the first.
                if (resources == null) {
                    resources = Polygon.ComputeHull(points.ToArray());
                }
                else {
                    resources = resources.MergeWith(Polygon.ComputeHull(points.ToArray()));
                }
            }
            return resources;
        }

        public ContentGroup() {
            components = new ComponentList();
        }
    }
}
