/*
 * Holds the version written into the file header and a flag that stops the writer from filling in
 * missing document dates.
 */
using VersionNumbers;

namespace FileHeaders;

internal class DocumentHeader
{
	private PdfVersion version;

	private bool dateSuppressed;

	public PdfVersion Version
	{
		get
		{
			return version;
		}
		set
		{
			version = value;
		}
	}

	public bool IsDateSuppressed()
	{
		return dateSuppressed;
	}

	public void SetDateSuppressed(bool suppressed)
	{
		dateSuppressed = suppressed;
	}
}
