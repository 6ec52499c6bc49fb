using System;
using System.Collections.Generic;
using System.Linq;
using AnnotationKinds;
using Annotations.Core;
using Roles;
using Tagging;

namespace AnnotationTypeChecks;

/// <summary>
/// Base for checks that verify that visible annotations of given types are tagged
/// with a structure element of the expected role.
/// </summary>
internal abstract class AnnotationTypeCheckBase : CheckVisitors.PdfCheckBase
{
    private readonly string missingTagMessage;
    private readonly string wrongTagMessage;
    private readonly RoleName expectedRole;
    private readonly AnnotationSubtype[] validAnnotationTypes;

    /// <summary>
    /// Gets all annotation types except the given ones.
    /// </summary>
    /// <param name="exceptedPdfAnnotationTypes">The annotation types to leave out.</param>
    internal static AnnotationSubtype[] ExcludeTypes(params AnnotationSubtype[] exceptedPdfAnnotationTypes)
    {
        // Builds the complement of the given types from the enum. Duplicates or unknown values in
        // the argument have no effect, and an empty argument returns every type.
        Array allTypes = Enum.GetValues(typeof(AnnotationSubtype));
        List<AnnotationSubtype> exceptedTypes = exceptedPdfAnnotationTypes.ToList();
        return allTypes.Cast<AnnotationSubtype>().Where(value => !exceptedTypes.Contains(value)).ToArray();
    }

    /// <summary>
    /// validAnnotationTypes is an inclusion list. An annotation whose type is absent is ignored
    /// rather than failed.
    /// </summary>
    protected AnnotationTypeCheckBase(string missingTagMessage, string wrongTagMessage, RoleName expectedRole, params AnnotationSubtype[] validAnnotationTypes)
    {
        this.missingTagMessage = missingTagMessage;
        this.wrongTagMessage = wrongTagMessage;
        this.expectedRole = expectedRole;
        this.validAnnotationTypes = validAnnotationTypes;
    }

    /// <summary>
    /// Called after an annotation has been parsed.
    /// </summary>
    /// <param name="annotation">The annotation being parsed.</param>
    public sealed override void OnAnnotation(AnnotationBase annotation)
    {
        // Hidden annotations, annotations off the crop box and types outside the list produce no
        // result.
        if (annotation.IsHidden() || !UtilFunctions.IntersectsCropBox(annotation.GetRect(), CurrentPage.CropBox) ||
            !validAnnotationTypes.Contains(annotation.Type)) {
            return;
        }
        TaggedElement structureElement = UtilFunctions.GetStructElemForAnnot(annotation, CurrentDocument);
        try {
            if (structureElement == null) {
                FailOnAnnotation(annotation, missingTagMessage);
                return;
            }
            string standardType = TagUtilsWrapper.GetStandardStructureType(structureElement, PdfRoleMap);
            // A structure element without an object reference to the annotation counts as missing,
            // not as wrongly tagged.
            if (!TagUtilsWrapper.HasObjectReference(structureElement)) {
                FailOnAnnotation(annotation, missingTagMessage);
                return;
            }
            // The comparison uses the role after role-map resolution, so custom tags mapped to the
            // expected role pass.
            if (expectedRole.Matches(standardType)) {
                IncrementPassed();
                return;
            }
            FailOnAnnotation(annotation, wrongTagMessage);
        } finally {
            if (structureElement != null) {
                // Disposed on every exit path, including both early fails and the pass.
                structureElement.Dispose();
            }
        }
    }
}
