/*
 * Base for a tree of drawable UI elements that route WinForms mouse and keyboard input and raise
 * their own handler lists. For mouse down and mouse move, the location is converted to layer
 * coordinates through the viewport using the element's z-index. The last-added child whose bounds
 * contain that point receives the event; if none does, the element handles it itself. Key events
 * and mouse up are broadcast to every child before the element raises its own handlers. Drawing
 * walks the children in list order, so the child painted last is the first one tested for hits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using w5mUhpEVE6fQ5oVRG7b;
using onbfFqE5Q8CRf6fEKbY;
using FPE0F9CMmbd6VXm0A1K;
using RpWMwHCdLreUj1Hu2Ce;

namespace VisualElements
{
    /// <summary>
    /// Used by all ui 
    /// </summary>
    internal class VisualElement : IDisposable
    {
        /// <summary>
        /// Owned child elements, in the order they were added; AddChild sets their Parent, and
        /// Dispose disposes and removes them.
        /// </summary>
        protected readonly List<VisualElement> children;
        protected readonly Viewport viewport;

        /// <summary>
        /// Layer number passed to the viewport when converting mouse locations into this element's
        /// coordinates.
        /// </summary>
        private int zIndex;
        /// <summary>
        /// Z-order of the control
        /// </summary>
        public int GetZIndex()
        {
            return zIndex;
        }
        protected void SetZIndex(int a)
        {
            zIndex = a;
        }

        /// <summary>
        /// Coordinates in visual
        /// </summary>
        protected BoundingBox bounds;

        #region events

        private MouseEventHandler mouseDown;
        public void AddMouseDown(MouseEventHandler a)
        {
            mouseDown += a;
        }
        public void RemoveMouseDown(MouseEventHandler a)
        {
            mouseDown -= a;
        }
        private MouseEventHandler mouseMove;
        public void AddMouseMove(MouseEventHandler a)
        {
            mouseMove += a;
        }
        public void RemoveMouseMove(MouseEventHandler a)
        {
            mouseMove -= a;
        }
        private MouseEventHandler mouseUp;
        public void AddMouseUp(MouseEventHandler a)
        {
            mouseUp += a;
        }
        public void RemoveMouseUp(MouseEventHandler a)
        {
            mouseUp -= a;
        }
        private MouseEventHandler dragStarted;
        public void AddDragStarted(MouseEventHandler a)
        {
            dragStarted += a;
        }
        public void RemoveDragStarted(MouseEventHandler a)
        {
            dragStarted -= a;
        }
        private MouseEventHandler dragEnded;
        public void AddDragEnded(MouseEventHandler a)
        {
            dragEnded += a;
        }
        public void RemoveDragEnded(MouseEventHandler a)
        {
            dragEnded -= a;
        }

        private KeyEventHandler keyDown;
        public void AddKeyDown(KeyEventHandler a)
        {
            keyDown += a;
        }
        public void RemoveKeyDown(KeyEventHandler a)
        {
            keyDown -= a;
        }
        private KeyEventHandler keyUp;
        public void AddKeyUp(KeyEventHandler a)
        {
            keyUp += a;
        }
        public void RemoveKeyUp(KeyEventHandler a)
        {
            keyUp -= a;
        }
        private PreviewKeyDownEventHandler previewKeyDown;
        public void AddPreviewKeyDown(PreviewKeyDownEventHandler a)
        {
            previewKeyDown += a;
        }
        public void RemovePreviewKeyDown(PreviewKeyDownEventHandler a)
        {
            previewKeyDown -= a;
        }
        private EventHandler resized;
        public void AddResized(EventHandler a)
        {
            resized += a;
        }
        public void RemoveResized(EventHandler a)
        {
            resized -= a;
        }

        #endregion

        /// <summary>
        /// Parent to draw controls in the correct front-to-back order
        /// </summary>
        private VisualElement parent;
        public VisualElement Parent
        {
            get { return parent; }
            protected set { parent = value; }
        }

        /// <summary>
        /// Coordinates in visual
        /// </summary>
        public BoundingBox GetBounds()
        {
            return bounds;
        }
        /// <summary>
        /// Coordinates in visual
        /// </summary>
        public void SetBounds(BoundingBox a)
        {
            bounds = a;
            // Every bounds change, including the one made in the constructor, raises the resized
            // handlers through OnResize.
            OnResize();
        }

        private Cursor cursor;
        public Cursor GetCursor()
        {
            return cursor;
        }
        public void SetCursor(Cursor a)
        {
            cursor = a;
        }

        /// <summary>
        /// Set by OnDragStarted and cleared by OnDragEnded; OnMouseMove reads it so that a start or
        /// an end is raised only once per crossing of this element's bounds.
        /// </summary>
        protected bool isDragging;

        protected VisualElement(Viewport a, int b)
        {
            viewport = a;
            SetZIndex(b);
            children = new List<VisualElement>();
            Parent = null;
            SetCursor(Cursors.Default);

            // The default size is 100 by 100 at the origin until the owner calls SetBounds.
            SetBounds(new BoundingBox(0d, 0d, 100d, 100d));
        }

        /// <summary>
        /// Draws the child controls
        /// </summary>
        public virtual void Draw(Graphics a)
        {
            foreach (var control in children)
                control.Draw(a);
        }

        public virtual void OnMouseDown(MouseEventArgs a,
          MouseController b)
        {
            // change Location to this control's coordinates 
            var loc = viewport.ToLayerCoordinates(GetZIndex(), a.Location);
            // Walks backwards so the most recently added child, drawn on top, wins when children
            // overlap. The first hit takes the event and stops the search, so this element's own
            // handlers are not raised.
            for (var c = children.Count - 1; c >= 0; c--)
            {
                var b0 = children[c];
                if (b0.GetBounds().Contains(loc)) // if contain active control in the Hit-Area 
                {
                    b0.OnMouseDown(a, b);
                    return;
                }
            }
            RaiseMouseDown(a);
        }
        protected void RaiseMouseDown(MouseEventArgs a)
        {
            // Handler lists start out null, so each Raise method checks for null before invoking.
            if (mouseDown != null)
                mouseDown(this, a);
        }

        public virtual void OnMouseMove(MouseEventArgs a,
          MouseController b)
        {
            // change Location to this control's coordinates 
            var loc = viewport.ToLayerCoordinates(GetZIndex(), a.Location);

            for (var c = children.Count - 1; c >= 0; c--)
            {
                var b0 = children[c];
                if (b0.GetBounds().Contains(loc))
                {
                    b0.OnMouseMove(a, b);
                    return;
                }
            }
            // Reached only when no child contains the point. Entering this element's own bounds
            // starts a drag once, because the flag stops repeats on later moves; leaving the
            // bounds while the flag is set ends it. Moves passed to a child skip this step and
            // also skip this element's own mouseMove handlers.
            if (GetBounds().Contains(loc))
            {
                Cursor.Current = GetCursor();
                if (!isDragging)
                    OnDragStarted(a);
            }
            else if (isDragging)
                OnDragEnded(a);
            RaiseMouseMove(a);
        }

        public virtual void OnKeyDown(KeyEventArgs a)
        {
            // Children receive the key first, in the order they were added, and then this element
            // raises its own handlers. There is no focus or hit test, so each descendant reached
            // this way sees the key.
            foreach (var c in children)
                c.OnKeyDown(a);
            RaiseKeyDown(a);
        }

        public virtual void OnKeyUp(KeyEventArgs a)
        {
            foreach (var c in children)
                c.OnKeyUp(a);
            RaiseKeyUp(a);
        }

        public virtual void OnPreviewKeyDown(PreviewKeyDownEventArgs a)
        {
            foreach (var c in children)
                c.OnPreviewKeyDown(a);
            RaisePreviewKeyDown(a);
        }

        /// <summary>
        /// Forwards the press to the shared mouse controller. These helpers are for subclasses,
        /// since the routing in this class never calls them.
        /// </summary>
        protected void HandleMousePress(MouseEventArgs a, MouseController b)
        {
            b.MousePressed(a);
        }

        protected void HandleMouseRelease(MouseEventArgs a, MouseController b)
        {
            b.MouseReleased(a);
        }

        protected void RaiseMouseMove(MouseEventArgs a)
        {
            if (mouseMove != null)
                mouseMove(this, a);
        }

        public virtual void OnMouseUp(MouseEventArgs a)
        {
            // Unlike mouse down, mouse up is not hit-tested: every child and then this element
            // receive it, so a release outside an element still reaches it.
            foreach (var control in children)
                control.OnMouseUp(a);
            RaiseMouseUp(a);
        }
        protected void RaiseMouseUp(MouseEventArgs a)
        {
            if (mouseUp != null)
                mouseUp(this, a);
        }

        protected void RaisePreviewKeyDown(PreviewKeyDownEventArgs a)
        {
            if (previewKeyDown != null)
                previewKeyDown(this, a);
        }

        protected void RaiseKeyDown(KeyEventArgs a)
        {
            if (keyDown != null)
                keyDown(this, a);
        }
        protected void RaiseKeyUp(KeyEventArgs a)
        {
            if (keyUp != null)
                keyUp(this, a);
        }

        /// <summary>
        /// Sets the flag before raising the handlers, so a handler that reads isDragging already
        /// sees true.
        /// </summary>
        protected virtual void OnDragStarted(MouseEventArgs a)
        {
            isDragging = true;
            if (dragStarted != null)
                dragStarted(this, a);
        }
        protected virtual void OnDragEnded(MouseEventArgs a)
        {
            isDragging = false;
            if (dragEnded != null)
                dragEnded(this, a);
        }

        protected virtual void OnResize()
        {
            if (resized != null)
                resized(this, new EventArgs());
        }

        public void AddChild(VisualElement a)
        {
            children.Add(a);
            a.Parent = this;
        }

        public virtual void Dispose()
        {
            // Iterates from the end so that removing the current child does not shift the indices
            // still to be visited. Each child disposes its own subtree before it is removed.
            for (var a = children.Count - 1; a >= 0; a--)
            {
                var b = children[a];
                b.Dispose();
                children.Remove(b);
            }
        }
    }
}
