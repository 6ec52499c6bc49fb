/*
 * Composite filter that matches an annotation only when every child filter matches. It checks the
 * children in collection order and stops at the first one that fails; Clone deep-copies each child
 * into a new chain.
 */
using System.Collections.Generic;
using Annotations;

namespace Rules.Composite
{
	internal class AndCondition : HitFilter
	{
		private readonly ICollection<HitFilter> conditions;

		public AndCondition(ICollection<HitFilter> filterChain)
		{
			// Keeps the given collection itself, so later changes to that collection change this
			// filter.
			conditions = filterChain;
		}

		public AndCondition(HitFilter first, HitFilter second)
		{
			conditions = new LinkedList<HitFilter>();
			conditions.Add(first);
			conditions.Add(second);
		}

		public bool Matches(Annotation annotation)
		{
			foreach (var condition in conditions)
			{
				if (!condition.Matches(annotation))
				{
					return false;
				}
			}

			// An empty chain matches every annotation.
			return true;
		}

		public HitFilter Clone()
		{
			var clones = new HitFilter[conditions.Count];
			var index = 0;
			foreach (var filter in conditions)
			{
				clones[index] = filter.Clone();
				index += 1;
			}

			return new AndCondition(clones);
		}
	}
}
