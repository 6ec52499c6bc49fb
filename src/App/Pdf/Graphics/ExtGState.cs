/*
 * ExtGState gives typed read and write access to the entries of one ExtGStateDictionary, which
 * holds all scalar state. Number, integer and boolean entries are read straight from the
 * dictionary's nodes. A setter removes the entry when given null, creates a node when the entry is
 * absent, and otherwise changes the existing node in place. Composite entries such as the dash
 * pattern, font, halftone, soft mask and transfer function are wrapped when first read and cached
 * in fields. Their setters replace both the cache and the dictionary entry together. Setters that
 * check ranges throw before any write, so the dictionary is left unchanged on bad input.
 */
using System;
using App.Caching2;
using App.GraphicStates;
using Pdf.GraphicsState;
using FunctionDictionaries;
using Naming;
using Numbers;
using PdfBooleans;
using PdfFunctions;
using PdfIntegerNumbers;
using FontSettingWrappers;
using Values;

namespace App.Pdf.Graphics
{
	internal class ExtGState
	{
		/// <summary>
		/// Cached wrapper built on the first GetDashPattern call and replaced by SetDashPattern;
		/// the other wrapper fields below follow the same pattern for their entries.
		/// </summary>
		private LineDashPattern dashPattern;

		private FontSettingWrapper font;

		private Halftone halftone;

		private SoftMask softMask;

		private BlackGeneration blackGeneration;

		private UndercolorRemoval undercolorRemoval;

		private BlendMode blendMode;

		private TransferFunction transferFunction;

		/// <summary>
		/// Backing dictionary that every getter and setter goes through; scalar values are not
		/// copied into fields, so the dictionary is their only store.
		/// </summary>
		private global::Pdf.GraphicsState.ExtGStateDictionary dictionary;

		/// <summary>
		/// Wraps an existing dictionary, so setters change that same object and its other holders
		/// see the changes.
		/// </summary>
		internal ExtGState(global::Pdf.GraphicsState.ExtGStateDictionary dictionary)
		{
			this.dictionary = dictionary;
		}

		/// <summary>
		/// Starts from an empty dictionary, so every getter returns null until the matching setter
		/// has been called.
		/// </summary>
		public ExtGState()
		{
			dictionary = global::Pdf.GraphicsState.ExtGStateDictionary.CreateEmpty();
		}

		public global::Pdf.GraphicsState.ExtGStateDictionary GetDictionary()
		{
			return dictionary;
		}

		private void SetDictionary(global::Pdf.GraphicsState.ExtGStateDictionary value)
		{
			dictionary = value;
		}

		public double? GetLineWidth()
		{
			if (GetDictionary().LineWidth != null)
			{
				return GetDictionary().LineWidth.Number.GetDoubleValue();
			}
			return null;
		}

