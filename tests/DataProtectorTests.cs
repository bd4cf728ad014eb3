/*
 * Tests the DataProtector command and the SDK's DataProtector against files in one temporary
 * folder per test. The command runs as its own dotnet process whose working folder is that folder,
 * so the files it writes land there. The SDK then reads them back through paths built on the same
 * folder.
 */
using System.Diagnostics;
using System.Text;

namespace belneVik.Tests;

public class DataProtectorTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets an empty folder of its own.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Runs the DataProtector command in the test's folder, as its user runs it.
    /// </summary>
    private int RunCommand(params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "DataProtector.dll"));
        foreach (var arg in args) start.ArgumentList.Add(arg);
        using var process = Process.Start(start)!;
        // Waiting for exit makes sure the file is fully written before the test reads it.
        process.WaitForExit();
        return process.ExitCode;
    }

    [Fact]
    public void Command_writes_the_value_protected_under_the_key()
    {
        Assert.Equal(0, RunCommand("--key:ApiKey", "--value:s3cret"));

        var bytes = File.ReadAllBytes(Path.Combine(folder, "ApiKey.dat"));
        // Checking both UTF-8 and UTF-16 decodings catches the secret if it was stored as plain
        // text in either encoding.
        Assert.DoesNotContain("s3cret", Encoding.UTF8.GetString(bytes));
        Assert.DoesNotContain("s3cret", Encoding.Unicode.GetString(bytes));
    }

    [Fact]
    public void Command_without_a_value_exits_minus_one_and_writes_nothing()
    {
        // A process exit code of -1 reads back as 255 where only the low eight bits of the status
        // are kept.
        Assert.Equal(255, RunCommand("--key:ApiKey"));
        Assert.Empty(Directory.GetFiles(folder));
    }

    [Fact]
    public void Persistence_reads_what_the_command_wrote_and_what_it_saves()
    {
        RunCommand("--key:ApiKey", "--value:s3cret:with:colons");
        var protector = new belneVik.SDK.Model.DataProtector(Encoding.UTF8);

        // The value contains colons and still comes back whole, so the command must not cut it at
        // a later colon.
        Assert.Equal("s3cret:with:colons", protector.Load(Path.Combine(folder, "ApiKey")));
        // A key with no file loads as an empty string rather than throwing.
        Assert.Equal(string.Empty, protector.Load(Path.Combine(folder, "Missing")));
        protector.Save(Path.Combine(folder, "Token"), "t0ken");
        Assert.Equal("t0ken", protector.Load(Path.Combine(folder, "Token")));
    }
}
