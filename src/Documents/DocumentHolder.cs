/*
 * Base for types that work against a document: it holds one IDocumentAccess, set by the
 * constructor and replaceable later through the Document property.
 */
#region Using directives

using DocumentAccess;

#endregion

namespace Documents;

internal abstract class DocumentHolder
{
    #region Fields
    private IDocumentAccess doc;
    #endregion

    #region Constructor
    protected DocumentHolder(IDocumentAccess doc)
    {
        Document = doc;
    }
    #endregion

    #region Properties
    /// <summary>
    /// This Property is used to Get/Set the Document
    /// </summary>
    public IDocumentAccess Document
    {
        get
        {
            return doc;
        }
        set
        {
            doc = value;
        }
    }
    #endregion
}
