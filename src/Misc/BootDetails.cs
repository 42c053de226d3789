using System;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// A class designed to pass around boot information by taking advantage of the object mapper.
    /// </summary>
    public class BootDetails
    {
        /// <summary>
        /// The identification of the boot, this is a unique identifier. As it is taken
        /// from the system, it is long. This value is also used as a foreign key.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// The point when the system became idle.
        /// </summary>
        public DateTime Idle { get; set; }

        /// <summary>
        /// The time between Login and Idle in milliseconds.
        /// </summary>
        public double LoginToIdle { get; set; }

        /// <summary>
        /// The time between Winlogon and Idle in milliseconds.
        /// </summary>
        public double WinlogonToIdle { get; set; }

        /// <summary>
        /// The time since the system booted to Idle in milliseconds.
        /// </summary>
        public double UptimeAtIdle { get; set; }

        /// <summary>
        /// Constructs the <see cref="BootDetails"/> class ready to be populated.
        /// Note that the ID field is set to -1, not to be confused with 0, which
        /// has meaning.
        /// </summary>
        public BootDetails()
        {
            // Minus one marks an object that has not yet been filled from a real boot record,
            // because zero is a value the identifier can really take. Code that checks for an
            // unset boot must compare against minus one, not zero.
            ID = -1;
        }
    }
}
