using System;
using Metadata;

namespace Fonts.Entries
{
	class DictEntry
	{
		private MetadataKey operatorCode;
		private Object[] operands;

		public DictEntry(MetadataKey code, Object[] values)
		{
			SetOperatorCode(code);

			SetOperands(values);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public MetadataKey GetOperatorCode() { return operatorCode; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetOperatorCode(MetadataKey value) { operatorCode = value; }

		[System.Runtime.CompilerServices.SpecialName]
		public Object[] GetOperands() { return operands; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetOperands(Object[] value) { operands = value; }
	}
}
