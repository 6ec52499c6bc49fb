/*
 * Wraps nodes of an object tree in typed views: function dictionaries with Functions, Bounds and
 * Encode arrays, plain streams and dictionaries, reference objects, names, and halftone
 * dictionaries and streams. Most wrappers are obtained through a static CreateFromPOS that stores
 * the wrapper in the node's annotation slot, so asking twice for the same node returns the same
 * instance. Each property reads one entry from the wrapped dictionary, or from a stream's
 * dictionary, and wraps it with the matching type's CreateFromPOS. A missing entry yields null,
 * and a setter writes the value's underlying node back under the same key.
 * GraphicStateBase.CreateFromPOS picks the concrete halftone or name wrapper from the node's kind
 * and its HalftoneType integer.
 */
namespace App.Settings3
{
internal class EffectSettings : PdfFunctions.PdfFunction

{
/// <summary>
/// The annotation slot memoizes the wrapper, so state kept on the wrapper is shared by every caller
/// of this node. If a wrapper of a different type is already attached, the cast on return throws
/// InvalidCastException.
/// </summary>
internal static EffectSettings CreateFromPOS (ObjectTree.TreeNode dict)
{
if (dict.GetAnnotation () == null)
dict.SetAnnotation (new EffectSettings (dict));
return (EffectSettings)dict.GetAnnotation ();
} 

private EffectSettings (ObjectTree.TreeNode a)
{
SetDictionary (a);
} 

/// <summary>
/// Every property below reaches the dictionary through this call, which views the stored node as a
/// group.
/// </summary>
public ObjectTree.TreeNode GetDictionary4 ()
{
return GetDictionary ().AsGroup ();
}

/// <summary>
/// Takes only a group node and forwards it unchanged to the base setter, so the wrapped node is
/// always a dictionary.
/// </summary>
public void SetDictionary (ObjectTree.TreeNode a)
{
base.SetDictionary (a);
} 


/// <summary>
/// Returns null when the entry is absent or is not an array, and a wrapper over the stored array
/// otherwise.
/// </summary>
public SequenceArrays.SequenceArray Functions {
get {
NodeModel.SequenceNode  a = GetDictionary4 ()
    .GetArray (App.Caching2.CacheKey.Functions);
if (a != null)
return SequenceArrays.SequenceArray.CreateFromPOS (a);
return null; 
} 
set {
GetDictionary4 ()
    .SetChild (App.Caching2.CacheKey.Functions, value?.GetDictionary ());
} 
}


/// <summary>
/// Works like Functions: the array is wrapped as a BoundsArray, or null is returned when the entry
/// is absent.
/// </summary>
public BoundsArrays.BoundsArray Bounds {
get {
NodeModel.SequenceNode  a = GetDictionary4 ()
    .GetArray (App.Caching2.CacheKey.Bounds);
if (a != null)
return BoundsArrays.BoundsArray.CreateFromPOS (a);
return null; 
} 
set {
GetDictionary4 ()
    .SetChild (App.Caching2.CacheKey.Bounds, value?.GetDictionary ());
} 
}


/// <summary>
/// Works like Functions: the array is wrapped as an EncodeArray, or null is returned when the entry
/// is absent.
/// </summary>
public EncodeArrays.EncodeArray Encode {
get {
NodeModel.SequenceNode  a = GetDictionary4 ()
    .GetArray (App.Caching2.CacheKey.Encode);
if (a != null)
return EncodeArrays.EncodeArray.CreateFromPOS (a);
return null; 
} 
set {
GetDictionary4 ()
    .SetChild (App.Caching2.CacheKey.Encode, value?.GetDictionary ());
} 
}
} 
}

namespace App.StreamObjects
{
internal class StreamNode : PdfFunctions.PdfFunction

{
/// <summary>
/// Caches the wrapper on the stream node itself in the same way as the dictionary factories.
/// </summary>
internal static StreamNode CreateFromPOS (PdfEncodedStreams.PdfEncodedStream stream)
{
if (stream.GetAnnotation () == null)
stream.SetAnnotation (new StreamNode (stream));
return (StreamNode)stream.GetAnnotation ();
} 

private StreamNode (PdfEncodedStreams.PdfEncodedStream a)
{
SetDictionary (a);
} 
} 
}

