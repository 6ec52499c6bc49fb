/*
 * Turns a bitmap into a shape element that places the image on an area spanned by three corner
 * points. CreateImageShape derives a scale-and-offset matrix from those points, builds a
 * four-corner outline, and wraps a JPEG-encoded image object. When the pixel format carries alpha,
 * the image dictionary also gets a separate grayscale soft-mask stream, because JPEG data cannot
 * hold transparency. Encoding works on a copy of the source bitmap, and only that copy is
 * disposed.
 */
namespace ImageEncoding
{
	internal class ShapeImageBuilder
	{
		public Elements2.ShapeBase CreateImageShape(ParentTrees.ConstraintHost host, System.Drawing.Bitmap bitmap, Geometry4.Point2 origin, Geometry4.Point2 horizontalCorner, Geometry4.Point2 verticalCorner)
		{
			// Only scale and translation are set, with no skew terms. For origin (10,100),
			// horizontal corner (110,100) and vertical corner (10,40), the values are M11 = 100,
			// M22 = 60 and offset (10,40). A unit square therefore maps to x 10..110 and y
			// 40..100.
			Geometry.Matrices.Matrix transform = new Geometry.Matrices.Matrix
			{
				M11 = horizontalCorner.X - origin.X,
				M22 = origin.Y - verticalCorner.Y,
				OffsetX = origin.X,
				OffsetY = verticalCorner.Y
			};
			NodeSets.NodeSet outline = CreateOutline(host, origin, horizontalCorner, verticalCorner);
			PdfObjectBases.PdfObjectBase image = CreateImageObject(bitmap);
			App.Rendering.State.ElementGraphicsState state = new App.Rendering.State.ElementGraphicsState();
			return new StructureTreeNodes.StructureElementWrapper(host, transform, outline, state, (PdfWrappers.ObjectWrapper)(object)image);
		}

