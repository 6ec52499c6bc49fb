/*
 * Reads an explicit destination array and hands it to the wrapper class matching its type name,
 * attaching that wrapper as the sequence's annotation. Later calls find the annotation and skip
 * the dispatch, so a sequence keeps one wrapper. The Page and Type properties read and write slots
 * 0 and 1 directly. The type-check methods return false here, and the shown subclasses each
 * override one of them.
 */
using System;
using System.Runtime.CompilerServices;
using App.Caching2;
using Destinations;
using Naming;
using NodeModel;
using PdfNames;
using PdfPages;

namespace ExplicitDestinations {
	/// <summary>
	/// An explicit destination array: index 0 page, index 1 type name (XYZ, Fit, FitH, FitV, FitR,
	/// FitB, FitBH or FitBV), from index 2 the optional coordinates of that type.
	/// </summary>
	internal class ExplicitDestination : Destination {
		public static ExplicitDestination CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				// Slot 1 must be a name for dispatch; if it is not, no wrapper is attached and the
				// final cast yields null.
				PdfName a = pos.GetChild(1).AsIndexed();
				if (a != null) {
					if (a.Symbol == CacheKey.XYZ) {
						pos.SetAnnotation(XyzDestination.CreateFromPOS(pos));
					} else if (a.Symbol == CacheKey.Fit) {
						pos.SetAnnotation(FitDestination.CreateFromPOS(pos));
					} else if (a.Symbol == CacheKey.FitH) {
						pos.SetAnnotation(FitHDestination.CreateFromPOS(pos));
					} else if (a.Symbol == CacheKey.FitV) {
						pos.SetAnnotation(FitVDestination.CreateFromPOS(pos));
					} else if (a.Symbol == CacheKey.FitR) {
						pos.SetAnnotation(FitRDestination.CreateFromPOS(pos));
					} else if (a.Symbol == CacheKey.FitB) {
						pos.SetAnnotation(FitBDestination.CreateFromPOS(pos));
					} else if (a.Symbol == CacheKey.FitBH) {
						pos.SetAnnotation(FitBHDestination.CreateFromPOS(pos));
					} else if (a.Symbol == CacheKey.FitBV) {
						pos.SetAnnotation(FitBVDestination.CreateFromPOS(pos));
					} else {
						// Any name outside the eight handled types is rejected with an exception
						// rather than left unwrapped.
						throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-(233158382) ^ -233089216));
					}
				}
			}
			return (ExplicitDestination)(object)pos.GetAnnotation();
		}

		protected ExplicitDestination(SequenceNode a) : base(a) {
		}

		[SpecialName]
		public override bool IsArray() {
			return true;
		}

		[SpecialName]
		public SequenceNode AsChildList() {
			// The dictionary held by this wrapper is always a sequence for explicit destinations.
			return (SequenceNode)(object)GetDictionary();
		}

		public PageObject Page {
			get {
				// Slot 0 reads as null when it does not hold a group node.
				ObjectTree.TreeNode a = AsChildList().GetChild(0).AsGroup();
				if (a != null) {
					return PageObject.CreateFromPOS(a);
				}
				return null;
			}
			set {
				// Assigning null stores null in slot 0; otherwise the page's underlying node is
				// stored, not the wrapper.
				AsChildList().SetChild(0, value?.GetDictionary());
			}
		}

		public NameWrapper Type {
			get {
				// Slot 1 reads as null unless it holds a name.
				PdfName a = AsChildList().GetChild(1).AsIndexed();
				if (a != null) {
					return NameWrapper.CreateFromPOS(a);
				}
				return null;
			}
			set {
				AsChildList().SetChild(1, value?.GetDictionary());
			}
		}

		[SpecialName]
		public virtual bool IsXyz() {
			return false;
		}

		[SpecialName]
		public virtual bool IsFit() {
			return false;
		}

		[SpecialName]
		public virtual bool IsFitH() {
			return false;
		}

		[SpecialName]
		public virtual bool IsFitV() {
			return false;
		}

		[SpecialName]
		public virtual bool IsFitR() {
			return false;
		}

		[SpecialName]
		public virtual bool IsFitB() {
			return false;
		}

		[SpecialName]
		public virtual bool IsFitBH() {
			return false;
		}

		[SpecialName]
		public virtual bool IsFitBV() {
			return false;
		}
	}
}
