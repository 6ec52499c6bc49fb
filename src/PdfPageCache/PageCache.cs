/*
 * Renders pages of a rasterizer document into System.Drawing bitmaps at 300 dpi and keeps each
 * successful result in a dictionary keyed by page index, so a page is rendered again only if its
 * earlier render failed. A failed render returns null and stores nothing. The class also holds a
 * fixed-size entry array read through a circular index measured back from _head.
 */
namespace PdfPageCache
{
	internal partial class PageCache
	{
		private readonly TallComponents.PDF.Rasterizer.Document _document;

		private readonly int _head;

		private readonly PageEntry[] _entries;

		private readonly System.Collections.Generic.Dictionary<int, System.Drawing.Bitmap> _bitmaps;

		private int _capacity;

		private int _count;

		public PageCache(TallComponents.PDF.Rasterizer.Document document, int capacity)
		{
			// A positive capacity also keeps the modulo in the indexer from dividing by zero.
			if (capacity <= 0)
			{
				throw new System.ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693336950), ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049606701));
			}
			Capacity = capacity;
			_entries = new PageEntry[capacity];
			_bitmaps = new System.Collections.Generic.Dictionary<int, System.Drawing.Bitmap>();
			_document = document;
		}

		public int Capacity
		{
			get
			{
				return _capacity;
			}
			private set
			{
				_capacity = value;
			}
		}

		public int Count
		{
			get
			{
				return _count;
			}
			private set
			{
				_count = value;
			}
		}

		public System.Drawing.Bitmap GetBitmap(int pageIndex)
		{
			System.Drawing.Bitmap value;
			if (!_bitmaps.TryGetValue(pageIndex, out value))
			{
				value = LoadBitmap(pageIndex);
			}
			return value;
		}

		private System.Drawing.Bitmap LoadBitmap(int pageIndex)
		{
			try
			{
				System.Drawing.Bitmap bitmap = RenderPage(pageIndex);
				_bitmaps.Add(pageIndex, bitmap);
				return bitmap;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		private System.Drawing.Bitmap RenderPage(int pageIndex)
		{
			TallComponents.PDF.Rasterizer.Page page = _document.Pages[pageIndex];
			// Page sizes are in points (72 per inch). A 612-point width gives 612/72*300 = 2550
			// pixels, with any fraction truncated by the cast.
			SkiaSharp.SKBitmap sKBitmap = new SkiaSharp.SKBitmap((int)(page.Width / 72.0 * 300.0), (int)(page.Height / 72.0 * 300.0), false);
			// The scale passed is pixels per point, for example 2550/612 ≈ 4.17.
			SkiaSharp.SKMatrix matrix = InstanceHolder36.Invoke(page, sKBitmap.Width / (float)page.Width, 0f, 0f, default(TallComponents.PDF.Rasterizer.PageBoundary), InstanceHolder36.Slot1);
			PageRenderHolder.Invoke(page, sKBitmap, matrix, null, null, PageRenderHolder.Instance);
			return SkiaSharp.Views.Desktop.Extensions.ToBitmap(sKBitmap);
		}

		public PageEntry this[int index]
		{
			get
			{
				if (index < 0 || index >= Count)
				{
					throw new System.IndexOutOfRangeException();
				}
				// Index 0 is the entry Count places before _head. Adding Capacity and taking the
				// modulo again keeps the result non-negative, since C# % can return negatives. For
				// example, with head 1, Count 3, Capacity 4 and index 0: (1-3)%4 = -2, then
				// (-2+4)%4 = 2.
				int num = ((_head - Count + index) % Capacity + Capacity) % Capacity;
				return _entries[num];
			}
			set
			{
			}
		}

		public double GetPageHeight(int pageIndex)
		{
			return _document.Pages[pageIndex].Height;
		}

		public TallComponents.PDF.Rasterizer.Page GetPage(int pageIndex)
		{
			return _document.Pages[pageIndex];
		}
	}
}
