using System;
using Asn1Encoding;
using PdfTextValues;
using Runtime;

namespace DocumentInfos
{
	/// <summary>
	/// Represents a wrapper for an information dictionary of a PDF document.
	/// </summary>
	/// <seealso cref="PdfDocuments2.PdfDocument.Info" />
	internal class DocumentInfo
	{
		/// <summary>
		/// Holds the one dictionary this wrapper was created for. Wrap gives every caller the same
		/// wrapper for the same dictionary.
		/// </summary>
		private readonly PdfDocumentInfo.DocumentInfo infoDictionary;

		/// <summary>
		/// Gets the single instance of <see cref="DocumentInfo"/> for the specified 
		/// information dictionary.
		/// </summary>
		/// <param name="informationDictionary">The information dictionary.</param>
		public static DocumentInfo Wrap(PdfDocumentInfo.DocumentInfo informationDictionary)
		{
			// The wrapper is cached in the dictionary's tag, so repeated wraps return one shared
			// instance. The check and the store are not atomic, so concurrent first calls may
			// race.
			if (informationDictionary.GetTag() == null)
				informationDictionary.SetTag(new DocumentInfo(informationDictionary));

			// The tag is cast without a type check. Anything other than this wrapper stored in the
			// tag throws InvalidCastException here.
			return (DocumentInfo)informationDictionary.GetTag()!;
		}

		/// <summary>
		/// Creates an in-memory information dictionary and gets it's <see cref="DocumentInfo"/> wrapper.
		/// </summary>
		public static DocumentInfo CreateDefault()
		{
			// The new dictionary is not attached to any document until it is assigned to
			// PdfDocument.Info.
			return DocumentInfo.Wrap(PdfDocumentInfo.DocumentInfo.CreateEmpty());
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentInfo"/> class.
		/// </summary>
		/// <param name="informationDictionary">The information dictionary.</param>
		private DocumentInfo(PdfDocumentInfo.DocumentInfo informationDictionary)
		{
			// Runs on the first wrap of each dictionary, before the field is set.
			StartupController.Initialize();

			infoDictionary = informationDictionary;
		}

		/// <summary>
		/// Gets the underlying information dictionary.
		/// </summary>
		/// <returns>An <see cref="PdfDocumentInfo.DocumentInfo"/> dictionary.</returns>
		public PdfDocumentInfo.DocumentInfo GetInfoDictionary()
		{
			return infoDictionary;
		}

		/// <summary>
		/// Gets or sets the document title.
		/// </summary>
		/// <value>
		/// The document title.
		/// </value>
		public string? Title
		{
			get
			{
				if (GetInfoDictionary().Title != null)
					return PdfTextString.Wrap(GetInfoDictionary().Title).GetText();

				return null;
			}
			set
			{
				// Null removes the entry. An empty string is stored as text, not removed. The same
				// rule applies to every text field below.
				GetInfoDictionary().Title = value == null ? null : PdfTextString.Create(value).GetInnerObject();
			}
		}

		/// <summary>
		/// Gets or sets the name of the person who created the document.
		/// </summary>
		/// <value>
		/// The name of the person who created the document.
		/// </value>
		public string? Author
		{
			get
			{
				if (GetInfoDictionary().Author != null)
					return PdfTextString.Wrap(GetInfoDictionary().Author).GetText();

				return null;
			}
			set
			{
				GetInfoDictionary().Author = value == null ? null : PdfTextString.Create(value).GetInnerObject();
			}
		}

		/// <summary>
		/// Gets or sets the subject of the document.
		/// </summary>
		/// <value>
		/// The subject of the document.
		/// </value>
		public string? Subject
		{
			get
			{
				if (GetInfoDictionary().Subject != null)
					return PdfTextString.Wrap(GetInfoDictionary().Subject).GetText();

				return null;
			}
			set
			{
				GetInfoDictionary().Subject = value == null ? null : PdfTextString.Create(value).GetInnerObject();
			}
		}

		/// <summary>
		/// Gets or sets the document keywords.
		/// </summary>
		/// <value>
		/// The document keywords.
		/// </value>
		public string? Keywords
		{
			get
			{
				if (GetInfoDictionary().Keywords != null)
					return PdfTextString.Wrap(GetInfoDictionary().Keywords).GetText();

				return null;
			}
			set
			{
				GetInfoDictionary().Keywords = value == null ? null : PdfTextString.Create(value).GetInnerObject();
			}
		}

		/// <summary>
		/// Gets or sets the name of the application that created the original document.
		/// </summary>
		/// <value>
		/// The name of the application that created the original document.
		/// </value>
		public string? Creator
		{
			get
			{
				if (GetInfoDictionary().Creator != null)
					return PdfTextString.Wrap(GetInfoDictionary().Creator).GetText();

				return null;
			}
			set
			{
				GetInfoDictionary().Creator = value == null ? null : PdfTextString.Create(value).GetInnerObject();
			}
		}

		/// <summary>
		/// Gets or sets the name of the application that converted the document to PDF.
		/// </summary>
		/// <value>
		/// The name of the application that converted the document to PDF.
		/// </value>
		public string? Producer
		{
			get
			{
				if (GetInfoDictionary().Producer != null)
					return PdfTextString.Wrap(GetInfoDictionary().Producer).GetText();

				return null;
			}
			set
			{
				GetInfoDictionary().Producer = value == null ? null : PdfTextString.Create(value).GetInnerObject();
			}
		}

		/// <summary>
		/// Gets the date on which the document was last modified.
		/// </summary>
		/// <returns>
		/// The date on which the document was last modified.
		/// </returns>
		public DateTimeOffset? GetModificationDate()
		{
			// Stored dates are read back as DateTimeOffset, keeping their offset; an absent entry
			// gives null.
			if (GetInfoDictionary().ModDate != null)
				return Asn1UtcTime.GetInstance(GetInfoDictionary().ModDate).ToDateTimeOffset();

			return null;
		}

		/// <summary>
		/// Sets the date on which the document was last modified.
		/// </summary>
		/// <param name="modificationDate">The new modification date.</param>
		public void SetModificationDate(DateTimeOffset? modificationDate)
		{
			// Null removes the entry; otherwise the value is converted to the stored date form
			// before assignment.
			GetInfoDictionary().ModDate = modificationDate == null ? null : Asn1UtcTime.FromDateTimeOffset(modificationDate.Value).GetBinding();
		}

		/// <summary>
		/// Gets or sets the date on which the document was created.
		/// </summary>
		/// <value>
		/// The date on which the document was created.
		/// </value>
		public DateTimeOffset? CreationDate
		{
			get
			{
				if (GetInfoDictionary().CreationDate != null)
					return Asn1UtcTime.GetInstance(GetInfoDictionary().CreationDate).ToDateTimeOffset();

				return null;
			}
			set
			{
				// Same conversion and null handling as SetModificationDate.
				GetInfoDictionary().CreationDate = value == null ? null : Asn1UtcTime.FromDateTimeOffset(value.Value).GetBinding();
			}
		}
	}
}
