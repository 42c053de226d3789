/*
 * Reads boot-timer log files from the scan results directory and saves their contents through
 * Database.DB. ParseLogFiles finds files matching "BootTimerService.log.*" and hands each path to
 * ParseLogFile. ParseLogFile builds a BootDetails from two fixed header lines, gets a boot ID for
 * it, and then walks the remaining lines, saving one BootApplicationDetails row per process line
 * in the <Processes> and <CreatedProcesses> sections. Each file is parsed inside its own
 * try/catch, so a malformed file is logged and reported and the remaining files are still
 * processed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace wifiProtSL.Misc
{
  internal class BootTimerHelper
  {
    /// <summary>
    /// Parses one log file. A file is read only when it has more than 8 lines. Line index 2 gives
    /// the idle moment and line index 3 gives the boot timings. Process lines start at index 4.
    /// </summary>
    private static void ParseLogFile(string path)
    {
      try
      {
        var fileContent = FileHelper.ReadLines( path );
        var bootDetails = new BootDetails();

        double idle = 0;

        // Files with 8 or fewer lines produce nothing and are not saved.
        if ( fileContent.Count() > 8 )
        {
          // The systemidle line has four '|' fields: field 2 is a timestamp in
          // "yyyyMMddHHmmss.ffffff" form and field 3 is the idle duration in seconds. Idle is the
          // timestamp moved back by that duration; with 30.5 in field 3, Idle is 30.5 s before the
          // stamp. If this line is missing, idle stays 0 and the boottime values below are stored
          // unadjusted.
          if ( fileContent.ElementAt( 2 ).Contains( "|systemidle|" ) )
          {
            var splitLine = fileContent.ElementAt( 2 ).Split( '|' );
            if ( splitLine.Length == 4 )
            {
              idle = double.Parse( splitLine[3], CultureInfo.InvariantCulture );
              bootDetails.Idle = DateTime.ParseExact( splitLine[2], "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture ) - TimeSpan.FromSeconds( idle );
            }
          }

          if ( fileContent.ElementAt( 3 ).Contains( "|boottime|" ) )
          {
            var splitLine = fileContent.ElementAt( 3 ).Split( '|' );
            if ( splitLine.Length == 5 )
            {
              // Each boottime value is made relative to idle; for example, 45.0 in field 2 with
              // idle 30.5 gives LoginToIdle 14.5.
              bootDetails.LoginToIdle = double.Parse( splitLine[2], CultureInfo.InvariantCulture ) - idle;
              bootDetails.WinlogonToIdle = double.Parse( splitLine[3], CultureInfo.InvariantCulture ) - idle;
              bootDetails.UptimeAtIdle = double.Parse( splitLine[4], CultureInfo.InvariantCulture ) - idle;
              bootDetails.ID = Database.DB.GetBootID( bootDetails );
            }
          }

          // Index 4 is the first line after the two header lines. processesIds is kept for this
          // file only and collects IDs from both sections.
          var index = 4;
          bool parseProcesses = false;
          bool parseCreatedProcesses = false;
          var processesIds = new List<int>( 100 );
          // Process rows are saved only under a boot row; without a boottime line the boot ID stays
          // -1 and the process sections are not read.
          while ( bootDetails.ID != -1 && index < fileContent.Count() )
          {
            if ( fileContent.ElementAt( index ).Contains( "<Processes>" ) )
            {
              parseProcesses = true;
            }
            else if ( fileContent.ElementAt( index ).Contains( "</Processes>" ) )
            {
              parseProcesses = false;
            }
            else if ( fileContent.ElementAt( index ).Contains( "<CreatedProcesses>" ) )
            {
              parseCreatedProcesses = true;
            }
            else if ( fileContent.ElementAt( index ).Contains( "</CreatedProcesses>" ) )
            {
              parseCreatedProcesses = false;
            }

            if ( parseProcesses )
            {
              var splitData = fileContent.ElementAt( index ).Split( ';' );
              // A full process row has nine ';' fields. Rows with more fields are logged, and rows
              // with fewer are skipped silently.
              if ( splitData.Length == 9 )
              {
                BootApplicationDetails bootApplicationDetails = new BootApplicationDetails();
                bootApplicationDetails.IDBoot = bootDetails.ID;
                bootApplicationDetails.ProcessId = int.Parse( splitData[0] );
                // The ID is recorded so that the same process in <CreatedProcesses> is not saved
                // twice.
                processesIds.Add( bootApplicationDetails.ProcessId );
                bootApplicationDetails.ParentProcessId = int.Parse( splitData[1] );
                bootApplicationDetails.Name = splitData[2];
                bootApplicationDetails.CommandLine = String.IsNullOrEmpty( splitData[3] ) ? null : splitData[3].Trim();
                // DateTime.Parse uses the current culture here. An empty date becomes
                // DateTime.MinValue, which in turn forces LoadTime to 0 instead of parsing field
                // 5.
                bootApplicationDetails.CreationDate = String.IsNullOrEmpty( splitData[4] ) ? DateTime.MinValue : DateTime.Parse( splitData[4] );
                // The "s" suffix is stripped from the time values and the "MB" suffix from the
                // size values, so "1.25s" parses as 1.25.
                bootApplicationDetails.LoadTime = bootApplicationDetails.CreationDate == DateTime.MinValue ? 0 : double.Parse( splitData[5].Replace( "s", "" ), CultureInfo.InvariantCulture );
                bootApplicationDetails.TotalProcessorTime = double.Parse( splitData[6].Replace( "s", "" ), CultureInfo.InvariantCulture );
                bootApplicationDetails.PeakVirtualMemory = double.Parse( splitData[7].Replace( "MB", "" ), CultureInfo.InvariantCulture );
                bootApplicationDetails.TotalTransferCount = double.Parse( splitData[8].Replace( "MB", "" ), CultureInfo.InvariantCulture );

                Database.DB.SaveBootApplication( bootApplicationDetails );
              }
              else if ( splitData.Length > 9 )
              {
                Logger.Instance.LogMessage( fileContent.ElementAt( index ), Logger.MessageType.Boottimer );
              }
            }
            else if ( parseCreatedProcesses )
            {
              var splitData = fileContent.ElementAt( index ).Split( ';' );
              // Created-process rows carry only five fields, so the measurement columns below are
              // stored as null.
              if ( splitData.Length == 5 )
              {
                BootApplicationDetails bootApplicationDetails = new BootApplicationDetails();
                bootApplicationDetails.IDBoot = bootDetails.ID;
                bootApplicationDetails.ProcessId = int.Parse( splitData[0] );

                // A process ID already saved from either section is skipped, which keeps one row
                // per process ID within a boot.
                if ( !processesIds.Contains( bootApplicationDetails.ProcessId ) )
                {
                  processesIds.Add( bootApplicationDetails.ProcessId );

                  bootApplicationDetails.ParentProcessId = int.Parse( splitData[1] );
                  bootApplicationDetails.Name = splitData[2];
                  bootApplicationDetails.CommandLine = String.IsNullOrEmpty( splitData[3] ) ? null : splitData[3].Trim();
                  bootApplicationDetails.CreationDate = String.IsNullOrEmpty( splitData[4] ) ? DateTime.MinValue : DateTime.Parse( splitData[4] );
                  bootApplicationDetails.LoadTime = null;
                  bootApplicationDetails.TotalProcessorTime = null;
                  bootApplicationDetails.PeakVirtualMemory = null;
                  bootApplicationDetails.TotalTransferCount = null;

                  Database.DB.SaveBootApplication( bootApplicationDetails );
                }
              }
              else if ( splitData.Length > 5 )
              {
                Logger.Instance.LogMessage( fileContent.ElementAt( index ), Logger.MessageType.Boottimer );
              }
            }

            index++;
          }
        }
      }
      catch ( Exception e )
      {
        Logger.Instance.LogAndReportException( e );
      }
    }

    public static void ParseLogFiles()
    {
      try
      {
        // Only files whose names match the pattern are read, and each one is parsed independently.
        var files = new DirInfo( App.ScanResultsDir ).EnumerateFiles( "BootTimerService.log.*" );
        foreach ( var file in files )
        {
          ParseLogFile( file.FullName );
        }
      }
      catch ( Exception e )
      {
        Logger.Instance.LogAndReportException( e );
      }
    }
  }
}
