namespace App.Xml.Extensions;

using System;
using System.Xml;

/// <summary>
/// Extension methods that build attributes through the owning XmlDocument, so the attribute belongs
/// to that document.
/// </summary>
static class XmlAttributeExtensions
{
    /// <summary>
    /// Adds an attribute to the current node.
    /// </summary>
    /// <param name="currentNode">Current node.</param>
    /// <param name="name">Attribute name.</param>
    /// <param name="value">Attribute value.</param>
    /// <param name="doc">Current document.</param>
    public static void AppendAttribute(this XmlNode currentNode, string name, string value, XmlDocument doc)
    {
        // The attribute is created from doc, so doc must be the document that owns currentNode for
        // the append to succeed.
        XmlAttribute attribute = doc.CreateNamedAttribute(name, value);
        InstanceHolder05.IqHOmc6U8O5(ChildNodeAccessor.IqHOmc6U8O5(currentNode, ChildNodeAccessor.bo5hSJkYjXj), attribute, InstanceHolder05.Slot1);
    }

    /// <summary>
    /// Creates an attribute with the specified value.
    /// </summary>
    /// <param name="doc">Current document.</param>
    /// <param name="name">Attribute name.</param>
    /// <param name="value">Attribute value.</param>
    /// <returns>The created attribute.</returns>
    public static XmlAttribute CreateNamedAttribute(this XmlDocument doc, string name, string value)
    {
        XmlAttribute attribute = InstanceHolder37.IqHOmc6U8O5(doc, name, InstanceHolder37.Slot1);
        // A null value becomes an empty string, so the attribute always carries a value and never
        // a null.
        SharedStateHolder96.IqHOmc6U8O5(attribute, InstanceHolder53.IqHOmc6U8O5(doc, value ?? string.Empty, InstanceHolder53.Slot1), SharedStateHolder96.Instance);
        return attribute;
    }
}
