#pragma warning disable
namespace App.Collections
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;

	[DebuggerDisplay(" SkipList- {ToString()}")]
	internal partial class SkipList<TKey, TValue> : SkipListBase<TKey, TValue>, IDictionary<TKey, TValue>, SortedMaps.ISortedMap<TKey, TValue>
		where TKey : IComparable<TKey>
	{
		private class SkipListNode<TNodeKey, TNodeValue>
			where TNodeKey : IComparable<TNodeKey>
		{
			public readonly TNodeKey Key;
			public TNodeValue Value;
			public bool IsHead;

			public SkipListNode<TNodeKey, TNodeValue> Backward;
			public SkipListNode<TNodeKey, TNodeValue> Forward;
			public SkipListNode<TNodeKey, TNodeValue> Up;
			public SkipListNode<TNodeKey, TNodeValue> Down;

			private SkipListNode()
			{
				SkipListNode<TNodeKey, TNodeValue> empty = null;
				this.Down = null;
				this.Backward = this.Forward = this.Up = empty;
			}

			public SkipListNode(TNodeKey key, TNodeValue
				value)
				: this()
			{
				this.Key = key;
				this.Value = value;
				this.IsHead = false;
			}

			internal static SkipListNode<TNodeKey, TNodeValue> CreateHead()
			{
				return new SkipListNode<TNodeKey, TNodeValue>
				{
					IsHead = true
				};
			}
		}
		private SkipListNode<TKey, TValue>[] heads;
		private SkipListNode<TKey, TValue>[] tails;
		private readonly Int32 maxLevel;
		private Int32 currentLevel;
		private readonly Double probability;
		private readonly Random random;

		public SkipList(Int32 maxLevel, Double probability)
		{
			this.random = new Random();
			this.maxLevel = maxLevel;
			this.probability = probability;
			this.Clear();
		}

		public SkipList()
			: this(11, 0.5)
		{
		}

		public void Clear()
		{
			lock (this)
			{
				this.heads = new SkipListNode<TKey, TValue>[this.maxLevel + 1];
				this.tails = new SkipListNode<TKey, TValue>[this.maxLevel + 1];
				for (int level = 0; level <= this.maxLevel; ++level)
				{
					this.heads[level] = SkipListNode<TKey, TValue>.CreateHead();
					this.tails[level] = SkipListNode<TKey, TValue>.CreateHead();
				}

				for (int level = 0; level <= this.maxLevel; ++level)
				{
					this.heads[level].Forward = this.tails[level];
					this.tails[level].Backward = this.heads[level];
					if (level > 0)
					{
						this.heads[level].Down = this.heads[level - 1];
						this.heads[level - 1].Up = this.heads[level];
						this.tails[level].Down = this.tails[level - 1];
						this.tails[level - 1].Up = this.tails[level];
					}
				}

				this.currentLevel = 0;
				this.Count = 0;
			}
		}

		public void Add(TKey key, TValue
			value)
		{
			lock (this)
			{
				SkipListNode<TKey, TValue>[] predecessors = new SkipListNode<TKey, TValue>[this.maxLevel + 1];
				var node = this.heads[this.currentLevel];
				SkipListNode<TKey, TValue>[] successors;
				SkipListNode<TKey, TValue> tailNode;
				Int32 level;
				TKey existingKey;
				for (level = this.currentLevel; level >= 0; --level)
				{
					if (level < this.currentLevel)
					{
						node = node.Down;
					}

					while (true)
					{
						if (!node.Forward.IsHead)
						{
							existingKey = node.Forward.Key;
							if (existingKey.CompareTo(key) < 0)
							{
								node = node.Forward;
								continue;
							}
						}

						break;
					}

					predecessors[level] = node;
				}

				successors = new SkipListNode<TKey, TValue>[this.maxLevel + 1];
				tailNode = this.tails[this.currentLevel];
				Int32 backLevel;
				for (backLevel = this.currentLevel; backLevel >= 0; --backLevel)
				{
					if (backLevel < this.currentLevel)
					{
						tailNode = tailNode.Down;
					}

					while (true)
					{
						if (!tailNode.Backward.IsHead)
						{
							existingKey = tailNode.Backward.Key;
							if (existingKey.CompareTo(key) > 0)
							{
								tailNode = tailNode.Backward;
								continue;
							}
						}

						break;
					}

					successors[backLevel] = tailNode;
				}

				if (!predecessors[0].Forward.IsHead)
				{
					existingKey = predecessors[0].Forward.Key;
					if (existingKey.CompareTo(key) == 0)
					{
						var parts = new[]
						{
							"Duplicate key: ",
							key.ToString(),
							", existing value: ",
							value.ToString(),
							", new key: ",
							existingKey.ToString(),
							", new value: ",
							predecessors[0].Forward.Value.ToString(),
							"."
						};

						throw new ArgumentException(String.Concat(parts));
					}
				}

				Int32 newLevel = this.RandomLevel();
				if (newLevel > this.currentLevel)
				{
					for (Int32 l = this.currentLevel + 1; l <= newLevel; l++)
					{
						predecessors[l] = this.heads[l];
						successors[l] = this.tails[l];
					}

					this.currentLevel = newLevel;
				}

				SkipListNode<TKey, TValue> newNode = null;
				for (Int32 l = 0; l <= newLevel; l++)
				{
					var below = newNode;
					newNode = new SkipListNode<TKey, TValue>(key,
						value) { Forward = predecessors[l].Forward, Backward = successors[l].Backward };
					predecessors[l].Forward = newNode;
					successors[l].Backward = newNode;
					if (l > 0)
					{
						newNode.Down = below;
						below.Up = newNode;
					}
				}

				this.Count++;
			}
		}

		private Int32 RandomLevel()
		{
			Int32 level = 0;
			for (; level < this.maxLevel && this.CoinFlip(); level++)
			{
			}

			return level;
		}

		private Boolean CoinFlip()
		{
			Double roll = this.random.NextDouble();
			return roll < this.probability;
		}

		private Boolean RemoveEntry(IComparable<TKey> key, IEquatable<TValue> expectedValue)
		{
			lock (this)
			{
				SkipListNode<TKey, TValue> node = this.FindForward(key, true);
				if (node == null)
				{
					return false;
				}

				if (node.Down != null)
				{
					throw new Exception("Error: this is the first node!");
				}

				if (key.CompareTo(node.Key) != 0)
				{
					return false;
				}

				if (expectedValue != null && !expectedValue.Equals(node.Value))
				{
					return false;
				}

				while (node != null)
				{
					var previous = node.Backward;
					var next = node.Forward;
					previous.Forward = next;
					next.Backward = previous;
					node = node.Up;
				}

				this.Count--;
				return true;
			}
		}

		private SkipListNode<TKey, TValue> FindForward(IComparable<TKey> key,
			Boolean stopAtEqual)
		{
			lock (this)
			{
				var node = this.heads[this.currentLevel];
				for (Int32 level = this.currentLevel; level >= 0; level--)
				{
					if (level < this.currentLevel)
					{
						node = node.Down;
					}

					while (!node.Forward.IsHead && (key != null && key.CompareTo(node.Forward.Key) >= 0))
					{
						if (stopAtEqual && key.CompareTo(node.Forward.Key) == 0)
						{
							break;
						}

						node = node.Forward;
					}
				}

				return !node.Forward.IsHead ? node.Forward : null;
			}
		}

		private SkipListNode<TKey, TValue> FindBackward(
			IComparable<TKey> key,
			Boolean stopAtEqual)
		{
			lock (this)
			{
				var node = this.tails[this.currentLevel];
				for (Int32 level = this.currentLevel; level >= 0; level--)
				{
					if (level < this.currentLevel)
					{
						node = node.Down;
					}

					while (!node.Backward.IsHead && (key != null && key.CompareTo(node.Backward.Key) <= 0))
					{
						if (stopAtEqual && key.CompareTo(node.Backward.Key) == 0)
						{
							break;
						}

						node = node.Backward;
					}
				}

				return !node.Backward.IsHead ? node.Backward : null;
			}
		}

		private SkipListNode<TKey, TValue>
			NextNode(SkipListNode<TKey, TValue> node)
		{
			lock (this)
			{
				for (; node != null && node.Down != null; node = node.Down)
				{
				}

				var next = node.Forward;
				return next.IsHead ? null : next;
			}
		}

		private SkipListNode<TKey, TValue> PreviousNode(
			SkipListNode<TKey, TValue> node)
		{
			lock (this)
			{
				for (; node != null && node.Down != null; node = node.Down)
				{
				}

				var previous = node.Backward;
				return previous.IsHead ? null : previous;
			}
		}

		private IEnumerable<SkipListNode<TKey, TValue>> EnumerateNodes()
		{
			var node = this.heads[0];
			if (node.Down != null)
			{
				throw new Exception("Error: this is the first node");
			}

			if (!node.IsHead)
			{
				throw new Exception("Error: head node expected");
			}

			for (node = node.Forward; !node.IsHead; node = node.Forward)
			{
				yield return node;
				if (node.Forward == node)
				{
					var parts = new[]
					{
						"Error: node links to itself, key: ",
						node.Key.ToString(),
						", value: ",
						node.Value.ToString(),
						"."
					};

					throw new Exception(String.Concat(parts));
				}
			}

			if (this.tails[0] != node)
			{
				throw new Exception("Error in LINQ list");
			}
		}

		public IEnumerable<KeyValuePair<TKey, TValue>>
			ScanForward(OrderedKeys.IOrderedKey<TKey> scanner)
		{
			IComparable<TKey> lowerBound = null;
			IComparable<TKey> upperBound = null;
			if (scanner != null)
			{
				lowerBound = scanner.GetLowerBound();
				upperBound = scanner.GetUpperBound();
			}

			for (var node = lowerBound != null ? this.FindForward(lowerBound, true) : this.heads[0].Forward;
				node != null && !node.IsHead && (upperBound == null || upperBound.CompareTo(node.Key) >= 0);
				node = this.NextNode(node))
			{
				if (scanner != null && !scanner.IsBefore2(node.Key))
				{
					continue;
				}

				yield return new KeyValuePair<TKey, TValue>(node.Key, node.Value);
			}
		}

		public IEnumerable<KeyValuePair<TKey, TValue>>
			ScanBackward(OrderedKeys.IOrderedKey<TKey> scanner)
		{
			IComparable<TKey> lowerBound = null;
			IComparable<TKey> upperBound = null;
			if (scanner != null)
			{
				lowerBound = scanner.GetLowerBound();
				upperBound = scanner.GetUpperBound();
			}

			for (var node = upperBound != null ? this.FindBackward(upperBound, true) : this.tails[0].Backward;
				node != null && !node.IsHead && (lowerBound == null || lowerBound.CompareTo(node.Key) <= 0);
				node = this.PreviousNode(node))
			{
				if (scanner != null && !scanner.IsBefore2(node.Key))
				{
					continue;
				}

				yield return new KeyValuePair<TKey, TValue>(node.Key, node.Value);
			}
		}

		private SkipListNode<TKey, TValue> FindExact(IComparable<TKey> key)
		{
			var node = this.FindForward(key, true);
			return node != null && key.CompareTo(node.Key) == 0 ? node : null;
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			foreach (var node in this.EnumerateNodes())
			{
				yield return new KeyValuePair<TKey, TValue>(node.Key,
					node.Value);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
