/*
 * Reports on every annotation: trap-network annotations fail and any other annotation passes, so
 * each annotation yields exactly one result. The page-start handler records the current page
 * index, which the failure message uses together with the annotation's rectangle as its location.
 */
using System;
using CaptionedMessages;
using PageModels;

namespace Accessibility.TrapNetAnnotations
{
    class TrapNetAnnotsRule : BaseCheck
    {
        private int docLink88Counter;
        protected void RegisterHandlers(CheckRegistry pAc)
        {
            // Annotations arrive through an event rather than a Register call, so the handler is
            // attached with +=.
            pAc.Annotation += new AnnotationHandler(Annotation);
            pAc.RegisterPageStart(new IndexHandler(BeginDocument));
        }

        private void BeginDocument(DocumentStartArgs pdfObjectContext)
        {
            // Overwritten at each page start, so an annotation is attributed to the page most
            // recently started; before any page the field is zero.
            docLink88Counter = pdfObjectContext.Index;
        }

        private void Annotation(AnnotationNode annotation)
        {

            if (IsTrapNetAnnot(annotation))
            {
                AddFailed(new CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailDocumentHasNoTrapNetAnnots, docLink88Counter, new BoundingBox(annotation.GetRect()), annotation));
            }
            else
            {
                AddPassed();
            }

        }

        private bool IsTrapNetAnnot(AnnotationNode a)
        {
            return a.Type == AnnotationType.TrapNet;
        }


        public TrapNetAnnotsRule(CheckRegistry pAc)
        {
            RegisterHandlers(pAc);
        }

        public override bool IsApplicable()
        {
            return true;
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0008";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckCaptionDocumentHasNoTrapNetAnnots;
        }
    }
}
