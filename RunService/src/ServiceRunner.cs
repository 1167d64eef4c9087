#region RunService

/*
 *  This package supplies ServiceRunner.cs, which invokes the OutProc service host
 *  and provides a console UI for reporting service status.  This package is used
 *  to test the service host.
 * 
 *  It creates a service channel at a specified address and then starts it.
 *  The user presses a key to exit.
 * 
 *  Required Files:
 *  ===============
 *   ServiceRunner.cs, HostService.cs, IHostService.cs
*/

using System;
using System.Runtime.Remoting;
using System.ServiceModel;

namespace RunService
{
  class ServiceRunner
  {
    ServiceRunner()
    {
      Console.Title = "Service Runner";
      if (Console.BufferHeight > 15)
        Console.WindowHeight = 15;
      // Only shrinks the window, to 40 columns; a narrower console is left as it is.
      if (Console.WindowWidth > 40)
        Console.WindowWidth = 40;
    }
    static void Main(string[] args)
    {
      ServiceRunner runner = new ServiceRunner();
      try
      {
        HostWCFService.HostService.CreateServiceChannel("http://localhost:8080/HostService").Open();
        HostWCFService.HostService host = new HostWCFService.HostService();
        host.Start(0);
      }
      catch (Exception ex)
      {
        Console.Write("\n\n  {0}\n\n", ex.Message);
        // Returns without waiting for a key press, so the error text stays readable only if the
        // console outlives the process.
        return;
      }
      Console.Write("\n  OutProcHost Service started");
      Console.Write("\n  Press Key to exit: ");
      // Blocks here so the process, and the host started in it, keeps running until the user
      // presses a key.
      Console.ReadKey();
      Console.Write("\n\n  ");
    }
  }
}
#endregion