		private PdfObjectBases.PdfObjectBase CreateImageObject(System.Drawing.Bitmap source)
		{
			System.Drawing.Bitmap bitmap = null;
			try
			{
				// The copy lets the Dispose call after encoding release only this bitmap, leaving
				// the caller's bitmap intact.
				bitmap = new System.Drawing.Bitmap(source);
			}
			catch (System.Exception)
			{
			}
			// DeviceRGB, 8 bits per component and the DCTDecode filter describe the JPEG bytes
			// that are written into the stream below.
			App.Caching2.CacheKey colorSpace = App.Caching2.CacheKey.DeviceRGB;
			ObjectTree.TreeNode dictionary = new ObjectTree.TreeNode();
			dictionary.AddChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.XObject));
			dictionary.AddChild(App.Caching2.CacheKey.Subtype, new PdfNames.PdfName(App.Caching2.CacheKey.Image));
			dictionary.AddChild(App.Caching2.CacheKey.Width, new PdfIntegers.PdfInteger(bitmap.Width));
			dictionary.AddChild(App.Caching2.CacheKey.Height, new PdfIntegers.PdfInteger(bitmap.Height));
			dictionary.AddChild(App.Caching2.CacheKey.ColorSpace, new PdfNames.PdfName(colorSpace));
			dictionary.AddChild(App.Caching2.CacheKey.BitsPerComponent, new PdfIntegers.PdfInteger(8));
			dictionary.AddChild(App.Caching2.CacheKey.Filter, new PdfNames.PdfName(App.Caching2.CacheKey.DCTDecode));
			dictionary.AddChild(App.Caching2.CacheKey.Interpolate, new BooleanNodes.BooleanNode(false));
			// Alpha is checked on the bitmap before it is saved as JPEG, since the JPEG bytes drop
			// it and the mask must carry it instead.
			if (HasAlpha(bitmap))
			{
				PdfEncodedStreams.PdfEncodedStream mask = CreateSoftMask(bitmap);
				dictionary.AddChild(App.Caching2.CacheKey.SMask, mask);
			}
			System.Drawing.Imaging.ImageCodecInfo encoder = GetEncoder(System.Drawing.Imaging.ImageFormat.Jpeg);
			// Quality is a long-valued encoder parameter; 100 asks for the highest quality.
			System.Drawing.Imaging.EncoderParameter encoderParameter = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
			System.Drawing.Imaging.EncoderParameters encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
			encoderParameters.Param[0] = encoderParameter;
			Crypto.Core.ChunkedByteArray data;
			using (Buffers.ByteBuffer buffer = new Buffers.ByteBuffer(65536))
			{
				// The encoded JPEG bytes go into the buffer and are then moved into a chunked
				// array that becomes the stream data.
				bitmap.Save(buffer, encoder, encoderParameters);
				data = buffer.ToChunkedArray();
			}
			bitmap.Dispose();
			// Length records the compressed byte count, not width times height.
			dictionary.AddChild(App.Caching2.CacheKey.Length, new PdfIntegers.PdfInteger((int)data.Length));
			PdfEncodedStreams.PdfEncodedStream stream = new PdfEncodedStreams.PdfEncodedStream(data, dictionary);
			stream.FlushDecodedData();
			return PdfWrappers.ObjectWrapper.Wrap(Pdf.XObjects.ImageXObject.CreateFromPOS(stream));
		}

		/// <summary>
		/// Scans the installed encoders for one whose format GUID matches, and returns null if none
		/// does.
		/// </summary>
		private System.Drawing.Imaging.ImageCodecInfo GetEncoder(System.Drawing.Imaging.ImageFormat format)
		{
			System.Drawing.Imaging.ImageCodecInfo[] array = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			foreach (System.Drawing.Imaging.ImageCodecInfo imageCodecInfo in array)
			{
				if (imageCodecInfo.FormatID == format.Guid)
				{
					return imageCodecInfo;
				}
			}
			return null;
		}

		private PdfEncodedStreams.PdfEncodedStream CreateSoftMask(System.Drawing.Bitmap bitmap)
		{
			// The mask stream holds one alpha byte per pixel. Its dictionary repeats the image's
			// width and height so the mask lines up with the image pixel for pixel.
			PdfEncodedStreams.PdfEncodedStream stream = new PdfEncodedStreams.PdfEncodedStream(ExtractAlpha(bitmap), new Bindings.DeclarationNode(Symbols.ElementKind.Dictionary));
			stream.FlushDecodedData();
			ObjectTree.TreeNode dictionary = stream.GetStreamDictionary();
			dictionary.AddChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.XObject));
			dictionary.AddChild(App.Caching2.CacheKey.Subtype, new PdfNames.PdfName(App.Caching2.CacheKey.Image));
			dictionary.AddChild(App.Caching2.CacheKey.Width, new PdfIntegers.PdfInteger(bitmap.Width));
			dictionary.AddChild(App.Caching2.CacheKey.Height, new PdfIntegers.PdfInteger(bitmap.Height));
			dictionary.AddChild(App.Caching2.CacheKey.ColorSpace, new PdfNames.PdfName(App.Caching2.CacheKey.DeviceGray));
			dictionary.AddChild(App.Caching2.CacheKey.BitsPerComponent, new PdfIntegers.PdfInteger(8));
			return stream;
		}

		/// <summary>
		/// Builds a tightly packed alpha plane in row-major order, so pixel (row i, column j) lands
		/// at i*width+j. For example, with width 3, row 1, column 2 gives index 5. Returns null for
		/// pixel formats outside the two listed.
		/// </summary>
		private unsafe Crypto.Core.ChunkedByteArray ExtractAlpha(System.Drawing.Bitmap bitmap)
		{
			if (bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format16bppArgb1555 || bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
			{
				Crypto.Core.ChunkedByteArray data = new Crypto.Core.ChunkedByteArray((long)(bitmap.Width * bitmap.Height));
				System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
				System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);
				// For Format32bppArgb this is 32/8 = 4 bytes per pixel.
				int bytesPerPixel = System.Drawing.Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;
				System.Drawing.Imaging.PixelFormat pixelFormat = bitmap.PixelFormat;
				int width = bitmapData.Width;
				int height = bitmapData.Height;
				int stride = bitmapData.Stride;
				System.IntPtr scan0 = bitmapData.Scan0;
				for (int i = 0; i < height; i++)
				{
					// Rows are addressed through the stride, because each bitmap row may be padded
					// beyond width*bytesPerPixel.
					byte* row = (byte*)scan0.ToPointer() + i * stride;
					for (int j = 0; j < width; j++)
					{
						byte alpha;
						if (pixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
						{
							// Format32bppArgb is laid out in memory as B, G, R, A, so offset 3
							// within each pixel is the alpha byte.
							alpha = row[j * bytesPerPixel + 3];
						}
						else
						{
							throw new System.NotSupportedException();
						}
						data[i * width + j] = alpha;
					}
				}
				// Releases the lock taken by LockBits before the data is returned.
				bitmap.UnlockBits(bitmapData);
				return data;
			}
			return null;
		}

		private bool HasAlpha(System.Drawing.Bitmap bitmap)
		{
			return System.Drawing.Image.IsAlphaPixelFormat(bitmap.PixelFormat);
		}

		private NodeSets.NodeSet CreateOutline(ParentTrees.ConstraintHost host, Geometry4.Point2 origin, Geometry4.Point2 horizontalCorner, Geometry4.Point2 verticalCorner)
		{
			// The fourth corner completes the parallelogram: horizontalCorner plus (verticalCorner
			// minus origin). For example, (110,100) plus (0,-60) gives (110,40).
			Geometry4.Point2 oppositeCorner = new Geometry4.Point2(horizontalCorner.X + (verticalCorner.X - origin.X), horizontalCorner.Y - (origin.Y - verticalCorner.Y));
			ShapeFeatures.Feature feature = new ShapeFeatures.Feature(origin);
			// Corners are added in the order origin, horizontal, opposite, vertical, so the
			// outline walks the perimeter without crossing itself.
			feature.GetStyle().AddElement(new ReferenceProxies.ReferenceProxy(horizontalCorner));
			feature.GetStyle().AddElement(new ReferenceProxies.ReferenceProxy(oppositeCorner));
			feature.GetStyle().AddElement(new ReferenceProxies.ReferenceProxy(verticalCorner));
			feature.SetIsVisible(true);
			App.Geometry2.BoundsCalculator bounds = new App.Geometry2.BoundsCalculator();
			bounds.GetItems().Add(feature);
			ShapeModes.ShapeMode mode = new ShapeModes.ShapeMode();
			// The outline is a path shape with a default matrix and empty node set. Its geometry
			// comes from the bounds calculator, which holds the feature.
			NodeEntries.NodeEntry entry = new NodeEntries.NodeEntry((Elements2.ShapeBase)new PathShapes.PathShape(host, new Geometry.Matrices.Matrix(), new NodeSets.NodeSet(), mode, bounds), default(NodeTags.NodeTag));
			NodeSets.NodeSet result = new NodeSets.NodeSet();
			result.Entries().Add(entry);
			return result;
		}
	}
}
