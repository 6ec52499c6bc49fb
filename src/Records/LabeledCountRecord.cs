/*
 * Groups a label, a detail string and a count into one mutable value type.
 */
namespace Records
{
	internal struct LabeledCountRecord
	{
		public string Label;

		public string Detail;

		public int Count;

		public LabeledCountRecord(string label, string detail, int count)
		{
			Label = label;
			Detail = detail;
			Count = count;
		}
	}
}