		/// <summary>
		/// Null removes the entry. A negative width throws, while zero is accepted: 0.0 is stored
		/// and -0.5 throws.
		/// </summary>
		public void SetLineWidth(double? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().LineWidth = null;
				return;
			}
			double? width = value;
			double minimum = 0.0;
			if (width.GetValueOrDefault() < minimum && width.HasValue)
			{
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(51378));
			}
			if (GetDictionary().LineWidth == null)
			{
				GetDictionary().LineWidth = NumberNode.FromDouble(value.Value);
			}
			else
			{
				// The existing node is updated rather than replaced, so any other reference to
				// that node sees the new width.
				GetDictionary().LineWidth.Number.SetDoubleValue(value.Value);
			}
		}

		public LineCapStyle? GetLineCap()
		{
			if (GetDictionary().LineCap != null)
			{
				// Casting an int to an enum does not check it, so a stored integer with no named
				// LineCapStyle member comes back as an unnamed enum value.
				return (LineCapStyle?)GetDictionary().LineCap.GetInteger().GetIntValue();
			}
			return null;
		}

		/// <summary>
		/// A value is stored as its integer. A present node is rewritten in place, and a missing
		/// one is created.
		/// </summary>
		public void SetLineCap(LineCapStyle? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().LineCap = null;
			}
			else if (GetDictionary().LineCap == null)
			{
				GetDictionary().LineCap = PdfIntegerNumber.FromInt((int)value.Value);
			}
			else
			{
				GetDictionary().LineCap.GetInteger().SetIntValue((int)value.Value);
			}
		}

		public LineJoinStyle? GetLineJoin()
		{
			if (GetDictionary().LineJoin != null)
			{
				// Same unchecked int-to-enum cast as the line cap.
				return (LineJoinStyle?)GetDictionary().LineJoin.GetInteger().GetIntValue();
			}
			return null;
		}

		public void SetLineJoin(LineJoinStyle? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().LineJoin = null;
			}
			else if (GetDictionary().LineJoin == null)
			{
				GetDictionary().LineJoin = PdfIntegerNumber.FromInt((int)value.Value);
			}
			else
			{
				GetDictionary().LineJoin.GetInteger().SetIntValue((int)value.Value);
			}
		}

		public double? GetMiterLimit()
		{
			if (GetDictionary().MiterLimit != null)
			{
				return GetDictionary().MiterLimit.Number.GetDoubleValue();
			}
			return null;
		}

		/// <summary>
		/// The miter limit must be strictly positive: 0.0 throws, while 1.0 is stored.
		/// </summary>
		public void SetMiterLimit(double? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().MiterLimit = null;
				return;
			}
			double? limit = value;
			double minimum = 0.0;
			if (limit.GetValueOrDefault() <= minimum && limit.HasValue)
			{
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(51460));
			}
			if (GetDictionary().MiterLimit == null)
			{
				GetDictionary().MiterLimit = NumberNode.FromDouble(value.Value);
			}
			else
			{
				GetDictionary().MiterLimit.Number.SetDoubleValue(value.Value);
			}
		}

		/// <summary>
		/// When the entry is absent, null is returned and the cache is left untouched. Otherwise
		/// the wrapper is built once and the same instance is returned on later calls.
		/// </summary>
		public LineDashPattern GetDashPattern()
		{
			if (GetDictionary().DashPattern == null)
			{
				return null;
			}
			dashPattern ??= new LineDashPattern(GetDictionary().DashPattern);
			return dashPattern;
		}

		public void SetDashPattern(LineDashPattern value)
		{
			dashPattern = value;
			// Null clears the dictionary entry along with the cache. Otherwise the wrapper's pair
			// array becomes the dictionary's value.
			GetDictionary().DashPattern = value?.GetPairArray();
		}

		/// <summary>
		/// Maps the entry's name symbol to one of four kinds. A name that matches none of them
		/// throws rather than returning null.
		/// </summary>
		public RenderingIntentKind? GetRenderingIntent()
		{
			if (GetDictionary().RenderingIntent == null)
			{
				return null;
			}
			if (GetDictionary().RenderingIntent.Value.Symbol == CacheKey.RelativeColorimetric)
			{
				return RenderingIntentKind.Relative;
			}
			if (GetDictionary().RenderingIntent.Value.Symbol == CacheKey.AbsoluteColorimetric)
			{
				return RenderingIntentKind.Absolute;
			}
			if (GetDictionary().RenderingIntent.Value.Symbol == CacheKey.Saturation)
			{
				return RenderingIntentKind.Saturation;
			}
			if (GetDictionary().RenderingIntent.Value.Symbol == CacheKey.Perceptual)
			{
				return RenderingIntentKind.Perceptual;
			}
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(51534));
		}

		/// <summary>
		/// A value outside the four named kinds matches no branch, so the existing entry is kept as
		/// it was.
		/// </summary>
		public void SetRenderingIntent(RenderingIntentKind? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().RenderingIntent = null;
			}
			else if (value == RenderingIntentKind.Relative)
			{
				GetDictionary().RenderingIntent = NameWrapper.FromKey(CacheKey.RelativeColorimetric);
			}
			else if (value == RenderingIntentKind.Absolute)
			{
				GetDictionary().RenderingIntent = NameWrapper.FromKey(CacheKey.AbsoluteColorimetric);
			}
			else if (value == RenderingIntentKind.Saturation)
			{
				GetDictionary().RenderingIntent = NameWrapper.FromKey(CacheKey.Saturation);
			}
			else if (value == RenderingIntentKind.Perceptual)
			{
				GetDictionary().RenderingIntent = NameWrapper.FromKey(CacheKey.Perceptual);
			}
		}

		/// <summary>
		/// Booleans use the same absent, null, create or update-in-place scheme as the numeric
		/// entries.
		/// </summary>
		public bool? GetStrokeOverprint()
		{
			if (GetDictionary().OverprintStroke != null)
			{
				return GetDictionary().OverprintStroke.GetBoolean().GetValue();
			}
			return null;
		}

		public void SetStrokeOverprint(bool? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().OverprintStroke = null;
			}
			else if (GetDictionary().OverprintStroke == null)
			{
				GetDictionary().OverprintStroke = PdfBooleanObject.FromBool(value.Value);
			}
			else
			{
				GetDictionary().OverprintStroke.GetBoolean().SetValue(value.Value);
			}
		}

		public bool? GetFillOverprint()
		{
			if (GetDictionary().OverprintFill != null)
			{
				return GetDictionary().OverprintFill.GetBoolean().GetValue();
			}
			return null;
		}

		public void SetFillOverprint(bool? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().OverprintFill = null;
			}
			else if (GetDictionary().OverprintFill == null)
			{
				GetDictionary().OverprintFill = PdfBooleanObject.FromBool(value.Value);
			}
			else
			{
				GetDictionary().OverprintFill.GetBoolean().SetValue(value.Value);
			}
		}

		public OverprintMode? GetOverprintMode()
		{
			if (GetDictionary().OverprintMode != null)
			{
				// The integer read back is cast to OverprintMode without a range check.
				return (OverprintMode?)GetDictionary().OverprintMode.GetInteger().GetIntValue();
			}
			return null;
		}

		public void SetOverprintMode(OverprintMode? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().OverprintMode = null;
			}
			else if (GetDictionary().OverprintMode == null)
			{
				GetDictionary().OverprintMode = PdfIntegerNumber.FromInt((int)value.Value);
			}
			else
			{
				GetDictionary().OverprintMode.GetInteger().SetIntValue((int)value.Value);
			}
		}

		/// <summary>
		/// Returns null when the entry is missing and also when it exists but holds no inner font.
		/// </summary>
		public FontSettingWrapper Font
		{
			get
			{
				if (GetDictionary().Font == null || GetDictionary().Font.Font == null)
				{
					return null;
				}
				font ??= new FontSettingWrapper(GetDictionary().Font);
				return font;
			}
			set
			{
				font = value;
				// The wrapper's Source object, not a copy, is written to the dictionary.
				GetDictionary().Font = value?.Source;
			}
		}

		public BlackGeneration GetBlackGeneration()
		{
			if (GetDictionary().BlackGeneration == null)
			{
				return null;
			}
			// A PdfFunction entry is wrapped as a function. Any other entry is cast to
			// NameWrapper, and that cast throws InvalidCastException if the entry is neither.
			return blackGeneration ?? (blackGeneration = ((!((object)GetDictionary().BlackGeneration is PdfFunction)) ? new BlackGeneration((NameWrapper)(object)GetDictionary().BlackGeneration) : new BlackGeneration((PdfFunction)(object)GetDictionary().BlackGeneration)));
		}

		public void SetBlackGeneration(BlackGeneration value)
		{
			blackGeneration = value;
			GetDictionary().BlackGeneration = value?.GetValue();
		}

		public UndercolorRemoval GetUndercolorRemoval()
		{
			if (GetDictionary().UndercolorRemoval == null)
			{
				return null;
			}
			// Same two-way choice as black generation: a function entry or a name entry.
			return undercolorRemoval ?? (undercolorRemoval = ((!((object)GetDictionary().UndercolorRemoval is PdfFunction)) ? new UndercolorRemoval((NameWrapper)(object)GetDictionary().UndercolorRemoval) : new UndercolorRemoval((PdfFunction)(object)GetDictionary().UndercolorRemoval)));
		}

		public void SetUndercolorRemoval(UndercolorRemoval value)
		{
			undercolorRemoval = value;
			GetDictionary().UndercolorRemoval = value?.GetValue();
		}

		public TransferFunction TransferFunction
		{
			get
			{
				if (GetDictionary().TransferFunction == null)
				{
					return null;
				}
				// The function form is recognised by FunctionDictionary rather than PdfFunction.
				// Anything else is cast to a name.
				return transferFunction ?? (transferFunction = ((!((object)GetDictionary().TransferFunction is FunctionDictionary)) ? new TransferFunction((NameWrapper)(object)GetDictionary().TransferFunction) : new TransferFunction((FunctionDictionary)(object)GetDictionary().TransferFunction)));
			}
			set
			{
				transferFunction = value;
				GetDictionary().TransferFunction = value?.GetValue();
			}
		}

		public Halftone GetHalftone()
		{
			if (GetDictionary().Halftone == null)
			{
				return null;
			}
			// A GraphicStateBase entry is taken as the dictionary form of the halftone, and any
			// other entry as a name.
			return halftone ?? (halftone = ((!((object)GetDictionary().Halftone is GraphicStateBase)) ? new Halftone((NameWrapper)(object)GetDictionary().Halftone) : new Halftone((GraphicStateBase)(object)GetDictionary().Halftone)));
		}

		public void SetHalftone(Halftone value)
		{
			halftone = value;
			// The halftone is written through GetPdfObject, while the other wrapper setters call
			// GetValue.
			GetDictionary().Halftone = value?.GetPdfObject();
		}

		public double? GetFlatness()
		{
			if (GetDictionary().FlatnessTolerance != null)
			{
				return GetDictionary().FlatnessTolerance.Number.GetDoubleValue();
			}
			return null;
		}

		/// <summary>
		/// Flatness must be strictly positive: 0.0 throws, 0.5 is stored.
		/// </summary>
		public void SetFlatness(double? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().FlatnessTolerance = null;
				return;
			}
			if (value.GetValueOrDefault() <= 0.0 && value.HasValue)
			{
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(51588));
			}
			if (GetDictionary().FlatnessTolerance == null)
			{
				GetDictionary().FlatnessTolerance = NumberNode.FromDouble(value.Value);
			}
			else
			{
				GetDictionary().FlatnessTolerance.Number.SetDoubleValue(value.Value);
			}
		}

		public double? GetSmoothness()
		{
			if (GetDictionary().SmoothnessTolerance != null)
			{
				return GetDictionary().SmoothnessTolerance.Number.GetDoubleValue();
			}
			return null;
		}

		/// <summary>
		/// Smoothness is limited to the closed range 0 to 1. Both ends are accepted, and 1.01
		/// throws.
		/// </summary>
		public void SetSmoothness(double? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().SmoothnessTolerance = null;
				return;
			}
			if (value.Value < 0.0 || value.Value > 1.0)
			{
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(51672));
			}
			if (GetDictionary().SmoothnessTolerance == null)
			{
				GetDictionary().SmoothnessTolerance = NumberNode.FromDouble(value.Value);
			}
			else
			{
				GetDictionary().SmoothnessTolerance.Number.SetDoubleValue(value.Value);
			}
		}

		public bool? GetStrokeAdjustment()
		{
			if (GetDictionary().StrokeAdjustment != null)
			{
				return GetDictionary().StrokeAdjustment.GetBoolean().GetValue();
			}
			return null;
		}

		public void SetStrokeAdjustment(bool? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().StrokeAdjustment = null;
			}
			else if (GetDictionary().StrokeAdjustment == null)
			{
				GetDictionary().StrokeAdjustment = PdfBooleanObject.FromBool(value.Value);
			}
			else
			{
				GetDictionary().StrokeAdjustment.GetBoolean().SetValue(value.Value);
			}
		}

		/// <summary>
		/// The raw entry is wrapped once and cached until SetBlendMode replaces it.
		/// </summary>
		public BlendMode GetBlendMode()
		{
			if (GetDictionary().BlendMode == null)
			{
				return null;
			}
			blendMode ??= new BlendMode(GetDictionary().BlendMode);
			return blendMode;
		}

		public void SetBlendMode(BlendMode value)
		{
			blendMode = value;
			GetDictionary().BlendMode = value?.GetValue();
		}

		public SoftMask GetSoftMask()
		{
			if (GetDictionary().SMask == null)
			{
				return null;
			}
			// A soft-mask dictionary is wrapped as a mask object, and any other entry is treated as
			// a name.
			return softMask ?? (softMask = ((!((object)GetDictionary().SMask is SoftMaskDictionary)) ? new SoftMask((NameWrapper)(object)GetDictionary().SMask) : new SoftMask((SoftMaskDictionary)(object)GetDictionary().SMask)));
		}

		public void SetSoftMask(SoftMask value)
		{
			softMask = value;
			// Null removes the SMask entry and clears the cached wrapper.
			GetDictionary().SMask = value?.GetValue();
		}

		public double? GetStrokeAlpha()
		{
			if (GetDictionary().StrokeAlpha != null)
			{
				return GetDictionary().StrokeAlpha.Number.GetDoubleValue();
			}
			return null;
		}

		/// <summary>
		/// Stroke alpha is limited to the closed range 0 to 1. For example, 0.5 is stored, and -0.1
		/// throws before any node is created.
		/// </summary>
		public void SetStrokeAlpha(double? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().StrokeAlpha = null;
				return;
			}
			if (value.Value < 0.0 || value.Value > 1.0)
			{
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(51766));
			}
			if (GetDictionary().StrokeAlpha == null)
			{
				GetDictionary().StrokeAlpha = NumberNode.FromDouble(value.Value);
			}
			else
			{
				GetDictionary().StrokeAlpha.Number.SetDoubleValue(value.Value);
			}
		}

		public double? GetFillAlpha()
		{
			if (GetDictionary().FillAlpha != null)
			{
				return GetDictionary().FillAlpha.Number.GetDoubleValue();
			}
			return null;
		}

		/// <summary>
		/// Same 0 to 1 check as stroke alpha, with a different error message key.
		/// </summary>
		public void SetFillAlpha(double? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().FillAlpha = null;
				return;
			}
			if (value.Value < 0.0 || value.Value > 1.0)
			{
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(51866));
			}
			if (GetDictionary().FillAlpha == null)
			{
				// A new fill-alpha node comes from NumberValue.FromDouble2, while the other
				// numeric setters use NumberNode.FromDouble.
				GetDictionary().FillAlpha = NumberValue.FromDouble2(value.Value);
			}
			else
			{
				GetDictionary().FillAlpha.Number.SetDoubleValue(value.Value);
			}
		}

		public bool? GetAlphaIsShape()
		{
			if (GetDictionary().AlphaIsShape != null)
			{
				return GetDictionary().AlphaIsShape.GetBoolean().GetValue();
			}
			return null;
		}

		/// <summary>
		/// Null removes the flag, and a present node has its boolean changed in place.
		/// </summary>
		public void SetAlphaIsShape(bool? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().AlphaIsShape = null;
			}
			else if (GetDictionary().AlphaIsShape == null)
			{
				GetDictionary().AlphaIsShape = PdfBooleanObject.FromBool(value.Value);
			}
			else
			{
				GetDictionary().AlphaIsShape.GetBoolean().SetValue(value.Value);
			}
		}

		public bool? GetTextKnockout()
		{
			if (GetDictionary().TextKnockout != null)
			{
				return GetDictionary().TextKnockout.GetBoolean().GetValue();
			}
			return null;
		}

		/// <summary>
		/// Same boolean pattern: remove on null, create when absent, otherwise update the existing
		/// node.
		/// </summary>
		public void SetTextKnockout(bool? value)
		{
			if (!value.HasValue)
			{
				GetDictionary().TextKnockout = null;
			}
			else if (GetDictionary().TextKnockout == null)
			{
				GetDictionary().TextKnockout = PdfBooleanObject.FromBool(value.Value);
			}
			else
			{
				GetDictionary().TextKnockout.GetBoolean().SetValue(value.Value);
			}
		}
	}
}
