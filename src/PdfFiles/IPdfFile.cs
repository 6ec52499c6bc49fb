using System;
using System.IO;
namespace PdfFiles
{
    /// <summary>
    /// Contract for an opened PDF document. Disposing it ends use of the file; the pages, metadata
    /// and catalog come from it.
    /// </summary>
    internal interface IPdfFile : IDisposable
    {
        PageCollections.IPageCollection Pages { get; }
        event PageEvents2.PageChangedHandler PageChanged;
        string Author { get; }
        string Subject { get; }
        string Keywords { get; }
        string Creator { get; }
        string Producer { get; }
        /// <summary>
        /// PDF version of the document, which can decide which features and save options apply.
        /// </summary>
        VersionNumbers.PdfVersion Version { get; }
        string GetLanguage();

#nullable enable
        /// <summary>
        /// Null when the document states no creation date.
        /// </summary>
        DateTimeOffset? CreationDate { get; }
        DateTimeOffset? GetCreationDateValue();
        DocumentAccess.IDocumentAccess GetCatalog();
        string GetInfoValue();
        /// <summary>
        /// Accepts null.
        /// </summary>
        void SetPath(string? value);
        string? Title { get; }
        string GetFileName();
#nullable disable

        /// <summary>
        /// Parent object in the PDF object model; it can be reassigned.
        /// </summary>
        PageTreeNodes.PdfObjectBase Parent { get; set; }

        void Save(string path);

        void Save(Stream stream);

        /// <summary>
        /// Writes back to the location the document was opened from, unlike the overloads that take
        /// a path or stream.
        /// </summary>
        void Save();

#nullable enable
        /// <summary>Saves the document containing all modifications to the path specified.</summary>
        /// <param name="path">The file path to save the document to.</param>
        /// <param name="saveOption">Specifies potential modifications to the saved file</param>
        void Save(string path, Configuration.VersionOptions saveOption);

        /// <summary>Saves the document containing all modifications to the stream specified.</summary>
        /// <param name="stream">The <see cref="System.IO.Stream"/> to save the document to.</param>
        /// <param name="saveOption">Specifies potential modifications to the saved file</param>
        void Save(Stream stream, Configuration.VersionOptions saveOption);

        /// <summary>Saves the document containing all modifications to the original location.</summary>
        /// <param name="saveOption">Specifies potential modifications to the saved file</param>
        void Save(Configuration.VersionOptions saveOption);
#nullable disable

        /// <summary>
        /// Flush writes pending state without a save target.
        /// </summary>
        void Flush();

        /// <summary>
        /// Refresh reloads state from the document.
        /// </summary>
        void Refresh();
    }
}