namespace App.ObjectModel
{
/// <summary>
/// Gives no per-node caching at this level: the factory below hands the group to
/// ElementReference.CreateFromPOS, which decides about reuse.
/// </summary>
internal abstract class ObjectBase : DictionaryBases.DictionaryBase

{
/// <summary>
/// The node must be a group whose S entry is a name equal to Reference, and every other
/// shape throws.
/// </summary>
internal static ObjectBase CreateFromPOS (Tree.Core.TreeNode o)
{
// A null node fails at once with an explicit NullReferenceException.
if (o == null)
throw new System.NullReferenceException ();
// The checks run in order: group, then S present, then S a name. Each failure throws with its own
// looked-up message, so the message identifies the first rule broken.
if (!o.IsGroup ())
throw new System.Exception (ResourceKeyProvider.StringLookup.GetMessage (311347596 ^ 311421204));

ObjectTree.TreeNode a = o.AsGroup ();

Tree.Core.TreeNode b = a.GetChild (App.Caching2.CacheKey.S);
if (b == null)
throw new System.Exception (ResourceKeyProvider.StringLookup.GetMessage (-802159812 ^ -802085948));

if (!b.IsIndexed ())
throw new System.Exception (ResourceKeyProvider.StringLookup.GetMessage (-2103121832 ^ -2103064320));

PdfNames.PdfName c = b.AsIndexed ();
// Reference is the only S value accepted here.
if (c.Symbol == App.Caching2.CacheKey.Reference)
return Dom.Reference.ElementReference.CreateFromPOS (a);
// Any S name other than Reference lands here.
throw new System.Exception (ResourceKeyProvider.StringLookup.GetMessage (-230858528 ^ -230932192));
} 
} 
}

namespace App.DictionaryObjects
{
internal class DictionaryNode : DictionaryBases.DictionaryBase

{
internal static DictionaryNode CreateFromPOS (ObjectTree.TreeNode dict)
{
if (dict.GetAnnotation () == null)
dict.SetAnnotation (new DictionaryNode (dict));
return (DictionaryNode)dict.GetAnnotation ();
} 

private DictionaryNode (ObjectTree.TreeNode a)
{
SetDictionary (a);
} 
} 
}

namespace App.GraphicStates
{
internal abstract class GraphicStateBase : Model3.PdfObject

{
/// <summary>
/// Each call dispatches afresh. The returned wrapper's own factory decides whether an instance is
/// reused.
/// </summary>
public static GraphicStateBase CreateFromPOS (Tree.Core.TreeNode o)
{
if (o == null)
throw new System.NullReferenceException ();

if (o.IsGroup () || o.IsKeyed ())
{
// For a stream, HalftoneType is read from the stream's dictionary rather than from the stream
// itself.
ObjectTree.TreeNode a = o.IsGroup () ? o.AsGroup () : o.AsKeyed ().GetStreamDictionary ();
PdfIntegers.PdfInteger b = a.GetInteger (App.Caching2.CacheKey.HalftoneType);
if (b == null)
throw new System.Exception (ResourceKeyProvider.StringLookup.GetMessage (1625504749 ^ 1625430465));

// Types 1 and 5 convert the node with AsGroup, while types 6, 10 and 16 use AsKeyed. For example,
// a dictionary with HalftoneType 1 becomes a HalftoneDictionary.
switch (b.GetIntValue ())
{
case 1:
return App.HalftoneDictionaries.HalftoneDictionary.CreateFromPOS 
(o.AsGroup ());
case 5:
return PdfDictionaryWrappers.PdfDictionaryWrapper.CreateFromPOS 
(o.AsGroup ());
case 6:
return PdfPictures.PdfGraphicsStateView.CreateFromPOS 
(o.AsKeyed ());
case 10:
return App.HalftoneStreams.HalftoneStream.CreateFromPOS 
(o.AsKeyed ());
case 16:
return PdfShapes.PdfImageState.CreateFromPOS 
(o.AsKeyed ());
// Any other integer, such as 2, throws even though the node has the right shape.
default:
throw new System.Exception (ResourceKeyProvider.StringLookup.GetMessage (-334706618 ^ -334632424));
}
}
// A bare name becomes a NameObject. Any other node kind, for example a number or an array, falls
// through to the final throw.
if (o.IsIndexed ())
return App.NameObjects.NameObject.CreateFromPOS 
(o.AsIndexed ());
throw new System.Exception (ResourceKeyProvider.StringLookup.GetMessage (-2103121832 ^ -2103064574));
} 


/// <summary>
/// Callers can test for the name form without a type check. Only NameObject overrides this to
/// return true.
/// </summary>
public virtual bool IsName ()
{
return false;
}
} 
}

