using System;
using System.IO;
using ColorPickerSet.Set;
using Xunit;

// SetData's paths are static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Points SetData's data folder at a new data/ beside the programs that the tests run, as
/// ColorPicker.exe started from there finds it. The folder exists before a save, so saveData
/// shows no first-save notice.
/// </summary>
public abstract class TempData : IDisposable {
    protected static readonly string bin = Path.GetDirectoryName(typeof(TempData).Assembly.Location);
    protected readonly string dir = Path.Combine(bin, "data");

    protected TempData() {
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
        SetData.dataDirectoryPath = dir;
        SetData.setFilePath = Path.Combine(dir, "ColorPickerSet.xml");
        SetData.handleFilePath = Path.Combine(dir, "ColorPickerHandle.ini");
    }

    public virtual void Dispose() {
        Directory.Delete(dir, true);
    }
}
