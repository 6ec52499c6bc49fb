using System.Collections.Generic;
using Runtime;

namespace PageTreeNodes
{
    internal abstract class PdfObjectBase
    {
        #region Public Members

        /// <summary>
        /// Gets the parent of this element.
        /// </summary>
        /// <value>The parent of the object.</value>
        public PdfObjectBase Parent { get; set; }

        /// <summary>
        /// Clears events from the tallcomponent document.
        /// </summary>
        public virtual void Refresh()
        {
            // Null entries are skipped. A child added twice is refreshed twice, because AddChild
            // does not check for duplicates.
            foreach (var e in _Children)
            {
                e?.Refresh();
            }
        }

        /// <summary>
        /// Writes the pending changes of the registered children back, as Refresh reaches them.
        /// </summary>
        public virtual void ApplyChanges()
        {
            foreach (var e in _Children)
            {
                e?.ApplyChanges();
            }
        }

        #endregion // Public Members

        #region Construction

        private readonly List<PdfObjectBase> _Children;
        /// <summary>
        /// Sets the child's Parent and records it so Refresh reaches it. RemoveChild only takes it
        /// out of the list.
        /// </summary>
        internal void AddChild(PdfObjectBase child)
        {
            child.Parent = this;
            _Children.Add(child);
        }

        internal void RemoveChild(PdfObjectBase child)
        {
            _Children.Remove(child);
        }

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="PdfObjectBase"/> class.
        /// </summary>
        protected PdfObjectBase()
        {
            // Ensure TX initialization is correct
            StartupController.Initialize();
            _Children = new List<PdfObjectBase>();
        }
        #endregion // Construction
    }
}
