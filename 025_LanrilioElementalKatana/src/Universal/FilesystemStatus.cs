namespace Lanrilio.Elemental.Katana.Universal
{
    public class FilesystemStatus
    {
        public FilesystemStatus(long bytesTotalSystem, long bytesTotalUserspace, long bytesFreeSystem, long bytesFreeUserspace, float percentFreeSystem, float percentFreeUserspace, bool warningSystem, bool warningUserspace)
        {
            this.BytesTotalSystem = bytesTotalSystem;
            this.BytesTotalUserspace = bytesTotalUserspace;
            this.BytesFreeSystem = bytesFreeSystem;
            this.BytesFreeUserspace = bytesFreeUserspace;
            this.PercentFullSystem = percentFreeSystem;
            this.PercentFullUserspace = percentFreeUserspace;
            this.WarningSystem = warningSystem;
            this.WarningUserspace = warningUserspace;
        }

        /// <summary>
        /// Total size in bytes of the system filesystem.
        /// </summary>
        public long BytesTotalSystem { get; }

        /// <summary>
        /// Total size in bytes of the userspace filesystem.
        /// </summary>
        public long BytesTotalUserspace { get; }

        /// <summary>
        /// Available bytes of the system filesystem.
        /// </summary>
        public long BytesFreeSystem { get; }

        /// <summary>
        /// Available bytes of the userspace filesystem.
        /// </summary>
        public long BytesFreeUserspace { get; }

        /// <summary>
        /// Percent full of the system filesystem.
        /// </summary>
        public float PercentFullSystem { get; }

        /// <summary>
        /// Percent full of the userspace filesystem.
        /// </summary>
        public float PercentFullUserspace { get; }

        /// <summary>
        /// True if the system filesystem is nearly full.
        /// </summary>
        public bool WarningSystem { get; }

        /// <summary>
        /// True if the userspace filesystem is nearly full.
        /// </summary>
        public bool WarningUserspace { get; }

        public override string ToString()
        {
            return $"System: {this.BytesFreeSystem} of {this.BytesTotalSystem} ({this.PercentFullSystem}% full), " +
                   $"Userspace: {this.BytesFreeUserspace} of {this.BytesTotalUserspace} ({this.PercentFullUserspace}% full)";
        }
    }
}
