/*
 * Each test seeds a temporary station folder with a log and two CSV files, writes the settings it
 * needs, runs the dispatcher with a keyword, a result, an optional timestamp and an optional
 * barcode, and then checks the resulting tree. Ini writes settings, Run launches the process and
 * requires exit code zero, and Files lists every file by relative path for exact comparison.
 * Dispose deletes the whole folder, so no test sees another's files.
 */
#nullable enable
// Runs FileDispatcher.exe under Mono, as a test station does, in a temporary working folder
// holding a made-up log, CSV files and FileDispatcher.ini.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public sealed class FileDispatcherTests : IDisposable
{
    /// <summary>
    /// Day is the date-folder name expected when Stamp is passed, and Stamp reappears unchanged in
    /// filed log names.
    /// </summary>
    const string Stamp = "20261223_101112";
    const string Day = "2026-12-23";
    /// <summary>
    /// Single throws unless exactly one FileDispatcherExe metadata entry exists, which fails every
    /// test when the type is first used.
    /// </summary>
    static readonly string Exe = typeof(FileDispatcherTests).Assembly
        .GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "FileDispatcherExe").Value!;

    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets a fresh folder.
    /// </summary>
    readonly string station = Directory.CreateTempSubdirectory("station").FullName;

    public FileDispatcherTests()
    {
        File.WriteAllText(Path.Combine(station, "ptool_testlog.txt"), "test log");
        File.WriteAllText(Path.Combine(station, "r1.csv"), "a,b");
        File.WriteAllText(Path.Combine(station, "r2.csv"), "c,d");
    }

    public void Dispose() => Directory.Delete(station, true);

    /// <summary>
    /// For example, At(Day, "PASS") gives station/2026-12-23/PASS.
    /// </summary>
    string At(params string[] parts) => Path.Combine(new[] { station }.Concat(parts).ToArray());

    // Switches are read as raw text, and two rules test for "F": they default to "F" here,
    // after the given lines, which win as the first match.
    void Ini(string parameter, string more = "") =>
        File.WriteAllText(At("FileDispatcher.ini"), "[Parameter]\n" + parameter +
            "\nAddPassFailHeader=F\nCreateLogCSVFolderInPassFailFolder=F\n" + more);

    /// <summary>
    /// Output is read to the end before WaitForExit, so a full pipe cannot stall the child.
    /// ArgumentList passes each argument separately, without quoting.
    /// </summary>
    string Run(params string[] args)
    {
        var start = new ProcessStartInfo("mono") { WorkingDirectory = station, RedirectStandardOutput = true };
        start.ArgumentList.Add(Exe);
        foreach (string arg in args) start.ArgumentList.Add(arg);
        // Lets Mono resolve paths whose case or separators differ from what is on disk.
        start.Environment["MONO_IOMAP"] = "all";
        using var process = Process.Start(start)!;
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }

    /// <summary>
    /// Ordinal sorting puts uppercase before lowercase, so "FAIL/B1/..." sorts before
    /// "FileDispatcher.ini" because 'A' is 65 and 'i' is 105. The expected lists use "/", which
    /// matches the Unix separator.
    /// </summary>
    string[] Files() => Directory.GetFiles(station, "*", SearchOption.AllDirectories)
        .Select(f => Path.GetRelativePath(station, f)).OrderBy(f => f, StringComparer.Ordinal).ToArray();

    [Fact]
    public void NoArgumentsPrintsTheVersion() => Assert.Equal("FileDispatcher V0.9.1.2", Run().Trim());

    [Theory]
    [InlineData("Other", "PASS")]
    [InlineData("JalriTec", "pass")]
    [InlineData("JalriTec")]
    public void WrongKeywordOrResultTouchesNoFile(params string[] args)
    {
        Ini("CreatePassFailFolder=T");
        string[] before = Files();
        Run(args);
        Assert.Equal(before, Files());
        Assert.Equal("test log", File.ReadAllText(At("ptool_testlog.txt")));
    }

    [Fact]
    public void SettingsComeFromTheIniWhateverTheCaseAndSpacing()
    {
        // Uses a lowercase section, a lowercase key, and spaces around the key and value. The
        // expected date folder, FAIL folder and FAIL_ prefix show that all three lines were
        // applied.
        File.WriteAllText(At("FileDispatcher.ini"),
            "[parameter]\r\n  createDateFolder = T \r\nCreatePassFailFolder=T\r\nAddPassFailHeader=T\r\n");
        Run("JalriTec", "FAIL", Stamp);
        Assert.True(File.Exists(At(Day, "FAIL", "FAIL_ptool_testlog_20261223_101112.txt")));
    }

    [Fact]
    public void WithoutIniTheDefaultsFileTheLogInTheWorkingFolderAndKeepTheCsvFiles()
    {
        // With no ini, a stamped copy lands beside the original, the original keeps its text, and
        // the CSV files stay where they are.
        Run("JalriTec", "PASS", Stamp);
        Assert.Equal(new[] { "ptool_testlog.txt", "ptool_testlog_20261223_101112.txt", "r1.csv", "r2.csv" }, Files());
        Assert.Equal("a,b", File.ReadAllText(At("r1.csv")));
    }

    [Fact]
    public void WithoutTimestampTheClockNamesTheDateFolder()
    {
        Ini("CreateDateFolder=T");
        string before = DateTime.Now.ToString("yyyy-MM-dd");
        Run("JalriTec", "PASS");
        string after = DateTime.Now.ToString("yyyy-MM-dd");
        // Exactly one directory must exist. Accepting either clock reading covers a run that
        // crosses midnight.
        string folder = Path.GetFileName(Directory.GetDirectories(station).Single());
        Assert.Contains(folder, new[] { before, after });
    }

    [Fact]
    public void FolderTreeHasPassAndFailWithLogAndCsvInEach()
    {
        // Both level switches are on. The given CreateLogCSVFolderInPassFailFolder=T precedes the
        // appended F, so it wins and no barcode folder appears.
        Ini("CreateDateFolder=T\nCreatePassFailFolder=T\nCreateLogCSVFolderInPassFailFolder=T\nCreateBarcodeFolderInPassFailFolder=T");
        Run("JalriTec", "PASS", Stamp, "B1");
        foreach (string result in new[] { "PASS", "FAIL" })
            foreach (string kind in new[] { "Log", "CSV" })
                Assert.True(Directory.Exists(At(Day, result, kind)), result + "/" + kind);
        Assert.False(Directory.Exists(At(Day, "PASS", "B1")));
        // GetFiles returns names in no set order, so they are sorted before comparison.
        Assert.Equal(new[] { "r1.csv", "r2.csv" }, Directory.GetFiles(At(Day, "PASS", "CSV")).Select(Path.GetFileName).Order());
        Assert.Single(Directory.GetFiles(At(Day, "PASS", "Log")));
    }

    [Fact]
    public void BarcodeFolderOnlyWhenTheLogCsvLevelIsOff()
    {
        Ini("CreatePassFailFolder=T\nCreateBarcodeFolderInPassFailFolder=T");
        Run("JalriTec", "FAIL", Stamp, "B1");
        // With the header off, the log name takes the barcode prefix. The CSV files move, and the
        // original log remains.
        Assert.Equal(new[] { "FAIL/B1/B1_ptool_testlog_20261223_101112.txt", "FAIL/B1/r1.csv", "FAIL/B1/r2.csv",
            "FileDispatcher.ini", "ptool_testlog.txt" }, Files());
        // The PASS folder is still created, but nothing is filed into it.
        Assert.Empty(Directory.GetFileSystemEntries(At("PASS")));
    }

    [Fact]
    public void CustomizedPathRootsTheTreeElsewhere()
    {
        string root = Directory.CreateDirectory(At("root")).FullName;
        Ini("UseCustomizedPath=T\nCreatePassFailFolder=T", "[Path]\nLogCSVFilePath=" + root + "\n");
        Run("JalriTec", "PASS", Stamp);
        Assert.True(File.Exists(At("root", "PASS", "ptool_testlog_20261223_101112.txt")));
        Assert.True(File.Exists(At("root", "PASS", "r1.csv")));
        Assert.False(Directory.Exists(At("PASS")));
    }

    [Theory]
    [InlineData("AddPassFailHeader=T", "B1", "PASS_B1_ptool_testlog_20261223_101112.txt")]
    [InlineData("AddPassFailHeader=T", null, "PASS_ptool_testlog_20261223_101112.txt")]
    [InlineData("AddPassFailAfterBarcode=T", "B1", "B1_PASS_ptool_testlog_20261223_101112.txt")]
    [InlineData("AddPassFailAfterBarcode=T", null, "PASS_ptool_testlog_20261223_101112.txt")]
    [InlineData("AddPassFailAfterBarcode=F", "B1", "B1_ptool_testlog_20261223_101112.txt")]
    [InlineData("AddPassFailAfterBarcode=F", null, "ptool_testlog_20261223_101112.txt")]
    public void LogIsFiledUnderItsHeaderPatternThenLeftEmpty(string header, string? barcode, string name)
    {
        Ini("CreatePassFailFolder=T\n" + header);
        // OfType drops a null barcode, so only three arguments are passed. For example, header T
        // with B1 gives PASS_B1_..., while AddPassFailAfterBarcode gives B1_PASS_....
        Run(new[] { "JalriTec", "PASS", Stamp, barcode }.OfType<string>().ToArray());
        Assert.Equal("test log", File.ReadAllText(At("PASS", name)));
        // The original log is emptied, not deleted.
        Assert.Equal("", File.ReadAllText(At("ptool_testlog.txt")));
    }

    [Fact]
    public void CsvFilesAreFiledAndDeleted()
    {
        Ini("CreatePassFailFolder=T");
        Run("JalriTec", "FAIL", Stamp);
        Assert.Equal("a,b", File.ReadAllText(At("FAIL", "r1.csv")));
        Assert.Equal("c,d", File.ReadAllText(At("FAIL", "r2.csv")));
        // Only the top level of the station is checked for leftover CSV files.
        Assert.Empty(Directory.GetFiles(station, "*.csv"));
    }

    [Theory]
    [InlineData("B1", true)]
    [InlineData(null, false)]
    public void AnotherLogFileCopyOnlyWithBarcode(string? barcode, bool copied)
    {
        string other = Directory.CreateDirectory(At("other")).FullName;
        Ini("UseAnotherLogFilePath=T", "[Path]\nAnotherLogFilePath=" + other + "\n[FileName]\nFailTitle=NG\n");
        Run(new[] { "JalriTec", "FAIL", Stamp, barcode }.OfType<string>().ToArray());
        // The name joins the barcode, the stamp without its underscore, and FailTitle, for example
        // B1 + 20261223101112 + NG.
        string[] expected = copied ? new[] { "B1_20261223101112_NG.txt" } : new string[0];
        Assert.Equal(expected, Directory.GetFiles(other).Select(Path.GetFileName));
        if (copied) Assert.Equal("test log", File.ReadAllText(Path.Combine(other, expected[0])));
    }

    [Fact]
    public void SimpleContentFileGoesToItsFolderUnderItsName()
    {
        string simple = Directory.CreateDirectory(At("simple")).FullName;
        Ini("UseSimpleContentLogFile=T", "[Path]\nSimpleContentLogFilePath=" + simple + "\n[FileName]\nSimpleContentLogFileName=result.txt\n");
        Run("JalriTec", "PASS", Stamp);
        // The file holds only the result word, and the log is still emptied.
        Assert.Equal("PASS", File.ReadAllText(At("simple", "result.txt")));
        Assert.Equal("", File.ReadAllText(At("ptool_testlog.txt")));
    }

    [Theory]
    [InlineData("", "ptool_testlog.txt")]
    [InlineData("[FileName]\nSimpleContentLogFileName=result.txt\n", "result.txt")]
    public void SimpleContentFileInTheWorkingFolderWithoutItsFolder(string more, string name)
    {
        // The folder does not exist, so the content file falls back to the working folder. With no
        // name set, it overwrites ptool_testlog.txt itself, while the stamped copy keeps the log
        // text.
        Ini("UseSimpleContentLogFile=T", "[Path]\nSimpleContentLogFilePath=" + At("missing") + "\n" + more);
        Run("JalriTec", "FAIL", Stamp);
        Assert.Equal("FAIL", File.ReadAllText(At(name)));
        Assert.Equal("test log", File.ReadAllText(At("ptool_testlog_20261223_101112.txt")));
    }
}
