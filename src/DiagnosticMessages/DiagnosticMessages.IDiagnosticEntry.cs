/*
 * Diagnostic entry contract: the object concerned, a caption, a severity, a numeric code, an
 * exception getter, and bounds that may be null.
 */
using Geometry6;
using System;
namespace DiagnosticMessages
{
    internal interface IDiagnosticEntry
    {
        object Obj { get; }
        string Caption { get; }
        Exception GetException();

        PAC.Validation.CheckSeverity Severity { get; }

        int GetCode();

#nullable enable
        Rectangle2? GetBounds();
#nullable disable
    }
}
