/*
 * Wraps a tag name in an immutable object, so tag names are compared through one ordinal,
 * case-sensitive rule and can still be passed wherever a string is expected. Instances come only
 * from the private constructor, so the static fields below are the whole set. Two helpers group
 * some of these fields into new lists.
 */
namespace PdfRoles
{
    using System;
    using System.Collections.Generic;

    class PdfRole
    {
        /// <summary>
        /// Set once in the constructor and never changed afterwards.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// The constructor is private, so only this class's fields create roles. The name is stored
        /// exactly as given, with no trimming or null check.
        /// </summary>
        private PdfRole(string a) 
        { 
            name = a; 
        }

        /// <summary>
        /// Lets a role stand in for a string: for example, ListItemTag converts to LI. A null role
        /// converts to null instead of throwing.
        /// </summary>
        public static implicit operator string(PdfRole a) 
        { 
            return (a == null) ? null : a.name; 
        }

        /// <summary>
        /// Ordinal comparison, so LI matches LI but not li or "LI " with a trailing space. No field
        /// holds null, so passing null returns false for every role.
        /// </summary>
        internal bool Matches(string a) => 
            string.Equals(name, a, StringComparison.Ordinal);
        
        /// <summary>
        /// Copies the params array into a new List, so each call returns a separate list.
        /// </summary>
        internal static IReadOnlyList<PdfRole> ToRoleList(params PdfRole[] roles) => 
            new List<PdfRole>(roles);

        /// <summary>
        /// Returns a new seven-role list on every call. Its members are exactly the listed fields,
        /// in this order.
        /// </summary>
        internal static IReadOnlyList<PdfRole> TextRoles() => 
            ToRoleList(RoleSlot13, RoleSlot14, RoleSlot15, RoleSlot16, RoleSlot17, RoleSlot18, RoleSlot19);

        /// <summary>
        /// Also seven roles, built fresh on each call. The list includes RoleSlot32 and ends with
        /// RoleSlot01.
        /// </summary>
        internal static IReadOnlyList<PdfRole> BlockRoles() =>
            ToRoleList(RoleSlot02, RoleSlot03, RoleSlot04, RoleSlot05, RoleSlot11, RoleSlot32, RoleSlot01);

        /// <summary>
        /// Field names do not follow the tag text, so find a role by its string value rather than
        /// its slot number. Several fields share the same text. Matches treats them alike, but
        /// PdfRole objects compared with == differ, because equality is not overridden here.
        /// </summary>
        internal static readonly PdfRole RoleSlot01 = new PdfRole("H4");
        internal static readonly PdfRole RoleSlot02 = new PdfRole("H3");
        internal static readonly PdfRole RoleSlot03 = new PdfRole("H2");
        internal static readonly PdfRole RoleSlot04 = new PdfRole("H1");
        internal static readonly PdfRole RoleSlot05 = new PdfRole("H");
        internal static readonly PdfRole RoleSlot06 = new PdfRole("L");
        internal static readonly PdfRole RoleSlot07 = new PdfRole("BlockQuote");
        internal static readonly PdfRole RoleSlot08 = new PdfRole("Caption");
        internal static readonly PdfRole RoleSlot09 = new PdfRole("TH");
        internal static readonly PdfRole RoleSlot10 = new PdfRole("TD");
        internal static readonly PdfRole RoleSlot11 = new PdfRole("Part");
        internal static readonly PdfRole RoleSlot12 = new PdfRole("Table");
        internal static readonly PdfRole RoleSlot13 = new PdfRole("Sect");
        internal static readonly PdfRole RoleSlot14 = new PdfRole("NonStruct");
        internal static readonly PdfRole RoleSlot15 = new PdfRole("Art");
        internal static readonly PdfRole RoleSlot16 = new PdfRole("TOC");
        internal static readonly PdfRole RoleSlot17 = new PdfRole("Index");
        internal static readonly PdfRole RoleSlot18 = new PdfRole("Nonstandard");
        internal static readonly PdfRole RoleSlot19 = new PdfRole("Private");
        internal static readonly PdfRole RoleSlot20 = new PdfRole("Document");
        /// <summary>
        /// BodyTag holds P, not LBody. The list-item check counts LBody through BodyRole.
        /// </summary>
        internal static readonly PdfRole BodyTag = new PdfRole("P");
        /// <summary>
        /// This is the LI object used by the list-item filter. Other fields that also hold LI are
        /// separate objects but match the same strings.
        /// </summary>
        internal static readonly PdfRole ListItemTag = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot23 = new PdfRole("Lbl");
        internal static readonly PdfRole BodyRole = new PdfRole("LBody");
        internal static readonly PdfRole RoleSlot25 = new PdfRole("Annot");
        internal static readonly PdfRole RoleSlot26 = new PdfRole("Normal");
        internal static readonly PdfRole RoleSlot27 = new PdfRole("Form");
        internal static readonly PdfRole RoleSlot28 = new PdfRole("Reference");
        internal static readonly PdfRole RoleSlot29 = new PdfRole("BibEntry");
        internal static readonly PdfRole RoleSlot30 = new PdfRole("Private");
        internal static readonly PdfRole RoleSlot31 = new PdfRole("WOBEXU");
        internal static readonly PdfRole RoleSlot32 = new PdfRole("");
        internal static readonly PdfRole RoleSlot33 = new PdfRole("TOCI");
        internal static readonly PdfRole RoleSlot34 = new PdfRole("Standard");
        internal static readonly PdfRole RoleSlot35 = new PdfRole("pdf2xml");
        internal static readonly PdfRole RoleSlot36 = new PdfRole("WOBEXUe");
        internal static readonly PdfRole RoleSlot37 = new PdfRole("L_3");
        internal static readonly PdfRole RoleSlot38 = new PdfRole("CMSNS");
        internal static readonly PdfRole RoleSlot39 = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot40 = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot41 = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot42 = new PdfRole("WOBEXUe");
        internal static readonly PdfRole RoleSlot43 = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot44 = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot45 = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot46 = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot47 = new PdfRole("LI");
        internal static readonly PdfRole RoleSlot48 = new PdfRole("Group");
        internal static readonly PdfRole RoleSlot49 = new PdfRole("Index");
        internal static readonly PdfRole RoleSlot50 = new PdfRole("PrivateCascadeProcessor");
        internal static readonly PdfRole RoleSlot51 = new PdfRole("Private");

    }
}
