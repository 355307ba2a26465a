/*
 * Unit tests for the print manager types. They check how a file type reports its converter type,
 * how an extension joins file type names, the length limits on worker fields, the worker settings
 * that file types of one extension share, and how a worker prints itself.
 */
using System;
using PELDEBEX.ServerCluster.Rip.PrintManager;
using Xunit;

public class PrintManagerTests
{
    [Fact]
    public void FileTypeMapsBackToItsConverterType()
    {
        Assert.Equal(ConverterType.Html, new FileType(ConverterType.Html).Type);
        Assert.Equal(ConverterType.Unsupported, FileType.Unsupported.Type);
        // The worker name here matches no ConverterType member, so reading Type is expected to
        // throw ArgumentException.
        FileType unknown = new FileType("x", new Extension("x", new Worker("NoSuchMember")));
        Assert.Throws<ArgumentException>(() => unknown.Type);
    }

    [Fact]
    public void ExtensionNamesJoinsTheFileTypeNames()
    {
        Extension extension = new Extension(ConverterType.Text);
        // With no file types, the joined names are expected to be an empty string.
        Assert.Equal(string.Empty, extension.ExtensionNames);
        extension.FileTypes.Add(new FileType("txt", extension));
        Assert.Equal("txt", extension.ExtensionNames);
        extension.FileTypes.Add(new FileType("log", extension));
        string names = extension.ExtensionNames;
        Assert.StartsWith("txt", names);
        Assert.EndsWith("log", names);
        // Only the two ends are fixed; the length check requires some separator between the names
        // without pinning what it is.
        Assert.True(names.Length > "txtlog".Length);
    }

    [Fact]
    public void WorkerLengthRules()
    {
        Worker worker = new Worker();
        var rules = new (Action<string> set, int limit)[]
        {
            (v => worker.Name = v, 16),
            (v => worker.FriendlyAppName = v, 64),
            (v => worker.ExePath = v, 256),
            (v => worker.Args = v, 32),
            (v => worker.ProcessName = v, 256),
        };
        // Each setter must accept null and a string of exactly its limit, and reject one character
        // more; for Args, 32 is accepted and 33 is refused.
        foreach (var (set, limit) in rules)
        {
            set(new string('a', limit));
            set(null);
            Assert.Throws<ArgumentOutOfRangeException>(() => set(new string('a', limit + 1)));
        }
    }

    [Fact]
    public void FileTypesOfOneExtensionShareItsWorker()
    {
        Extension extension = new Extension(ConverterType.Image);
        extension.Name = "images";
        FileType png = new FileType("png", extension);
        FileType jpg = new FileType("jpg", extension);
        // Settings written through png must be visible through jpg, since both file types were
        // built on the same extension.
        png.ExePath = "convert";
        png.Arguments = "-quiet";
        png.WaitForExit = 5;
        Assert.Equal("convert", jpg.ExePath);
        Assert.Equal("-quiet", jpg.Arguments);
        Assert.Equal(5, jpg.WaitForExit);
        Assert.Equal("images", jpg.ExtensionName);
    }

    [Fact]
    public void WorkerToStringShowsTheFriendlyName()
    {
        Worker worker = new Worker("Shell");
        Assert.Equal("Shell", worker.ToString());
        worker.FriendlyAppName = "Command shell";
        string text = worker.ToString();
        Assert.Contains("Shell", text);
        Assert.Contains("Command shell", text);
        // Once a friendly name is set, the text must carry both names and differ from the bare
        // name.
        Assert.NotEqual("Shell", text);
    }

    [Fact]
    public void WorkerIdIsTheIdOfTheWorker()
    {
        Extension extension = new Extension(ConverterType.MSOffice);
        Guid id = Guid.NewGuid();
        extension.Worker.Id = id;
        Assert.Equal(id, extension.WorkerId);
    }
}
