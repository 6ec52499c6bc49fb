/*
 * Defines a closed set of role values whose text comes from
 * ResourceKeyProvider.StringLookup.GetMessage, each fetched by its own integer key once, when the
 * type is first used. Callers read the static fields, convert one to its string implicitly, or
 * test a raw string against one with Matches. GetReaderRoles and GetOwnerRoles each build a list
 * of a fixed group of seven roles through ToReadOnlyList. No instance changes after construction,
 * so one field's object can be handed to any number of callers.
 */
using System;
using System.Collections.Generic;

namespace Roles
{
    /// <summary>
    /// The constructor is private, so the static fields below are the only instances; with no
    /// equality override, two RoleName references are equal only when they are the same field's
    /// object.
    /// </summary>
    internal class RoleName
    {
        /// <summary>
        /// Holds whatever text the lookup returned, null included; it is readonly and set only in
        /// the constructor, so it never changes afterwards.
        /// </summary>
        private readonly string roleName;

        /// <summary>
        /// Each field's argument is an integer expression evaluated in place and passed to
        /// GetMessage as a key. The fields are initialized in the order written, during type
        /// initialization, so an exception from GetMessage surfaces as a
        /// TypeInitializationException and the type stays unusable for the rest of the process.
        /// </summary>
        internal static readonly RoleName Owner = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743870039));

        internal static readonly RoleName Guest = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556038529));

        internal static readonly RoleName Member = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230852102));

        internal static readonly RoleName Moderator = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641388346));

        internal static readonly RoleName Contributor = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947560313));

        internal static readonly RoleName Grade01 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474214824));

        internal static readonly RoleName Grade02 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989805289));

        internal static readonly RoleName Grade03 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799190604));

        internal static readonly RoleName Grade04 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058272363));

        internal static readonly RoleName Grade05 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630137878));

        internal static readonly RoleName Viewer = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049604981));

        internal static readonly RoleName Grade06 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874087177));

        internal static readonly RoleName Reader = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856053875));

        internal static readonly RoleName Writer = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481012466));

        internal static readonly RoleName Editor = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100098209));

        internal static readonly RoleName Auditor = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2037969163));

        internal static readonly RoleName Manager = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334704250));

        internal static readonly RoleName Operator = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732143507));

        internal static readonly RoleName Administrator = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008828101));

        internal static readonly RoleName Grade07 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100098859));

        internal static readonly RoleName Grade08 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114479698));

        internal static readonly RoleName Grade09 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96922689));

        internal static readonly RoleName Grade10 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907447719));

        internal static readonly RoleName Grade11 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947560403));

        internal static readonly RoleName Grade12 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701545510));

        internal static readonly RoleName Grade13 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102323058));

        internal static readonly RoleName Grade14 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856051115));

        internal static readonly RoleName Grade15 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991354096));

        internal static readonly RoleName Grade16 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357412336));

        internal static readonly RoleName Grade17 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-2103121832 ^ -2103119212));

        internal static readonly RoleName Grade18 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175002878));

        /// <summary>
        /// This difference exceeds the int range, so unchecked is what lets it wrap around before
        /// the XOR; without it the expression would not compile.
        /// </summary>
        internal static readonly RoleName Tester = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600304705));

        internal static readonly RoleName Grade19 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515389336));

        internal static readonly RoleName Grade20 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408302211));

        internal static readonly RoleName Grade21 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634089167));

        internal static readonly RoleName Grade22 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1725990031));

        internal static readonly RoleName Grade23 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480834532));

        internal static readonly RoleName Grade24 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2049894217 - 1188222874) ^ 861672867));

        internal static readonly RoleName Grade25 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556038861));

        internal static readonly RoleName Grade26 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999666431));

        internal static readonly RoleName Grade27 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364802111));

        internal static readonly RoleName Grade28 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209455962));

        internal static readonly RoleName Grade29 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515389252));

        internal static readonly RoleName Grade30 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670105035));

        internal static readonly RoleName Grade31 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478533996));

        internal static readonly RoleName Grade32 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96922995));

        internal static readonly RoleName Grade33 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88766681));

        internal static readonly RoleName Grade34 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372944814));

        internal static readonly RoleName Grade35 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580544941));

        internal static readonly RoleName Grade36 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169272974));

        internal static readonly RoleName Grade37 = new RoleName(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768263683));

        /// <summary>
        /// Only the field initializers above call this; it stores the lookup result unchanged, with
        /// no null or empty check.
        /// </summary>
        private RoleName(string value)
        {
            roleName = value;
        }

        /// <summary>
        /// Lets a RoleName be passed wherever a string is expected; a null reference converts to
        /// null instead of throwing NullReferenceException on role.roleName.
        /// </summary>
        public static implicit operator string(RoleName role)
        {
            if (role == null)
                return null;
            return role.roleName;
        }

        /// <summary>
        /// Compares code unit by code unit, with no culture or case folding, so "abc" does not
        /// match "ABC"; if both the stored text and other are null it returns true, and if only one
        /// of them is null it returns false.
        /// </summary>
        internal bool Matches(string other)
        {
            return string.Equals(roleName, other, StringComparison.Ordinal);
        }

        /// <summary>
        /// Copies the params array into a new List, so later writes to a caller's array do not
        /// reach the result; calling it with no arguments gives an empty list, and an explicit null
        /// array makes the List constructor throw ArgumentNullException.
        /// </summary>
        internal static IReadOnlyList<RoleName> ToReadOnlyList(params RoleName[] roles)
        {
            return new List<RoleName>(roles);
        }

        /// <summary>
        /// Builds a fresh list on every call, so each caller gets its own copy; the order runs from
        /// Reader first to Administrator last, and none of the Grade fields are in it.
        /// </summary>
        internal static IReadOnlyList<RoleName> GetReaderRoles()
        {
            return ToReadOnlyList(
                Reader,
                Writer,
                Editor,
                Auditor,
                Manager,
                Operator,
                Administrator
            );
        }

        /// <summary>
        /// Also builds a fresh list per call, with seven roles and Owner placed last; no field here
        /// appears in GetReaderRoles, so the two groups share no instance.
        /// </summary>
        internal static IReadOnlyList<RoleName> GetOwnerRoles()
        {
            return ToReadOnlyList(
                Guest,
                Member,
                Moderator,
                Contributor,
                Viewer,
                Tester,
                Owner
            );
        }
    }
}
