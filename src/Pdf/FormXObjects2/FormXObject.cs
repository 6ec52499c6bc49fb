/*
 * FormXObject wraps a raw form XObject, one instance per raw object held in its tag, and exposes
 * its entries as nullable properties that write straight through. The content tree is built lazily
 * by EnsureContent. It parses the bytes returned by GetObjectId, interprets them with the current
 * resources and StructParents, and caches the result. It then subscribes to the tree's
 * ContentChanged, so any edit to the tree raises this object's changed handlers. Dispose removes
 * that subscription.
 */
namespace Pdf.FormXObjects2
{
    using System;
    internal class FormXObject : PdfObjectBases.PdfObjectBase, StructParentsOwners.IStructParentsOwner, PageResources.IResourceHolder, IDisposable
    {
        /// <summary>
        /// Multicast list of change handlers. It is replaced as a whole by the compare-and-swap
        /// loops below, never changed in place.
        /// </summary>
        private FormActions.FormActionHandler changed;
        private PdfStructureTree.StructureElement content;
        public void AddChangedHandler(FormActions.FormActionHandler handler)
        {
            FormActions.FormActionHandler current = this.changed;
            FormActions.FormActionHandler expected;
            do
            {
                expected = current;
                FormActions.FormActionHandler combined = (FormActions.FormActionHandler)Delegate.Combine(expected, handler);
                // Publishes the combined list only if the field still holds the snapshot it was
                // built from. Otherwise the loop retries with the value just read, so a handler
                // added by another thread at the same time is not lost.
                current = System.Threading.Interlocked.CompareExchange<FormActions.FormActionHandler>(ref this.changed, combined, expected);
            } while ((object)current != (object)expected);
        }
        public void RemoveChangedHandler(FormActions.FormActionHandler handler)
        {
            FormActions.FormActionHandler current = this.changed;
            FormActions.FormActionHandler expected;
            do
            {
                expected = current;
                // Delegate.Remove drops the last matching occurrence of handler; if there is no
                // match, the list is republished unchanged.
                FormActions.FormActionHandler remaining = (FormActions.FormActionHandler)Delegate.Remove(expected, handler);
                current = System.Threading.Interlocked.CompareExchange<FormActions.FormActionHandler>(ref this.changed, remaining, expected);
            } while ((object)current != (object)expected);
        }
        public static FormXObject Wrap(Pdf.FormXObjects.FormXObject rawObject)
        {
            if (rawObject.GetTag() == default)
            {
                // Creates and stores the wrapper only on the first call for this raw object; later
                // calls return the same instance and its cached content.
                rawObject.SetTag(new FormXObject(rawObject));
            }
            return (FormXObject)rawObject.GetTag();
        }
        public static FormXObject Create()
        {
            return FormXObject.Wrap(Pdf.FormXObjects.FormXObject.CreateDefault2());
        }
        private FormXObject(Pdf.FormXObjects.FormXObject rawObject)
            : base(rawObject)
        {
        }
        public Pdf.FormXObjects.FormXObject GetRawObject()
        {
            return (Pdf.FormXObjects.FormXObject)this.wrappedDictionary;
        }
        public App.Document.ResourceCache Resources
        {
            get
            {
                // A new ResourceCache wrapper is obtained on each get. Setting null removes the
                // raw Resources entry.
                if (this.GetRawObject().Resources is not null)
                {
                    return App.Document.ResourceCache.Wrap(this.GetRawObject().Resources);
                }
                return default;
            }
            set
            {
                this.GetRawObject().Resources = value?.GetResourceDictionary();
            }
        }
        public Crypto.Core.ChunkedByteArray GetObjectId()
        {
            return this.GetRawObject().GetObjectId();
        }
        public void SetObjectId(Crypto.Core.ChunkedByteArray objectId)
        {
            // Null throws before the raw object is touched. The content tree already built is not
            // rebuilt from the new bytes.
            this.GetRawObject().SetObjectId(objectId ?? throw new NullReferenceException());
        }
        public PdfStructureTree.StructureElement GetContentStream()
        {
            this.EnsureContent();
            return this.content;
        }
        public App.Geometry.Rectangle2 GetBBox()
        {
            if (this.GetRawObject().BBox is not null)
            {
                return App.Geometry.Rectangle2.Wrap(this.GetRawObject().BBox);
            }
            return default;
        }
        public void SetBBox(App.Geometry.Rectangle2 box)
        {
            this.GetRawObject().BBox = box?.GetInner();
        }
        public PdfMatrix Matrix
        {
            get
            {
                if (this.GetRawObject().Matrix is not null)
                {
                    return PdfMatrix.Wrap(this.GetRawObject().Matrix);
                }
                return default;
            }
            set
            {
                this.GetRawObject().Matrix = value?.GetInner();
            }
        }
        public System.Int32? StructParents
        {
            get
            {
                if (this.GetRawObject().StructParents is not null)
                {
                    return this.GetRawObject().StructParents.GetInteger().GetIntValue();
                }
                return default;
            }
            set
            {
                // Null removes the entry. If a number object already exists it is updated in
                // place, so anything holding it sees the new value; otherwise a new integer object
                // is created.
                if (value is null)
                {
                    this.GetRawObject().StructParents = null;
                }
                else if (this.GetRawObject().StructParents is not null)
                {
                    this.GetRawObject().StructParents.GetInteger().SetIntValue(value.Value);
                }
                else
                {
                    this.GetRawObject().StructParents = PdfIntegerNumbers.PdfIntegerNumber.FromInt(value.Value);
                }
            }
        }
        public System.Int32? StructParent
        {
            get
            {
                if (this.GetRawObject().StructParent is not null)
                {
                    return this.GetRawObject().StructParent.GetInteger().GetIntValue();
                }
                return default;
            }
            set
            {
                // Follows the same three cases as StructParents, but on the singular StructParent
                // entry.
                if (value is null)
                {
                    this.GetRawObject().StructParent = null;
                }
                else if (this.GetRawObject().StructParent is not null)
                {
                    this.GetRawObject().StructParent.GetInteger().SetIntValue(value.Value);
                }
                else
                {
                    this.GetRawObject().StructParent = PdfIntegerNumbers.PdfIntegerNumber.FromInt(value.Value);
                }
            }
        }
        public override System.Boolean IsDictionary()
        {
            return true;
        }
        public void EnsureContent()
        {
            if (this.content is null)
            {
                // When GetObjectId returns null, an empty byte array is parsed instead.
                Crypto.Core.ChunkedByteArray data = this.GetObjectId() ?? new Crypto.Core.ChunkedByteArray(0L);
                App.Items.ItemList operations = PdfContentParsing.ContentStreamParser.ReadOperations(new Buffers.ByteBuffer(data));
                // Resources and StructParents are read only now, at build time; later changes to
                // them do not rebuild the cached content.
                App.Rendering.Tree.ContentTreeBuilder builder = new App.Rendering.Tree.ContentTreeBuilder(this.Resources, this.StructParents);
                ContentInterpretation.OperatorInterpreter.GetInstance().Process(operations, builder);
                this.content = builder.Document();
                // This subscription routes every edit to the tree into RaiseChanged; Dispose
                // removes it.
                this.content.GetOwnerTree().ContentChanged += this.OnContentChanged;
            }
        }
        private void OnContentChanged(PdfTextLayout.ContentContainer sender, PdfTextLayout.ContentContainer container)
        {
            this.RaiseChanged();
        }
        private void RaiseChanged()
        {
            // The field is read once by the null-conditional call, and this object is passed to
            // every handler as the sender.
            this.changed?.Invoke(this);
        }
        public void Dispose()
        {
            // If the content was never built there is no subscription to remove. The built content
            // itself stays cached.
            if (this.content is not null)
            {
                this.content.GetOwnerTree().ContentChanged -= this.OnContentChanged;
            }
            GC.SuppressFinalize(this);
        }
    }
}