namespace App.NameObjects
{
internal class NameObject : App.GraphicStates.GraphicStateBase

{
/// <summary>
/// Caches the wrapper on the name node, so one name node always maps to one NameObject.
/// </summary>
public static NameObject CreateFromPOS (PdfNames.PdfName name)
{
if (name.GetAnnotation () == null)
name.SetAnnotation (new NameObject (name));
return (NameObject)name.GetAnnotation ();
} 

private NameObject (PdfNames.PdfName a)
{
SetName (a);
} 

public override bool IsName ()
{
return true;
} 

/// <summary>
/// Views the stored node as a name, matching the SetName call made in the constructor.
/// </summary>
public PdfNames.PdfName GetName ()
{
return GetDictionary ().AsIndexed ();
} 

public void SetName (PdfNames.PdfName a)
{
SetDictionary (a);
} 
} 
}

namespace App.HalftoneDictionaries
{
internal class HalftoneDictionary : App.GraphicStates.GraphicStateBase

{
/// <summary>
/// Caches on the dictionary node. This is the target of HalftoneType cases 1 and 5.
/// </summary>
public static HalftoneDictionary CreateFromPOS (ObjectTree.TreeNode dict)
{
if (dict.GetAnnotation () == null)
dict.SetAnnotation (new HalftoneDictionary (dict));
return (HalftoneDictionary)dict.GetAnnotation ();
} 

public ObjectTree.TreeNode GetDictionary2 ()
{
return GetDictionary ().AsGroup ();
} 

public void SetDictionary (ObjectTree.TreeNode a)
{
base.SetDictionary (a);
} 


private HalftoneDictionary (ObjectTree.TreeNode a)
{
SetDictionary (a);
} 


/// <summary>
/// Reads a string entry. The setter stores the binding's Buffer() result rather than its
/// GetDictionary() node.
/// </summary>
public App.Text.TextBinding HalftoneName {
get {
Payloads.BlobNode a = GetDictionary2 ()
.GetString (App.Caching2.CacheKey.HalftoneName);
if (a != null)
return App.Text.TextBinding.CreateFromPOS (a);
return null; 
} 
set {
GetDictionary2 ()
.SetChild (App.Caching2.CacheKey.HalftoneName, value?.Buffer ());
} 
}


public Numbers.NumberNode Frequency {
get {
Tree.Numerics.NumericNode a = GetDictionary2 ()
.GetNumber (App.Caching2.CacheKey.Frequency);
if (a != null)
return Numbers.NumberNode.CreateFromPOS (a);
return null; 
} 
set {
GetDictionary2 ()
.SetChild (App.Caching2.CacheKey.Frequency, value?.GetDictionary ());
} 
}


public Numbers.NumberNode Angle {
get {
Tree.Numerics.NumericNode a = GetDictionary2 ()
.GetNumber (App.Caching2.CacheKey.Angle);
if (a != null)
return Numbers.NumberNode.CreateFromPOS (a);
return null; 
} 
set {
GetDictionary2 ()
.SetChild (App.Caching2.CacheKey.Angle, value?.GetDictionary ());
} 
}


/// <summary>
/// Accepts an entry of any node kind, since it is read with GetChild and not a typed getter.
/// </summary>
public App.Symbols.SymbolBinding SpotFunction {
get {
Tree.Core.TreeNode a = GetDictionary2 ()
.GetChild (App.Caching2.CacheKey.SpotFunction);
if (a != null)
return App.Symbols.SymbolBinding.CreateFromPOS (a);
return null; 
} 
set {
GetDictionary2 ()
.SetChild (App.Caching2.CacheKey.SpotFunction, value?.GetDictionary ());
} 
}


public PdfBooleans.PdfBooleanObject AccurateScreens {
get {
BooleanNodes.BooleanNode a = GetDictionary2 ()
.GetBoolean (App.Caching2.CacheKey.AccurateScreens);
if (a != null)
return PdfBooleans.PdfBooleanObject.CreateFromPOS (a);
return null; 
} 
set {
GetDictionary2 ()
.SetChild (App.Caching2.CacheKey.AccurateScreens, value?.GetDictionary ());
} 
}


/// <summary>
/// The name Identity yields a NameWrapper. Any other node, including any other name, is handed to
/// PdfFunction.CreateFromPOS, and a missing entry yields null.
/// </summary>
public Model3.PdfObject TransferFunction {
get {
Tree.Core.TreeNode a = GetDictionary2 ()
.GetChild (App.Caching2.CacheKey.TransferFunction);
if (a == null)
return null;
if (a.IsIndexed () && a.AsIndexed ().Symbol == App.Caching2.CacheKey.Identity)
return Naming.NameWrapper.CreateFromPOS (a.AsIndexed ());
return PdfFunctions.PdfFunction.CreateFromPOS (a);
} 
set {
GetDictionary2 ()
.SetChild (App.Caching2.CacheKey.TransferFunction, value?.GetDictionary ());
} 
}
} 
}

