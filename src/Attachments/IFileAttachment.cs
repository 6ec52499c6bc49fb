/*
 * Extends the content-state source contract with a getter returning a ShapeMode and a settable
 * BoundsCalculator Path.
 */
using System.Runtime.CompilerServices;
using ShapeModes;
using ContentState;
using App.Geometry2;

namespace Attachments
{
	internal interface IFileAttachment : IContentStateSource
	{
		[SpecialName]
		ShapeMode GetPathReference();

		BoundsCalculator Path { get; set; }
	}
}
