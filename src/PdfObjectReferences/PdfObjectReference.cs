/*
 * Holds the object number, generation number and owning ArchiveReader of a document object. The
 * constructor stores all three without checks, and all setters are private, so nothing outside the
 * class can change them after construction.
 */
namespace PdfObjectReferences;

using Readers;

// Reference to an object of a document
internal class PdfObjectReference
{
   // Object number
   private int objectNumber;

   // Generation number
   private int generation;

   // Document the object belongs to
   private ArchiveReader document;

   public PdfObjectReference(int index, int generation, ArchiveReader document)
   {
      SetGeneration(generation);
      SetObjectNumber(index);
      Document = document;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public int GetObjectNumber()
   {
      return objectNumber;
   }

   [System.Runtime.CompilerServices.SpecialName]
   private void SetObjectNumber(int a)
   {
      objectNumber = a;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public int GetGeneration()
   {
      return generation;
   }

   [System.Runtime.CompilerServices.SpecialName]
   private void SetGeneration(int a)
   {
      generation = a;
   }

   /// <summary>
   /// The document is exposed as a property with a private setter, while the two numbers use
   /// Get/Set methods whose setters are private.
   /// </summary>
   public ArchiveReader Document
   {
      get
      {
         return document;
      }

      private set  
      {
         document = value;
      }
   }
}
