// Stand-in for the OutProcHost COM server: SnifferHost keeps a line for each Start and reports them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OutProcHost
{
  [ComVisible(true), Guid("D47036B5-E390-48D3-95F1-3A1112F52198")]
  public interface ISnifferHost
  {
    void Start(int Interval);
    IntPtr GetReport();
  }
  public class SnifferHost : ISnifferHost
  {
    List<string> lines = new List<string>();
    public void Start(int Interval) { lines.Add("Started, interval " + Interval); }
    public IntPtr GetReport() { return Marshal.GetIUnknownForObject(lines.ToArray()); }
    public static IntPtr Create() { return Marshal.GetIUnknownForObject(new SnifferHost()); }
  }
}
