/*
 * Disposable cache contract that resolves object references to tree nodes and ulong ids to
 * references, and exposes its MemoryCache.
 */
using Microsoft.Extensions.Caching.Memory;
using PdfReferences;
using System;
using Tree.Core;
namespace CacheProviding
{
    internal interface ICacheProvider : IDisposable
    {
        TreeNode GetEntry(ObjectReference reference);
        ObjectReference GetReference(ulong id);
        MemoryCache GetMemoryCache();
    }
}