namespace App.HalftoneStreams
{
internal class HalftoneStream : App.GraphicStates.GraphicStateBase

{
/// <summary>
/// Caches on the stream node. This is the target of HalftoneType case 10.
/// </summary>
public static HalftoneStream CreateFromPOS (PdfEncodedStreams.PdfEncodedStream stream)
{
if (stream.GetAnnotation () == null)
stream.SetAnnotation (new HalftoneStream (stream));
return (HalftoneStream)stream.GetAnnotation ();
} 

private HalftoneStream (PdfEncodedStreams.PdfEncodedStream a)
{
SetStream (a);
} 

/// <summary>
/// Every property below goes through GetStreamDictionary, so they read and write the stream's
/// dictionary and never its data.
/// </summary>
public PdfEncodedStreams.PdfEncodedStream GetStream ()
{
return GetDictionary ().AsKeyed ();
} 

protected void SetStream (PdfEncodedStreams.PdfEncodedStream a)
{
SetDictionary (a);
} 


public App.Text.TextBinding HalftoneName {
get {
Payloads.BlobNode a = GetStream ()
.GetStreamDictionary ()
.GetString (App.Caching2.CacheKey.HalftoneName);
if (a != null)
return App.Text.TextBinding.CreateFromPOS (a);
return null; 
} 
set {
GetStream ()
.GetStreamDictionary ()
.SetChild (App.Caching2.CacheKey.HalftoneName, value?.GetDictionary ());
} 
}


/// <summary>
/// Reads an integer entry. A missing key or a non-integer value gives null. Ysquare below follows
/// the same pattern.
/// </summary>
public PdfIntegerNumbers.PdfIntegerNumber Xsquare {
get {
PdfIntegers.PdfInteger a = GetStream ()
.GetStreamDictionary ()
.GetInteger (App.Caching2.CacheKey.Xsquare);
if (a != null)
return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS (a);
return null; 
} 
set {
GetStream ()
.GetStreamDictionary ()
.SetChild (App.Caching2.CacheKey.Xsquare, value?.GetDictionary ());
} 
}


public PdfIntegerNumbers.PdfIntegerNumber Ysquare {
get {
PdfIntegers.PdfInteger a = GetStream ()
.GetStreamDictionary ()
.GetInteger (App.Caching2.CacheKey.Ysquare);
if (a != null)
return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS (a);
return null; 
} 
set {
GetStream ()
.GetStreamDictionary ()
.SetChild (App.Caching2.CacheKey.Ysquare, value?.GetDictionary ());
} 
}


/// <summary>
/// Uses the same Identity rule as HalftoneDictionary.TransferFunction, but reads from the stream's
/// dictionary.
/// </summary>
public Model3.PdfObject TransferFunction {
get {
Tree.Core.TreeNode a = GetStream ()
.GetStreamDictionary ()
.GetChild (App.Caching2.CacheKey.TransferFunction);
if (a == null)
return null;
if (a.IsIndexed () && a.AsIndexed ().Symbol == App.Caching2.CacheKey.Identity)
return Naming.NameWrapper.CreateFromPOS (a.AsIndexed ());
return PdfFunctions.PdfFunction.CreateFromPOS (a);
} 
set {
GetStream ()
.GetStreamDictionary ()
.SetChild (App.Caching2.CacheKey.TransferFunction, value?.GetDictionary ());
} 
}
} 
}
