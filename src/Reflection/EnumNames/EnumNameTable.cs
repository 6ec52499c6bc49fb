/*
 * Builds and caches a map from numeric codes to names by reading a PdfArray in which integers set
 * a starting code and indexed entries take consecutive codes. The table is parsed on first lookup
 * and stored in the array's tag, so each array keeps one instance. Lookups go by code, by name
 * through a reverse scan, or by a ByteNumber below 256.
 */
using System;
using System.Collections.Generic;
using PdfArrays;
using Primitives;
using Tree.Core;

namespace Reflection.EnumNames;

internal class EnumNameTable
{
	private readonly PdfArray _array;

	private Dictionary<ushort, string> _names;

	/// <summary>
	/// Later calls on the same array return the tagged instance, so parsing happens at most once.
	/// </summary>
	public static EnumNameTable GetOrCreate(PdfArray a)
	{
		if (a.GetTag() == null)
		{
			a.SetTag(new EnumNameTable(a));
		}
		return (EnumNameTable)a.GetTag();
	}

	private EnumNameTable(PdfArray a)
	{
		_array = a;
	}

	public bool HasValue(ushort a)
	{
		return Names.ContainsKey(a);
	}

	public string GetName(ushort a)
	{
		if (Names.ContainsKey(a))
		{
			return Names[a];
		}
		return null;
	}

	/// <summary>
	/// Scans every entry and returns the first matching code found, or null.
	/// </summary>
	public ushort? GetValue(string a)
	{
		foreach (KeyValuePair<ushort, string> item in Names)
		{
			if (item.Value == a)
			{
				return item.Key;
			}
		}
		return null;
	}

	public string this[ushort a]
	{
		get
		{
			return GetName(a);
		}
	}

	public string GetNameByDecimal(ByteNumber a)
	{
		uint decimal2 = a.Decimal;
		// Values of 256 or more return null even when mapped, e.g. Decimal 300.
		if (decimal2 < 256)
		{
			return GetName((ushort)decimal2);
		}
		return null;
	}

	public ushort? this[string a]
	{
		get
		{
			return GetValue(a);
		}
	}

	private Dictionary<ushort, string> Names
	{
		get
		{
			if (_names == null)
			{
				_names = new Dictionary<ushort, string>();
				// -1 marks that no integer has been read yet.
				int num = -1;
				IEnumerator<TreeNode> enumerator = _array.GetArray().GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						TreeNode current = enumerator.Current;
						if (current.IsInteger())
						{
							// For example [32, a, b, 40, c] yields 32→a, 33→b, 40→c.
							num = current.AsInteger().GetIntValue();
							continue;
						}
						if (current.IsIndexed())
						{
							if (num == -1)
							{
								// An indexed entry with no integer before it is rejected.
								throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66006543));
							}
							// Add throws when a code repeats, as in [5, a, 5, b].
							_names.Add((ushort)num, current.AsIndexed().Name);
							num++;
							continue;
						}
						// Any entry that is neither an integer nor indexed aborts parsing.
						throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550941818));
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
			}
			return _names;
		}
	}
}
