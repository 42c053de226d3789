using System;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// A class to hold boot application information. The use of this class is
    /// to map objects between system and screen.
    /// </summary>
    public class BootApplicationDetails
    {
        /// <summary>
        /// The unique identifier of this object. 
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// The foreign key linking to the boot that this object originated from.
        /// </summary>
        public long IDBoot { get; set; }

        /// <summary>
        /// The Windows Identifier.
        /// </summary>
        public int ProcessId { get; set; }

        /// <summary>
        /// The process that initiated this one.
        /// </summary>
        public int ParentProcessId { get; set; }

        /// <summary>
        /// The name of the program, e.g. SearchIndexer.exe
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The command line that was used to launch the process.
        /// </summary>
        public string CommandLine { get; set; }

        /// <summary>
        /// The point at which the process was initiated.
        /// </summary>
        public DateTime CreationDate { get; set; }
        
        /// <summary>
        /// The time in milliseconds taken to load the process.
        /// </summary>
        public double? LoadTime { get; set; }

        /// <summary>
        /// The number of milliseconds spent within the processor (hardware timer).
        /// As such, this time is independent of the clock speed and number of cores within the system.
        /// </summary>
        public double? TotalProcessorTime { get; set; }

        /// <summary>
        /// The total number of bytes written and read from the drive.
        /// </summary>
        public double? TotalTransferCount { get; set; }

        /// <summary>
        /// The max amount of RAM consumed.
        /// </summary>
        public double? PeakVirtualMemory { get; set; }

        /// <summary>
        /// Constructs the <see cref="BootApplicationDetails"/> class ready to be populated.
        /// The <see cref="ID"/> and the <see cref="IDBoot"/> fields are both set to -1
        /// and need to be updated.
        /// </summary>
        public BootApplicationDetails()
        {
            // Both keys start at minus one so that an unpopulated object can never match a real
            // boot or application record by accident.
            ID = -1;
            // IDBoot must be set to the ID of the owning BootDetails before the object is linked
            // to a boot. Left at minus one it points at no boot, because BootDetails itself uses
            // minus one to mean unset. The measured figures stay null when they were not captured,
            // which is not the same as zero.
            IDBoot = -1;
        }
    }
}
