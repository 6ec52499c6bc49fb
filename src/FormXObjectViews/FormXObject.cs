/*
 * Wraps a PDF stream as a form XObject and exposes its resources, bounding box, matrix,
 * structure-parent entries and data through members that read and write the underlying stream on
 * every call, wrapping non-null values on the way out and unwrapping them on the way in. Wrap
 * keeps one wrapper per stream by storing it on the stream itself. The appearance tree is built
 * lazily from the stream data by a content processor and then cached. Edits to that tree's
 * dictionary are forwarded to subscribers of the changed event, which are added and removed
 * without locks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using binTBmD8NbKkWyB6I1q;
using ContainerModels;
using ContainerSources;
using DataModels;
using dFHbVXIJnnmBq0kaf0g;
using dujDrSordUp2gUuIj1y;
using RectangleObjects;
using iMuurcI3HaWTjeTxpkC;
using kORXgcOqUmK7Ah5WYG8;
using PdfFontInfo;
using PdfObjects;
using PdfStreams;
using ResourceHolders;
using ResourceModels;
using Ri12cvDR8MAxkTiGxvC;
using StructTreeNodes;
using TVnW7LDrloneMr89lIR;
using v4IpP17JPSsxtSf1Mw2;

namespace FormXObjectViews
{
    internal class FormXObject : PdfObjectWrapper, IXObject, IResourceHolder
    {
        [SpecialName]
        public void AddChangedHandler(ChangedEventHandler handler)
        {
            // Lock-free subscribe: the combined delegate is stored only if the field still holds
            // the value it was built from; if another thread changed it in between, the loop
            // retries with the newer value so no subscription is lost.
            ChangedEventHandler previous = changed;
            ChangedEventHandler current;
            do
            {
                current = previous;
                ChangedEventHandler value = (ChangedEventHandler)Delegate.Combine(current, handler);
                previous = Interlocked.CompareExchange<ChangedEventHandler>(ref changed, value, current);
            }
            while (!ReferenceEquals(previous, current));
        }

        [SpecialName]
        public void RemoveChangedHandler(ChangedEventHandler handler)
        {
            // Same retry loop as AddChangedHandler but using Delegate.Remove, which leaves the
            // list as it was when the handler is not subscribed.
            ChangedEventHandler previous = changed;
            ChangedEventHandler current;
            do
            {
                current = previous;
                ChangedEventHandler value = (ChangedEventHandler)Delegate.Remove(current, handler);
                previous = Interlocked.CompareExchange<ChangedEventHandler>(ref changed, value, current);
            }
            while (!ReferenceEquals(previous, current));
        }

        public static FormXObject Wrap(PdfStream stream)
        {
            // Reuses a wrapper already attached to the stream, so repeated calls for the same
            // stream give the same object, with its cached appearance and its subscribers.
            if (stream.GetWrapper() == null)
            {
                stream.SetWrapper(new FormXObject(stream));
            }
            return (FormXObject)stream.GetWrapper();
        }

        public static FormXObject CreateNew()
        {
            return FormXObject.Wrap(PdfStream.Create());
        }

        private FormXObject(PdfStream stream) : base(stream)
        {
        }

        [SpecialName]
        public PdfStream GetNativeStream()
        {
            return (PdfStream)inner;
        }

        public ResourceCollection Resources
        {
            get
            {
                // Each read wraps the stream's current Resources afresh; null means the stream has
                // none, and assigning null removes the entry.
                if (GetNativeStream().Resources != null)
                {
                    return ResourceCollection.Wrap(GetNativeStream().Resources);
                }
                return null;
            }
            set
            {
                GetNativeStream().Resources = ((value == null) ? null : value.GetCore());
            }
        }

        [SpecialName]
        public DataSource GetObjectId()
        {
            return GetNativeStream().GetData();
        }

        [SpecialName]
        public void SetObjectId(DataSource objectId)
        {
            // Null is rejected explicitly, so this setter cannot clear the stream's data.
            if (objectId == null)
            {
                throw new NullReferenceException();
            }
            GetNativeStream().SetData(objectId);
        }

        [SpecialName]
        public StructTreeNode GetAppearance()
        {
            BuildAppearance();
            return appearance;
        }

        [SpecialName]
        public PdfRectangle GetBBox()
        {
            if (GetNativeStream().BBox != null)
            {
                return PdfRectangle.Wrap(GetNativeStream().BBox);
            }
            return null;
        }

        [SpecialName]
        public void SetBBox(PdfRectangle box)
        {
            GetNativeStream().BBox = ((box == null) ? null : box.GetCore());
        }

        public PdfMatrix Matrix
        {
            get
            {
                if (GetNativeStream().Matrix != null)
                {
                    return PdfMatrix.Wrap(GetNativeStream().Matrix);
                }
                return null;
            }
            set
            {
                GetNativeStream().Matrix = ((value == null) ? null : value.GetCore());
            }
        }

        public int? StructParents
        {
            get
            {
                if (GetNativeStream().StructParents != null)
                {
                    return new int?(GetNativeStream().StructParents.AsInteger().GetValue());
                }
                return null;
            }
            set
            {
                if (value == null)
                {
                    GetNativeStream().StructParents = null;
                    return;
                }
                // An existing integer object is updated in place, so anything else holding it sees
                // the new value; null removes the entry, and only a missing entry gets a new
                // IntegerValue.
                if (GetNativeStream().StructParents != null)
                {
                    GetNativeStream().StructParents.AsInteger().SetValue(value.Value);
                    return;
                }
                GetNativeStream().StructParents = IntegerValue.Create(value.Value);
            }
        }

        public int? StructParent
        {
            get
            {
                if (GetNativeStream().StructParent != null)
                {
                    return new int?(GetNativeStream().StructParent.AsInteger().GetValue());
                }
                return null;
            }
            set
            {
                if (value == null)
                {
                    GetNativeStream().StructParent = null;
                    return;
                }
                if (GetNativeStream().StructParent != null)
                {
                    GetNativeStream().StructParent.AsInteger().SetValue(value.Value);
                    return;
                }
                GetNativeStream().StructParent = IntegerValue.Create(value.Value);
            }
        }

        [SpecialName]
        public override bool IsStream()
        {
            return true;
        }

        public void BuildAppearance()
        {
            // Builds only while nothing is cached, so later changes to the data, Resources or
            // StructParents are not reflected once the tree exists. A stream without data is
            // processed as a new DataSource(0L).
            if (this.appearance == null)
            {
                ContentWriter contentWriter = ContentWriterFactory.Create(new DataStream(this.GetObjectId() ?? new DataSource(0L)));
                StructTreeBuilder builder = new StructTreeBuilder(this.Resources, this.StructParents);
                ContentProcessor.GetInstance().Process(contentWriter, builder);
                this.appearance = builder.GetResult();
                // Subscribing after the build means edits to the built tree's dictionary raise
                // this object's changed event, with this wrapper as the sender.
                this.appearance.GetDictionary().AddChangedHandler(new ContainerCopyHandler(this.OnAppearanceChanged));
            }
        }

        private void OnAppearanceChanged(Container oldValue, Container newValue)
        {
            RaiseChanged();
        }

        private void RaiseChanged()
        {
            if (changed != null)
            {
                changed(this);
            }
        }

        private ChangedEventHandler changed;

        private StructTreeNode appearance;
    }
}
