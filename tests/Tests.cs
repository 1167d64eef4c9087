/*
 * Checks that HostService reports each Start in order and rejects an out-of-range interval without
 * recording it, and that its runner process serves HTTP on port 8080 until a key is sent.
 */
using System;
using System.Diagnostics;
using System.Net;
using HostWCFService;
using Xunit;

public class Tests
{
    [Fact]
    public void ReportNamesEachStartInOrder()
    {
        var host = new HostService();
        host.Start(250);
        host.Start(40);
        var report = host.GetReport();
        Assert.Equal(2, report.Length);
        Assert.Contains("250", report[0]);
        Assert.Contains("40", report[1]);
    }

    [Fact]
    public void IntervalAboveIntRangeThrows()
    {
        var host = new HostService();
        // int.MaxValue + 1L is the long 2147483648, one past int range; the report must stay empty
        // afterwards.
        Assert.Throws<OverflowException>(() => host.Start(int.MaxValue + 1L));
        Assert.Empty(host.GetReport());
    }

    [Fact]
    public void RunnerServesUntilAKey()
    {
        // script runs the runner inside a pseudo-terminal, discarding its typescript to /dev/null.
        var p = Process.Start(new ProcessStartInfo("script", "-qec \"mono RunService.exe\" /dev/null")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
        });
        // If output ends before the banner, ReadLine returns null and the loop throws.
        while (!p.StandardOutput.ReadLine().Contains("OutProcHost Service started")) { }
        Assert.Contains("HostService", new WebClient().DownloadString("http://localhost:8080/HostService"));
        p.StandardInput.Write("x");
        p.StandardInput.Flush();
        Assert.True(p.WaitForExit(10000));
    }
}
