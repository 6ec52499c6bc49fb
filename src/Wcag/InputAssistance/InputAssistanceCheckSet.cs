/*
 * Assembles the WCAG input assistance aggregate from four children: error identification, labels
 * or instructions, error suggestion, and legal/financial/data error prevention. Each is registered
 * by Add2 in the order listed.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using Wcag.ErrorIdentification;
using Wcag.ErrorPrevention;
using Wcag.ErrorSuggestion;
using Wcag.LabelsOrInstructions;

namespace Wcag.InputAssistance
{
	internal class InputAssistanceCheckSet : AggregateCheck
	{
		public InputAssistanceCheckSet()
			: base()
		{
			Add2(new ErrorIdentificationCheck());
			Add2(new LabelsOrInstructionsCheck());
			Add2(new ErrorSuggestionCheck());
			Add2(new ErrorPreventionLegalFinancialDataCheck());
		}

		public override string Id
		{
			// >> binds tighter than ^, so the first literal is shifted right by three before it is
			// XORed with the second.
			get { return ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268225524); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2InputAssistance; }
		}
	}
}
