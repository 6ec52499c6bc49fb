/*
 * Holds one parsed entry: an operator and its preceding operands in read order. The setters are
 * private, so DictReader fixes both at construction.
 */
using System;
using Metadata;

namespace Fonts.Entries
{
	class DictEntry
	{
		private DictOperator operatorCode;
		private Object[] operands;

		public DictEntry(DictOperator code, Object[] values)
		{
			SetOperatorCode(code);

			SetOperands(values);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public DictOperator GetOperatorCode() { return operatorCode; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetOperatorCode(DictOperator value) { operatorCode = value; }

		[System.Runtime.CompilerServices.SpecialName]
		public Object[] GetOperands() { return operands; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetOperands(Object[] value) { operands = value; }
	}
}
