/*
 * Adds the dictionary-facing layer to the skip list. Each lookup goes through FindExact,
 * FindForward or FindBackward; removals go through RemoveEntry; and insertions, including the
 * indexer's insert path, go through Add. Count changes only inside Add, RemoveEntry and Clear, so
 * every view reports the list's live size. The Keys view reads the list at the time it is used,
 * while Values copies the values when it is read.
 */
#pragma warning disable
namespace App.Collections
{
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.Globalization;
	using System.Text;

	internal partial class SkipList<TKey, TValue>
	{
		/// <summary>
		/// Passing null as the expected value makes RemoveEntry accept whatever value is stored, so
		/// only the key decides. Returns false when the key is absent.
		/// </summary>
		public Boolean RemoveKey(IComparable<TKey> key)
		{
			return this.RemoveEntry(key, null);
		}

		#region Additional Format Helpers

		/// <summary>
		/// Prints at most 11 pairs. The count is checked after each append, so the 11th pair is
		/// followed by ", ..." even when it is the last entry; with 3 entries the result is just
		/// "k1: v1, k2: v2, k3: v3".
		/// </summary>
		public override string ToString()
		{
			Int32 count = 0;
			StringBuilder builder = new StringBuilder();
			using (var enumerator = this.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var pair = enumerator.Current;
					if (count > 0)
					{
						builder.Append(", ");
					}

					builder.Append(pair.Key.ToString());
					builder.Append(": ");
					builder.Append(pair.Value.ToString());
					count++;
					if (count > 10)
					{
						builder.Append(", ...");
						break;
					}
				}
			}

			return builder.ToString();
		}

		#endregion

		/// <summary>
		/// With stopAtEqual true this returns the first entry whose key is at least the given key;
		/// with false, the first entry whose key is strictly greater. For keys 1, 3, 5: (3, true)
		/// gives 3, (3, false) gives 5, and (5, false) throws because no entry remains.
		/// </summary>
		public KeyValuePair<TKey, TValue>
			FindNext(IComparable<TKey> key, Boolean stopAtEqual)
		{
			SkipListNode<TKey, TValue> node = this.FindForward(key, stopAtEqual);
			if (node != null)
			{
				return new KeyValuePair<TKey, TValue>(node.Key, node.Value);
			}

			throw new KeyNotFoundException(String.Format(CultureInfo.InvariantCulture, "Item of type {0} with key={1} was not found.", typeof(TKey).ToString(), key.ToString()));
		}

		/// <summary>
		/// Mirror of FindNext, walking from the tails: the last entry whose key is at most the key,
		/// or strictly less when stopAtEqual is false.
		/// </summary>
		public KeyValuePair<TKey, TValue>
			FindPrev(IComparable<TKey> key, Boolean stopAtEqual)
		{
			SkipListNode<TKey, TValue> node = this.FindBackward(key, stopAtEqual);
			if (node != null)
			{
				return new KeyValuePair<TKey, TValue>(node.Key, node.Value);
			}

			throw new KeyNotFoundException(String.Format(CultureInfo.InvariantCulture, "Item of type {0} with key={1} was not found.", typeof(TKey).ToString(), key.ToString()));
		}

		#region IDictionary

		public TValue this[TKey key]
		{
			get
			{
				// FindExact returns null for an absent key, so a missing key throws
				// KeyNotFoundException here.
				var node = this.FindExact(key);
				if (node == null)
				{
					throw new KeyNotFoundException(String.Format(CultureInfo.InvariantCulture, "Item of type {0} with key={1} was not found.", typeof(TKey).ToString(), key.ToString()));
				}

				return node.Value;
			}
			set
			{
				// Updates an existing entry, or inserts a new one when the key is missing.
				var node = this.FindExact(key);
				if (node == null)
				{
					this.Add(key, value);
					return;
				}

				node.Value = value;
			}
		}

		public Boolean ContainsKey(TKey key)
		{
			return this.FindExact(key) != null;
		}

		public Boolean Remove(TKey key)
		{
			return this.RemoveKey(key);
		}

		public Boolean TryGetValue(TKey key, out TValue value)
		{
			var node = this.FindExact(key);
			if (node != null)
			{
				value = node.Value;
				return true;
			}

			value = default(TValue);
			return false;
		}

		public void Add(KeyValuePair<TKey, TValue> item)
		{
			this.Add(item.Key, item.Value);
		}

		/// <summary>
		/// Only the key selects the entry; the stored value is then compared using item.Value's own
		/// Equals.
		/// </summary>
		public Boolean Contains(KeyValuePair<TKey, TValue> item)
		{
			TValue value;
			if (this.TryGetValue(item.Key, out value))
			{
				return item.Value.Equals(value);
			}

			return false;
		}

		/// <summary>
		/// Writes Count pairs in ascending key order starting at arrayIndex, with no up-front
		/// length check.
		/// </summary>
		public void CopyTo(KeyValuePair<TKey, TValue>[] array, Int32 arrayIndex)
		{
			Int32 index = arrayIndex;
			foreach (var node in this.EnumerateNodes())
			{
				array[index++] = new KeyValuePair<TKey, TValue>(node.Key, node.Value);
			}
		}

		public Boolean Remove(KeyValuePair<TKey, TValue> item)
		{
			// Matches by key and value; the entry is removed only when both agree.
			TValue value;
			if (!this.TryGetValue(item.Key, out value) || !EqualityComparer<TValue>.Default.Equals(value, item.Value))
			{
				return false;
			}

			// Found again by key through RemoveKey, now that the value has matched.
			return this.Remove(item.Key);
		}

		public Int32 Count
		{
			get;
			private set;
		}

		/// <summary>
		/// Builds a new view on every read. The view holds the list itself, so it reflects later
		/// changes.
		/// </summary>
		public ICollection<TKey> Keys =>
			new KeyCollection(this);

		/// <summary>
		/// Read-only key view: Contains and Count delegate to the owning list, enumeration follows
		/// ascending key order, and every mutator throws.
		/// </summary>
		internal class KeyCollection : ICollection<TKey>
		{
			private readonly SkipList<TKey, TValue> owner;

			internal KeyCollection(SkipList<TKey, TValue> owner)
			{
				this.owner = owner;
			}

			public Boolean IsReadOnly
			{
				get
				{
					return true;
				}
			}

			public Int32 Count
			{
				get
				{
					return this.owner.Count;
				}
			}

			public Boolean Contains(TKey key)
			{
				return this.owner.FindExact(key) != null;
			}

			public void CopyTo(TKey[] array, Int32 arrayIndex)
			{
				foreach (var pair in this.owner)
				{
					array[arrayIndex++] = pair.Key;
				}
			}

			public void Add(TKey key)
			{
				throw new Exception("is ReadOnly");
			}

			public void Clear()
			{
				throw new Exception("is ReadOnly");
			}

			public Boolean Remove(TKey key)
			{
				throw new Exception("is ReadOnly");
			}

			public IEnumerator<TKey> GetEnumerator()
			{
				foreach (var pair in this.owner)
				{
					yield return pair.Key;
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}
		}

		/// <summary>
		/// Each read builds a fresh list, so later changes to the skip list are not reflected in an
		/// earlier result.
		/// </summary>
		public ICollection<TValue> Values
		{
			get
			{
				// One item per entry, in ascending key order, so the result holds Count items.
				List<TValue> values = new List<TValue>();
				using (var enumerator = this.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						var pair = enumerator.Current;
						values.Add(pair.Value);
					}
				}

				return values;
			}
		}

		public Boolean IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion
	}
}
