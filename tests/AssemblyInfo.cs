// Several parts keep static state (DownloadBox.dlf, Form1.secPlayer, the BASS stand-in), so the
// test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
