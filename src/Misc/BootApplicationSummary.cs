using System;
using System.Windows.Media;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// A class designed to take advantage of the object mapper in order to display
    /// Application Startup information in useful and presentable way.
    /// </summary>
    public class BootApplicationSummary
    {
        /// <summary>
        /// A set of enumerations to signify what action was taken during
        /// the boot up process.
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// Running is pinned to zero, so Delayed is one and Paused is two. An Action that is
            /// never assigned therefore reads as Running. Reordering or inserting members changes
            /// the stored numbers and the colour each one maps to.
            /// </summary>
            Running = 0,
            Delayed,
            Paused
        }

        /// <summary>
        /// A unique identifier for the process.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// A friendly name for the process.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Typically the full path for the executable.
        /// However it could just be the executable on its own.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// To be entered or set at a later time.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// To be entered or set at a later time.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// What action was taken during the boot.
        /// </summary>
        public ActionType Action { get; set; }

        /// <summary>
        /// The average load time in milliseconds.
        /// </summary>
        public double AverageLoadingTime { get; set; }

        /// <summary>
        /// The average time in milliseconds that the system was in the processor for.
        /// This means that it is independent of the system clock speed and the number of cores.
        /// It is therefore measurable against similar values on other machines.
        /// </summary>
        public double AverageTotalProcessorTime { get; set; }

        /// <summary>
        /// The average transfers taken during the boot operation.
        /// The value is the count of bytes read from disk plus the count of bytes written to disk.
        /// </summary>
        public double AverageTotalTransferCount { get; set; }

        /// <summary>
        /// The maximum amount of RAM set aside by the system for any one of the 
        /// boot cycles, averaged.
        /// </summary>
        public double AveragePeakVirtualMemory { get; set; }

        /// <summary>
        /// A brush in a state based on the action provided. It can
        /// be used to create a coloured and translucent background.
        /// </summary>
        public Brush ActionBrush
        {
            // A new brush is built on every read, so bindings and callers never share one brush
            // instance. Callers that read it repeatedly pay for a fresh allocation each time.
            get
            {
                // Any number outside the three defined members, such as a value cast from stored
                // data, falls through to the default case.
                switch (this.Action)
                {
                    case ActionType.Running:
                        // The alpha of 128 out of 255 makes each colour about half transparent, so
                        // text drawn over the background stays readable. For example, green here
                        // is drawn at roughly fifty percent opacity.
                        return new SolidColorBrush(Color.FromArgb(128, 0, 255, 0));
                    case ActionType.Delayed:
                        // Red plus green at full strength gives yellow for a delayed action.
                        return new SolidColorBrush(Color.FromArgb(128, 255, 255, 0));
                    case ActionType.Paused:
                        return new SolidColorBrush(Color.FromArgb(128, 255, 0, 0));
                    default:
                        // Gray is fully opaque, unlike the three translucent action colours, so an
                        // unknown action stands out from the known ones.
                        return new SolidColorBrush(Colors.Gray);
                }
            }
        }
    }
}
