using System;
using System.IO;
using ColorPickerSet.Set;
using Xunit;

// SetData's paths are static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Points SetData's data folder at a new temporary folder. The folder exists before a save, so
/// saveData shows no first-save notice.
/// </summary>
public abstract class TempData : IDisposable {
    protected readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected TempData() {
        Directory.CreateDirectory(dir);
        SetData.dataDirectoryPath = dir;
        SetData.setFilePath = Path.Combine(dir, "ColorPickerSet.xml");
        SetData.handleFilePath = Path.Combine(dir, "ColorPickerHandle.ini");
    }

    public void Dispose() {
        Directory.Delete(dir, true);
    }
}
