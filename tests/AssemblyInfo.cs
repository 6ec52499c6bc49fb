// The tests drive WinForms, libgdiplus and SkiaSharp under Mono, whose native parts may not be
// safe to use from test classes running side by side: now and then the test host crashed while
// classes ran in parallel. One class runs at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
