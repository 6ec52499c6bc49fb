/*
 * Checks each tagged structure element against a list of constraints, then either records a pass
 * or reports the element with a fixed message. Derived rules build that list through
 * CreateBuilder, which returns an IConstraintBuilder. Each builder call appends one constraint and
 * returns an IConstraintSet, and ToBuilder on that set resumes the chain, so a chain alternates a
 * builder call with ToBuilder. Or and AnyOf add a constraint that passes when at least one of
 * several sets passes in full. The constructor keeps the set's items, and ReportElement later asks
 * every one of them about the element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExpressionFunctions;
using Roles;
using SymbolNames;
using Tagging;
using TagUtilities;

namespace TagCheckGroup {
    /// <summary>
    /// Derived classes supply the role, the failure message and the constraint set through the
    /// protected constructor; ReportElement is sealed, so the constraint set alone decides the
    /// outcome.
    /// </summary>
    internal abstract class TagConstraintRule : TagRoleChecks.TagRoleCheck {

        #region Constraint Definitions
        /// <summary>
        /// A sequence of constraints that must all hold, and also the point from which a chain of
        /// builder calls continues.
        /// </summary>
        protected interface IConstraintSet
        {
            IEnumerable<IConstraint> GetItems();
            IConstraintBuilder ToBuilder();                                                     // normal
            IConstraintSet Or(params IConstraintSet[] constraints);              // combo (or)
        }
        /// <summary>
        /// Each method appends one constraint to the constraints gathered so far and returns them
        /// as a new set.
        /// </summary>
        protected interface IConstraintBuilder
        {
            IConstraintSet Parent(RoleName tagRole);
            IConstraintSet HasKidCount(int n);
            IConstraintSet HasRoleKidCount(RoleName kidRole, int n);
            IConstraintSet AllKidsMatch(RoleName kidRole);
            IConstraintSet NonMatchingKidCount(RoleName kidRole, int n);
            IConstraintSet KidAtIndex(RoleName kidRole, int n);
            IConstraintSet KidAtReverseIndex(RoleName kidRole, int distanceFromEnd);
            IConstraintSet FirstKid(RoleName tagRole);
            IConstraintSet LastKid(RoleName kidRole);
            IConstraintSet Succeed();
            IConstraintSet Fail();
        }
        /// <summary>
        /// One test against a tagged element, given the tag utilities and the role map used to
        /// resolve and format its tag.
        /// </summary>
        protected interface IConstraint 
        {
            bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element);
        }

        private class ConstraintSet : IConstraintSet
        {
            /// <summary>
            /// Or replaces this sequence rather than changing it in place, so a caller that already
            /// took the sequence from GetItems keeps the old one.
            /// </summary>
            private IEnumerable<IConstraint> items;
            public IEnumerable<IConstraint> GetItems() => items;

            public ConstraintSet(IEnumerable<IConstraint> constraints) => items = constraints;
            public IConstraintBuilder ToBuilder() => new ConstraintBuilder(items, negate: false);
            /// <summary>
            /// Appends a single AnyOfConstraint holding all the given sets, then returns this same
            /// instance rather than a copy.
            /// </summary>
            public IConstraintSet Or(params IConstraintSet[] constraints)
            {
                items = items.Append(new AnyOfConstraint(constraints));
                return this;
            }
        }

        // Used to create a new check
        private class ConstraintBuilder : IConstraintBuilder
        {
            /// <summary>
            /// When set, every constraint this builder adds is wrapped so that its result is
            /// inverted.
            /// </summary>
            private readonly bool negate;
            private readonly IEnumerable<IConstraint> constraints;
            public ConstraintBuilder(IEnumerable<IConstraint> constraints, bool negate) {
                this.constraints = constraints;
                this.negate = negate;
            }
            /// <summary>
            /// Returns a new ConstraintSet over the prior sequence plus one item; Append is lazy
            /// and leaves the prior sequence as it is, so two calls on the same builder give two
            /// independent sets that share the earlier items.
            /// </summary>
            private ConstraintSet AddConstraint(IConstraint constraint)
            {
                IConstraint newConstraint;
                if (negate)
                {
                    IConstraint innerConstraint = constraint;
                    newConstraint = new NegatedConstraint(innerConstraint);
                }
                else
                    newConstraint = constraint;

                    constraint = newConstraint;
                return new ConstraintSet(constraints.Append(constraint));
            }

            #region Tag Conditions
            public IConstraintSet Parent(RoleName tagRole) => AddConstraint( new ParentRoleConstraint(tagRole) );
            public IConstraintSet HasKidCount(int n) => AddConstraint( new KidCountConstraint(n));
            public IConstraintSet HasRoleKidCount(RoleName kidRole, int n) => AddConstraint(new KidCountConstraint(kidRole, n));
            /// <summary>
            /// All kids match exactly when zero kids fail to match, so this reuses the non-matching
            /// count with 0.
            /// </summary>
            public IConstraintSet AllKidsMatch(RoleName kidRole) => AddConstraint( new NonMatchingKidCountConstraint(kidRole, 0));
            public IConstraintSet NonMatchingKidCount(RoleName kidRole, int n) => AddConstraint( new NonMatchingKidCountConstraint(kidRole, n));
            public IConstraintSet KidAtIndex(RoleName kidRole, int n) => AddConstraint( new KidAtIndexConstraint(kidRole, n));
            public IConstraintSet KidAtReverseIndex(RoleName kidRole, int distanceFromEnd) => AddConstraint( new KidAtReverseIndexConstraint(kidRole, distanceFromEnd));
            /// <summary>
            /// The first kid is the kid at index 0, so this and KidAtIndex(role, 0) add the same
            /// test.
            /// </summary>
            public IConstraintSet FirstKid(RoleName tagRole) => AddConstraint(new KidAtIndexConstraint(tagRole, 0));
            public IConstraintSet LastKid(RoleName kidRole) => AddConstraint( new LastKidConstraint(kidRole));
            #endregion

            #region Fail Conditions
            /// <summary>
            /// Succeed and Fail add constraints that ignore the element; Fail makes any set it sits
            /// in fail as a whole, while Succeed never blocks a set.
            /// </summary>
            public IConstraintSet Succeed() => AddConstraint( new ConstantConstraint(result: true));
            public IConstraintSet Fail() => AddConstraint( new ConstantConstraint(result: false));
            #endregion
        }

        // This constraint alters the result of another constraint.
        private class NegatedConstraint : IConstraint
        {
            private readonly IConstraint inner;
            public NegatedConstraint(IConstraint constraint) => inner = constraint;
            /// <summary>
            /// Inverts the inner result, including the false an inner constraint returns when
            /// Negate yields no tag, so a negated constraint passes for such elements.
            /// </summary>
            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element) => !inner.Matches(tagUtils, roleMap, element);
        }

        // This constraint requires that at least one of its constraint sets be fully satisfied.
        private class AnyOfConstraint : IConstraint
        {
            private readonly IConstraintSet[] constraintSets;
            public AnyOfConstraint(IConstraintSet[] binaryConstraints) => constraintSets = binaryConstraints;
            /// <summary>
            /// Passes when any one set has all its items matching; a set with no items counts as
            /// matching, while an empty array of sets never matches. For sets A=[Parent(Table)] and
            /// B=[Parent(TBody)], an element whose tag formats as TBody fails A, passes B, and so
            /// passes.
            /// </summary>
            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element) 
                => constraintSets.Any(constraints => constraints.GetItems().All(constraint => constraint.Matches(tagUtils, roleMap, element)));
        }

        // This is the type of constraint that requires a structured element to have a certain role.
        private class ParentRoleConstraint : IConstraint
        {
            private readonly RoleName role;
            public ParentRoleConstraint(RoleName role) => this.role = role;

            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element)
            {
                // Each constraint starts from the tag that tagUtils.Negate returns for the element
                // and role map; when there is none, the constraint fails.
                var tag = tagUtils.Negate(element, roleMap);
                if (tag is null)
                    return false;

                // The role is compared against the formatted string of that tag, not against the
                // element object itself.
                var tagString = tagUtils.Format(tag, roleMap);
                return role.Matches(tagString);
            }
        }

        // This is the type of constraint that requires that a pdf tag has a certain number of kids.
        private class KidCountConstraint : IConstraint
        {
            private readonly RoleName kidRole;
            private readonly int kidCount;

            public KidCountConstraint(RoleName kidRole, int kidCount) { this.kidRole = kidRole; this.kidCount = kidCount; }

            public KidCountConstraint(int kidCount) : this(null, kidCount) { }
            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element) {
                var tag = tagUtils.Negate(element, roleMap);
                if (tag is null)
                    return false;
                // With no role given, every kid counts, including kids that are not TaggedElement.
                if (kidRole == null)
                    return tag.Kids.Count == kidCount;
                int count = 0;
                // With a role, only kids that are TaggedElement and whose formatted string is
                // non-null and matches the role are counted.
                foreach (var kid in tag.Kids)
                {
                    if (kid is TaggedElement kidTag)
                    {
                        var kidTagString = tagUtils.Format(kidTag, roleMap);
                 
                        if (kidTagString != null && kidRole.Matches(kidTagString)) 
                        {
                            // Stops early once the count passes the target: for a target of 1 and
                            // kids P, P, Span with role P, the second P makes the count 2 and the
                            // method returns false without looking at Span.
                            if (++count > kidCount) 
                            {
                                return false;
                            }
                        }
                    }
                }
                // Also catches too few matches, such as zero P kids for a target of 1.
                return count == kidCount;
            }
        }

        /// <summary>
        /// Passes when exactly the given number of kids fail to match the role; a kid that is not a
        /// TaggedElement, or whose formatted string is null, counts as not matching.
        /// </summary>
        private class NonMatchingKidCountConstraint : IConstraint
        {
            private readonly RoleName kidRole;
            private readonly int otherKidCount;

            public NonMatchingKidCountConstraint(RoleName kidRole, int otherKidCount) { this.kidRole = kidRole; this.otherKidCount = otherKidCount; }

            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element)
            {
                var tag = tagUtils.Negate(element, roleMap);
                if (tag is null)
                    return false;
                int count = 0;
                foreach (var kid in tag.Kids) 
                {
                    if (kid is TaggedElement kidTag)
                    {
                        var kidTagString = tagUtils.Format(kidTag, roleMap);

                        if (kidTagString != null && kidRole.Matches(kidTagString)) 
                        {
                            ++count;
                        }
                    }
                }

                // Matching plus allowed others must equal the total: with 5 kids, 3 matching and n
                // of 2, 3 + 2 = 5 and the check passes. With n of 0 and no kids, 0 + 0 = 0, so a
                // tag without kids passes AllKidsMatch.
                return (count + otherKidCount) == tag.Kids.Count;
            }
        }

        /// <summary>
        /// Passes when the kid at a zero-based position is a TaggedElement whose formatted string
        /// matches the role.
        /// </summary>
        private class KidAtIndexConstraint : IConstraint
        {
            private readonly RoleName kidRole;
            private readonly int index;
            public KidAtIndexConstraint(RoleName kidTag, int myNumber) {
                // A negative index is refused when the rule is built, so Matches never reads a
                // negative position.
                if (myNumber < 0) 
                {
                    throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660814618), ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660674302));
                }
                this.kidRole = kidTag; this.index = myNumber; 
            }

            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element)
            {
                var tag = tagUtils.Negate(element, roleMap);
                if (tag is null)
                    return false;
                // An index past the end, an untagged kid at that position or a null formatted
                // string all make the check fail.
                if (tag.Kids.Count > index) 
                {
                    if (tag.Kids[index] is TaggedElement kidTag)
                    {
                        var kidTagString = tagUtils.Format(kidTag, roleMap);
                        if (kidTagString != null)
                        {
                            return kidRole.Matches(kidTagString);
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Counts positions from the end, with 0 meaning the last kid.
        /// </summary>
        private class KidAtReverseIndexConstraint : IConstraint
        {
            private readonly RoleName kidRole;
            private readonly int distanceFromEnd;

            public KidAtReverseIndexConstraint(RoleName kidTag, int fromEnd)
            {
                if (fromEnd < 0) 
                {
                    throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -170088832), ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -801945124));
                }
                this.kidRole = kidTag;
                this.distanceFromEnd = fromEnd; 
            }

            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element)
            {
                var tag = tagUtils.Negate(element, roleMap);
                if (tag is null)
                    return false;
                if (tag.Kids.Count > distanceFromEnd) 
                {
                    // For 4 kids and a distance of 1 the kid read is at 4 - 1 - 1 = 2, the second
                    // to last; the Count check above keeps this position at 0 or more.
                    if (tag.Kids[tag.Kids.Count - distanceFromEnd - 1] is TaggedElement kidTag)
                    {
                        var kidTagString = tagUtils.Format(kidTag, roleMap);
                        if (kidTagString != null)
                        {
                            return kidRole.Matches(kidTagString);
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gives the same result as KidAtReverseIndex with a distance of 0; a tag without kids
        /// fails.
        /// </summary>
        private class LastKidConstraint : IConstraint
        {
            private readonly RoleName kidRole;

            public LastKidConstraint(RoleName kidTag)
            {
                this.kidRole = kidTag;
            }

            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element)
            {
                var tag = tagUtils.Negate(element, roleMap);
                if (tag is null)
                    return false;
                if (tag.Kids.Count > 0) 
                {
                    if (tag.Kids[tag.Kids.Count - 1] is TaggedElement kidTag)
                    {
                        var kidTagString = tagUtils.Format(kidTag, roleMap);
                        if (kidTagString != null)
                        {
                            return kidRole.Matches(kidTagString);
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gives the same answer for every element, which lets Succeed and Fail sit in a set like
        /// any other constraint.
        /// </summary>
        private class ConstantConstraint : IConstraint {
            private readonly bool result;
            public ConstantConstraint(bool result) => this.result = result;
            public bool Matches(ITagUtils tagUtils, SymbolFilter roleMap, TaggedElement element) => result;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Starts every chain with an empty list and no inversion.
        /// </summary>
        protected static IConstraintBuilder CreateBuilder() => new ConstraintBuilder(new List<IConstraint>(), negate: false);
        /// <summary>
        /// Builds a set whose single item is an AnyOfConstraint over the given sets.
        /// </summary>
        protected static IConstraintSet AnyOf(params IConstraintSet[] constraints) => new ConstraintSet(new List<IConstraint>()).Or(constraints);
        #endregion

        #region EvaluateTagIds
        protected sealed override void ReportElement(TaggedElement element)
        {
            // All stops at the first constraint that does not match, so later constraints are not
            // evaluated for that element; an empty list makes every element pass.
            if (constraints.All(constraint => constraint.Matches(TagUtilsWrapper, PdfRoleMap, element)))
            {
                IncrementPassed();
            }
            else 
            {
                FailOnStructureElement(element, failMessage);
            }
        }    

        private readonly string failMessage;
        /// <summary>
        /// Taken once in the constructor, so later Or calls on the set passed in do not reach this
        /// rule.
        /// </summary>
        private readonly IEnumerable<IConstraint> constraints;

        /// <summary>
        /// An element with the role passes when every constraint of the set holds.
        /// </summary>
        protected TagConstraintRule(RoleName role, string failMessage, IConstraintSet constraintSet)
            : base(role)
        {
            this.failMessage = failMessage;
            this.constraints = constraintSet.GetItems();
        }

        #endregion
    }
}
