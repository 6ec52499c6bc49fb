/*
 * Holds one indexed font face: the file path, the face's index within that file, a lowercased
 * lookup key and a lowercased name.
 */
namespace FontRecords;

class FontEntry
{
	string lookupKey;
	string familyName;
	int faceIndex;

	/// <summary>
	/// Null family or name throws on ToLower.
	/// </summary>
	public FontEntry(
		string path,
		int index,
		string family,
		string name)
	{
		this.Path = path;
		this.SetLookupKey(family.ToLower());
		this.SetFamilyName(name.ToLower());
		this.SetFaceIndex(index);
	}

	/// <summary>
	/// Path-only form leaves key and name null and index zero.
	/// </summary>
	public FontEntry(string path)
	{
		this.Path = path;
	}

	public string GetLookupKey()
	{
		return this.lookupKey;
	}

	void SetLookupKey(string value)
	{
		this.lookupKey = value;
	}

	public string GetFamilyName()
	{
		return this.familyName;
	}

	void SetFamilyName(string value)
	{
		this.familyName = value;
	}

	public string Path { get; private set; }

	public int GetFaceIndex()
	{
		return this.faceIndex;
	}

	void SetFaceIndex(int value)
	{
		this.faceIndex = value;
	}
}
