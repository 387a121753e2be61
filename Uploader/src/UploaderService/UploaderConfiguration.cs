/*
 * Holds the uploader's settings as public fields, each given a default in the constructor, and
 * shares one process-wide instance. Every constructor call registers itself as that instance, so
 * Get returns the most recently built object and creates one only when none exists yet.
 */
namespace UploaderService
{
    public class UploaderConfiguration
    {
        // Constructor
        public UploaderConfiguration()
        {
            EventLogPeriodDays = 30;
            SeriousErrorRetryMinutes = 60;
            FileTransferStalledMinutes = 10;
            FTPAbsoluteFolders = false;
            FTPFileTransferCRC = true;
            FTPHostname = "";
            FTPPort = 0;
            FTPUsername = "";
            FTPPassword = "";
            FTPServerType = 0;
            FTPUseSSHPublicKeyAuthentification = false;
            FTPSSHPublicKey = "";
            FTPSSHPrivateKey = "";
            FTPFolderName = "";
            MaximumNetworkErrorsBeforeFailure = 50;
            MaximumFileOperationErrorsBeforeFailure = 5;
            MaximumPHPNotificationErrorsBeforeFailure = 5;
            // Both buffer sizes default to 0x4000, that is 16384.
            SendBufferSize = 0x4000;
            ReceiveBufferSize = 0x4000;
            m_Instance = this;
            // FTPPort and FTPServerType were both just set to 0, so this block always takes the
            // first branch and a new object ends with FTPPort 0x15 (21); the 0x16 (22) branch is
            // not reached from these defaults.
            if (FTPPort == 0)
            {
                if (FTPServerType == 0)
                {
                    FTPPort = 0x15;
                }
                else
                {
                    FTPPort = 0x16;
                }
            }
        }

        // Methods
        public static UploaderConfiguration Get()
        {
            // The constructor assigns m_Instance itself, which is why the result of new is
            // discarded here.
            if (m_Instance == null)
            {
                new UploaderConfiguration();
            }
            return m_Instance;
        }

        // Fields
        public int EventLogPeriodDays;
        public int SeriousErrorRetryMinutes;
        public int FileTransferStalledMinutes;
        public bool FTPAbsoluteFolders;
        public bool FTPFileTransferCRC;
        public string FTPHostname;
        public int FTPPort;
        public string FTPUsername;
        public string FTPPassword;
        public int FTPServerType;
        public bool FTPUseSSHPublicKeyAuthentification;
        public string FTPSSHPublicKey;
        public string FTPSSHPrivateKey;
        public string FTPFolderName;
        public int MaximumNetworkErrorsBeforeFailure;
        public int MaximumFileOperationErrorsBeforeFailure;
        public int MaximumPHPNotificationErrorsBeforeFailure;
        public int SendBufferSize;
        public int ReceiveBufferSize;
        private static UploaderConfiguration m_Instance;
    }
}
